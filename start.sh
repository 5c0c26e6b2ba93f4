#!/usr/bin/env bash
# Starts the program against the device stand-in: ./start.sh [0091|0100|01B1]
set -e
top=$(cd "$(dirname "$0")" && pwd)
exe="$top/src/SonPRG2M/bin/Debug/net48/SonPRG2M.exe"
[ -f "$exe" ] || dotnet build "$top/src/SonPRG2M/SonPRG2M.csproj" >/dev/null
gcc -shared -fPIC -o "$top/stubs/ptyshim.so" "$top/stubs/ptyshim.c" -ldl
python3 "$top/stubs/device.py" "${1:-0091}" > /dev/null &
device=$!
trap 'kill $device 2>/dev/null' EXIT
sleep 1
LD_PRELOAD="$top/stubs/ptyshim.so" mono "$exe"
