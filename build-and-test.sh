#!/bin/bash
# Builds every project and runs the tests under Mono inside Xvfb (WinForms needs a display).
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/BELBERIA.Tests.csproj -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$runner" tests/bin/Debug/net48/BELBERIA.Tests.dll -noappdomain -parallel none "$@"
