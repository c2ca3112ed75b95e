#!/bin/bash
# Builds the solution and runs every test: installs Mono and Xvfb when missing, starts the SQL Server
# stand-in on 127.0.0.1,14330 with fresh sample databases, and runs the xunit tests under Xvfb.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete libsqlite3-0 xvfb xauth
fi
dotnet build ObbeRix.slnx
DADOS=$(mktemp -d)
mono stubs/SqlServer/bin/Debug/SqlServer.exe 14330 "$DADOS" &
SQL=$!
trap 'kill $SQL 2>/dev/null; rm -rf "$DADOS"' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
RUNNER=$(dirname "$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net472*')")
set +e
xvfb-run -a mono "$RUNNER/xunit.console.exe" tests/bin/Debug/Tests.dll -xml "$DADOS/resultados.xml"
RC=$?
python3 - "$DADOS/resultados.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print('%s passed, %s failed, %s skipped' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors')), a.get('skipped')))
PY
exit $RC
