#!/usr/bin/env bash
# Builds the library with its stand-ins, the tests and the example host, and puts the native
# stand-ins (kernel32, the host's Paths.dll) beside each output folder that holds ShopConnector.dll.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/ShopConnector.Tests.csproj -nologo -v quiet
dotnet build examples/ExampleHost.csproj -nologo -v quiet
for out in tests/bin/Debug/net48 examples/bin/Debug/net48; do
    make -s -C stubs/native install DEST="$PWD/$out"
done
