#!/usr/bin/env bash
# Builds everything, then runs all tests under Mono, the WinForms ones on an Xvfb display.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh

# The simulator's serial ports are pseudo-terminals, which Mono's SerialPort opens only with the
# modem-line stand-in loaded.
export LD_PRELOAD="$PWD/bin/libptyshim.so" MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" bin/EDAT.Tests.dll -noappdomain "$@"
