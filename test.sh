#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb), builds the solution and runs the tests under Mono.
set -eu
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build EnhancedNotes.slnx -nologo -v q
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" tests/EnhancedNotes.Tests/bin/Debug/net48/EnhancedNotes.Tests.dll -noappdomain | tee /tmp/enhancednotes-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' /tmp/enhancednotes-tests.log | tail -1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/'); errors=$(echo "$summary" | sed 's/.*Errors: \([0-9]*\).*/\1/'); failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\)/\1/')
echo "$(( ${total:-0} - ${failed:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
exit $status
