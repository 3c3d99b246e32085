#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Gator.slnx -nologo -v q
cd tests/Gator.Tests/bin/Debug/net48
LD_PRELOAD="$PWD/libptyioctl.so" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1400x1000x24" mono xunit.console.exe Gator.Tests.dll -parallel none -noappdomain "$@"
