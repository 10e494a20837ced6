#!/usr/bin/env bash
# Starts the example host with the stand-ins from stubs/ it needs, e.g.
#   ./start.sh InitShop mb xtcommerce http://127.0.0.1:8081 shopuser geheim GetOrders /tmp/orders.xml DeInit
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
host=examples/bin/Debug/net48
# The host's program-data folder, as the Paths.dll stand-in names it: its INI switches the log on.
mkdir -p examples/bin/Debug/ProgramData
for ini in MB.ini orgaMAX.ini; do
    [ -f "examples/bin/Debug/ProgramData/$ini" ] || printf '[System Configuration]\nLOG_EXCEPTIONS=true\n' > "examples/bin/Debug/ProgramData/$ini"
done
export LANG=de_DE.UTF-8 MONO_IOMAP=all
xvfb-run -a mono "$host/ExampleHost.exe" "$@"
