#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb, with a German culture as the host has.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# The library's user settings live under HOME; the tests get a fresh one of their own.
export HOME="$PWD/tests/bin/home"
rm -rf "$HOME" && mkdir -p "$HOME"
export LANG=de_DE.UTF-8 MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/bin/Debug/net48/ShopConnector.Tests.dll -noshadow -parallel none
