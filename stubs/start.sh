#!/usr/bin/env bash
# Starts the device stand-in (serial link COM1 in the program's folder, TCP 127.0.0.1:9760), then
# the program from its output folder, under Xvfb where there is no display.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/src/VW1404C.csproj" -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -o "$top/stubs/libptyioctl.so" "$top/stubs/ptyioctl.c" -ldl
cd "$top/src/bin/Debug/net48"
python3 "$top/stubs/device.py" --link COM1 &
trap "kill $!" EXIT
sleep 1
export LD_PRELOAD="$top/stubs/libptyioctl.so"
if [ -n "${DISPLAY:-}" ]; then mono VW1404C.exe; else xvfb-run -a mono VW1404C.exe; fi
