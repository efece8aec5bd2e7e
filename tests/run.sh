#!/usr/bin/env bash
# Builds the program and its tests and runs them under a virtual display: first on a common screen,
# then the Compact category on a 240x320 one, where the splitter uses its compact layout.
set -e
cd "$(dirname "$0")/.."
xbuild /nologo /v:minimal tests/PokerTools.Tests.csproj
export MONO_IOMAP=all
tests=tests/bin/Debug/PokerTools.Tests.dll
xvfb-run -a nunit-console -nologo -noresult -exclude=Compact "$tests"
xvfb-run -a -s "-screen 0 240x320x24" nunit-console -nologo -noresult -include=Compact "$tests"
