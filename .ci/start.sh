#!/usr/bin/env bash
# Starts the Selection Program against the local database (started and seeded by db.sh when it
# is not running). Without a display it runs inside Xvfb.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export MONO_IOMAP=all
mkdir -p /tmp/selection-export
bash "$ROOT/.ci/setup.sh"
mariadb-admin --socket=/tmp/selection-mariadb/mysqld.sock -uroot ping >/dev/null 2>&1 || bash "$ROOT/.ci/db.sh"
dotnet build "$ROOT/001_SelectionProgram/SelectionProgram.csproj" -c Release -nologo -v q
cd "$ROOT/001_SelectionProgram/bin/Release/net48"
if [ -n "${DISPLAY:-}" ]; then exec mono SelectionProgram.exe; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono SelectionProgram.exe; fi
