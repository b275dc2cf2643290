#!/bin/bash
# Builds everything and runs the xunit tests under Mono. Windows Forms tests need a display: run it under
# `xvfb-run -a` where there is none. Prints 'N passed, N failed' at the end.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build RenriMex.slnx -c Release -nologo -v q
RUNNER=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rc=0
mono "$RUNNER" tests/bin/Release/net48/RenriMex.Tests.dll -noappdomain -parallel none -xml tests/bin/results.xml "$@" || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/bin/results.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $rc
