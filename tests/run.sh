#!/usr/bin/env bash
# Builds the whole system (Kiosk.sln) and runs every test project under Mono with the xunit
# console runner; ends with a line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Kiosk.sln -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
status=0
summary=""
for dll in tests/*/bin/*.Tests.dll; do
    out=$(mono "$runner" "$dll" -parallel none 2>&1); rc=$?
    echo "$out"
    [ $rc -eq 0 ] || status=1
    summary+=$(echo "$out" | grep -E 'Total: [0-9]+' | tail -1)$'\n'
done
read -r total bad failed < <(echo "$summary" | awk -F'[:,] *' '/Total:/ {t+=$2; b+=$4+$6+$8; f+=$4+$6} END {print t+0, b+0, f+0}')
echo "$((total - bad)) passed, $failed failed"
[ "$total" -gt 0 ] || status=1
exit $status
