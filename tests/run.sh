#!/usr/bin/env bash
# Builds the program and its tests, starts the device stand-in in the tests' folder, and runs the
# tests under Mono and Xvfb.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/tests/VW1404C.Tests/VW1404C.Tests.csproj" -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -o "$top/stubs/libptyioctl.so" "$top/stubs/ptyioctl.c" -ldl
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd "$top/tests/VW1404C.Tests/bin/Debug/net48"
python3 "$top/stubs/device.py" --link COM1 &
trap "kill $!" EXIT
sleep 1
LD_PRELOAD="$top/stubs/libptyioctl.so" timeout 300 xvfb-run -a \
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" VW1404C.Tests.dll
