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
# eBay's account and Amazon's service stand in as local files (stubs/ebay-sdk, stubs/amazon-mws);
# the stand-ins keep their state beside them, so they work on copies of the samples.
standins=examples/bin/Debug/standins
if [ ! -d "$standins" ]; then
    mkdir -p "$standins"
    cp stubs/ebay-sdk/sample-account.xml "$standins/ebay-account.xml"
    cp -r stubs/amazon-mws/sample "$standins/amazon"
fi
export EBAY_STANDIN_DATA="${EBAY_STANDIN_DATA:-$PWD/$standins/ebay-account.xml}"
export AMAZON_MWS_STANDIN_DIR="${AMAZON_MWS_STANDIN_DIR:-$PWD/$standins/amazon}"
export LANG=de_DE.UTF-8 MONO_IOMAP=all
xvfb-run -a mono "$host/ExampleHost.exe" "$@"
