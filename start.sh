#!/usr/bin/env bash
# Builds the solution and starts the stand-in GP client with the add-ins: bash start.sh [web|desktop]
set -eu
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build EnhancedNotes.slnx -nologo -v q >&2
cd stubs/GpClient/bin/Debug/net48
if [ "${1:-web}" = desktop ] && [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono GpClient.exe desktop
fi
exec mono GpClient.exe "${1:-web}"
