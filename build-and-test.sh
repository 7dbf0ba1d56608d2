#!/bin/bash
# Builds every project and runs the tests under Mono inside Xvfb (WinForms needs a display), with a
# new, empty settings folder each run (as on a new machine) and a bound on the run's time: a test left
# waiting on a dialog ends the run as failed, after a thread dump (SIGQUIT) shows where it waited.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
profile=$(mktemp -d)
trap 'rm -rf "$profile"' EXIT
export XDG_DATA_HOME="$profile/share" XDG_CONFIG_HOME="$profile/config"
dotnet build tests/BELBERIA.Tests.csproj -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a timeout -s QUIT -k 10 600 mono "$runner" tests/bin/Debug/net48/BELBERIA.Tests.dll -noappdomain -parallel none "$@"
