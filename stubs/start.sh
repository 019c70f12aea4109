#!/usr/bin/env bash
# Starts Lux/FC Light Meter Rev 01 under Mono against the meter stand-in (meter.py) on COM3.
# Usage: bash stubs/start.sh [memory file]   (needs a display: DISPLAY, or run it in xvfb-run)
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
memory=$(realpath "${1:-$stubs/meter.txt}")
exe=$stubs/../src/Lux_FC_Light_Meter_Rev01/bin/Debug/net48/Lux_FC_Light_Meter_Rev01.exe
[ -f "$exe" ] || dotnet build "$stubs/../src/Lux_FC_Light_Meter_Rev01" >/dev/null
[ -f "$stubs/modemlines.so" ] || gcc -shared -fPIC -o "$stubs/modemlines.so" "$stubs/modemlines.c" -ldl
mkdir -p "$stubs/run"
cd "$stubs/run"
python3 "$stubs/meter.py" COM3 "$memory" &
meter=$!
trap 'kill $meter 2>/dev/null' EXIT
while [ ! -e COM3 ]; do sleep 0.1; done
LD_PRELOAD="$stubs/modemlines.so" mono "$exe"
