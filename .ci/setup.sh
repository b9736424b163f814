#!/usr/bin/env bash
# Installs what building, running and testing need from Debian's packages (skipped when present).
set -euo pipefail
PKGS="mono-complete xvfb xauth fonts-dejavu-core unixodbc odbcinst odbc-mariadb mariadb-server mariadb-client python3"
missing=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq --no-install-recommends $missing >/dev/null
fi
