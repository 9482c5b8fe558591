#!/usr/bin/env bash
# Starts CatManager from bin/ (built by `dotnet build CatSuite.slnx`): installs the shipped data, starts the
# web service stand-in (stubs/CatrosServer) on 127.0.0.1:8731 in the background for as long as CatManager
# runs and, with --unit, plugs in the CAT unit stand-in (stubs/CatUnit) described by bin/CatUnit.xml or by
# the file given after --unit.
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/install-data.sh

mono bin/CatrosServer.exe 8731 &
server=$!
trap 'kill "$server"' EXIT

# CatManager signs in at its start: the server must listen first (a refused first call would end that
# sign-in Offline).
for _ in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/8731) 2>/dev/null && break
    sleep 0.2
done

if [ "${1:-}" = "--unit" ]; then
    export CAT_UNIT="$(realpath "${2:-bin/CatUnit.xml}")"
fi

mono bin/CatManager.exe
