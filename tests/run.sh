#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs the tests under Xvfb.
# Usage (from the project root): bash tests/run.sh
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD
gcc -shared -fPIC -O2 -o stubs/ptyshim/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
gcc -shared -fPIC -O2 -o stubs/cp210x/libCP210xManufacturing.so stubs/cp210x/cp210x.c
gcc -shared -fPIC -O2 -o stubs/cp210x/libCP210xRuntime.so stubs/cp210x/cp210x.c
dotnet build -nologo -v q stubs/programmers/hc08sprg
dotnet build -nologo -v q stubs/programmers/STM32_Programmer_CLI
dotnet build -nologo -v q tests/ES920LRx_SettingTool.Tests
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/ES920LRx_SettingTool.Tests/bin/Debug
set +e
LD_PRELOAD=$ROOT/stubs/ptyshim/libptyshim.so LD_LIBRARY_PATH=$ROOT/stubs/cp210x xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$RUNNER" ES920LRx_SettingTool.Tests.dll -noshadow -parallel none -xml results.xml </dev/null
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $rc
