#!/usr/bin/env bash
# Starts the stand-in update server (stubs/update-server on 127.0.0.1:8765, the address in the
# updater's App.config) unless it runs, then the Selection Updater from the program's folder.
# Without a display it runs inside Xvfb.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export MONO_IOMAP=all
bash "$ROOT/.ci/setup.sh"
if ! python3 -c 'import socket; socket.create_connection(("127.0.0.1", 8765), 1)' 2>/dev/null; then
  (setsid python3 -m http.server 8765 -b 127.0.0.1 -d "$ROOT/stubs/update-server" >/tmp/update-server.log 2>&1 &)
  sleep 1
fi
dotnet build "$ROOT/001_SelectionProgram/SelectionProgram.csproj" -c Release -nologo -v q
dotnet build "$ROOT/002_SelectionUpdater/SelectionUpdater.csproj" -c Release -nologo -v q
BIN="$ROOT/001_SelectionProgram/bin/Release/net48"
cd "$BIN"
if [ -n "${DISPLAY:-}" ]; then exec mono SelectionUpdater.exe; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono SelectionUpdater.exe; fi
