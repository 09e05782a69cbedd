#!/usr/bin/env bash
# Builds the solution and runs every test under Mono (in Xvfb when no display is set); the last
# line printed is "N passed, N failed".
set -e
cd "$(dirname "$0")"
dotnet build GalleTor.sln -nologo -v q
bash db/servidores.sh iniciar
trap 'bash db/servidores.sh parar' EXIT
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all LANG=pt_BR.UTF-8
xvfb=(); [ -n "$DISPLAY" ] || xvfb=(xvfb-run -a -s "-screen 0 1024x768x24")
set +e
timeout 1800 "${xvfb[@]}" mono "$runner" Tests/bin/Debug/net48/GalleTor.Tests.dll -noshadow -parallel none -xml Tests/bin/resultado.xml
code=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse('Tests/bin/resultado.xml').getroot()
passed = sum(int(a.get('passed', 0)) for a in r.iter('assembly'))
failed = sum(int(a.get('failed', 0)) + int(a.get('errors', 0)) for a in r.iter('assembly'))
print(f'{passed} passed, {failed} failed')
PY
exit $code
