#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/CoordTool.Tests/CoordTool.Tests.csproj -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/CoordTool.Tests/bin/Debug/net48
# A fresh HOME, so that Mono's file dialog opens on no folder remembered from an earlier run.
HOME="$(mktemp -d)" MONO_IOMAP=all xvfb-run -a mono "$runner" CoordTool.Tests.dll "$@"
