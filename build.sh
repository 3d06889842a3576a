#!/usr/bin/env bash
# Installs what this machine lacks (Mono with libgdiplus, Xvfb), builds the four parts, the
# examples and the stand-ins in stubs/, and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono-service >/dev/null || ! command -v xvfb-run >/dev/null; then
    sudo=$([ "$(id -u)" = 0 ] || echo sudo)
    $sudo apt-get update
    $sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/libuser32.so stubs/win32.c
cp stubs/bin/libuser32.so stubs/bin/libkernel32.so
javac -d stubs/bin stubs/BTDRDService.java
jar cfe stubs/bin/BTDRDService.jar BTDRDService -C stubs/bin BTDRDService.class
dotnet build All.slnx
export LD_LIBRARY_PATH="$PWD/stubs/bin" MONO_IOMAP=all
xvfb-run -a dotnet test tests/Tests.csproj --no-build
