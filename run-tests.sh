#!/usr/bin/env bash
# Builds everything and runs the tests against the stand-in module (needs mono, socat and gcc).
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/libmodemctl.so stubs/modemctl.c -ldl
LD_PRELOAD="$PWD/stubs/libmodemctl.so" dotnet test tests/ZWave.Tests.csproj -nologo "$@"
