#!/usr/bin/env bash
# Builds every part and runs all tests under Mono.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Backend.slnx -nologo -v quiet
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mono "$runner" tests/bin/Debug/Tests.dll -noshadow
