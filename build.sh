#!/usr/bin/env bash
# Builds the whole suite; with "test", also runs every test assembly under Mono and Xvfb.
#   ./build.sh          build DorraLor.sln
#   ./build.sh test     build, then run all tests (PostgreSQL must be up: see README)
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DorraLor.sln -nologo -v q -clp:ErrorsOnly
[ "${1:-}" = "test" ] || exit 0

runner="$(ls -d ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
out="$(mktemp -d)"
status=0
for dll in tests/bin/*/*.Tests.dll; do
	name="$(basename "$dll" .dll)"
	(cd "$(dirname "$dll")" && xvfb-run -a -s "-screen 0 1280x1024x24" timeout -k 10 900 mono "$runner" "$name.dll" -noshadow -parallel none -xml "$out/$name.xml") || status=1
done
python3 - "$out" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
passed = failed = skipped = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0)); skipped += int(a.get("skipped", 0))
print(f"{passed} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
PY
exit $status
