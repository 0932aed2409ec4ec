#!/usr/bin/env bash
# Builds, then runs the example against the stand-in module of stubs/ over a socat pty pair.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -c Release -v q -nologo
dotnet build stubs/StandIn/StandIn.csproj -c Release -v q -nologo
gcc -shared -fPIC -O2 -o stubs/libmodemctl.so stubs/modemctl.c -ldl
export LD_PRELOAD="$PWD/stubs/libmodemctl.so"
dir=$(mktemp -d)
socat pty,link="$dir/module",raw,echo=0 pty,link="$dir/host",raw,echo=0 &
socat_pid=$!
trap 'kill $standin_pid $socat_pid 2>/dev/null; rm -rf "$dir"' EXIT
while [ ! -e "$dir/module" ] || [ ! -e "$dir/host" ]; do sleep 0.1; done
mono stubs/StandIn/bin/Release/net48/ZWaveStandIn.exe "$dir/module" stubs/network.txt controller &
standin_pid=$!
sleep 1
cd example/bin/Release/net48
mono ZWaveExample.exe "$dir/host"
