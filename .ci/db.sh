#!/usr/bin/env bash
# Starts a private MariaDB on 127.0.0.1:3306 (data under /tmp/selection-mariadb) unless one runs,
# registers the ODBC driver and loads a fresh schema and seed. Needs the packages from setup.sh.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
MDB=/tmp/selection-mariadb
SOCK=$MDB/mysqld.sock
odbcinst -q -d -n "MySQL ODBC MariaDB Unicode Driver" >/dev/null 2>&1 || odbcinst -i -d -f "$ROOT/.ci/odbcinst.ini" >/dev/null
if ! mariadb-admin --socket=$SOCK -uroot ping >/dev/null 2>&1; then
  rm -rf $MDB; mkdir -p $MDB
  mariadb-install-db --user=root --datadir=$MDB/data --auth-root-authentication-method=socket --skip-test-db >$MDB/install.log 2>&1
  (setsid mariadbd --no-defaults --user=root --datadir=$MDB/data --socket=$SOCK --pid-file=$MDB/mysqld.pid \
    --port=3306 --bind-address=127.0.0.1 --skip-name-resolve --lower-case-table-names=1 \
    --sql-mode=NO_ENGINE_SUBSTITUTION --log-error=$MDB/error.log >$MDB/stdout.log 2>&1 &)
  for i in $(seq 1 300); do mariadb-admin --socket=$SOCK -uroot ping >/dev/null 2>&1 && break; sleep 0.1; done
  mariadb-admin --socket=$SOCK -uroot ping >/dev/null || { cat $MDB/error.log; exit 1; }
fi
mariadb --socket=$SOCK -uroot <<'SQL'
DROP DATABASE IF EXISTS selection; DROP DATABASE IF EXISTS distrib; DROP DATABASE IF EXISTS distrib_cache;
CREATE USER IF NOT EXISTS 'seluser'@'127.0.0.1' IDENTIFIED BY 'selpass';
CREATE USER IF NOT EXISTS 'seluser'@'localhost' IDENTIFIED BY 'selpass';
GRANT ALL PRIVILEGES ON selection.* TO 'seluser'@'127.0.0.1', 'seluser'@'localhost';
GRANT ALL PRIVILEGES ON distrib.* TO 'seluser'@'127.0.0.1', 'seluser'@'localhost';
GRANT ALL PRIVILEGES ON distrib_cache.* TO 'seluser'@'127.0.0.1', 'seluser'@'localhost';
FLUSH PRIVILEGES;
SQL
mariadb --socket=$SOCK -uroot < "$ROOT/001_SelectionProgram/db/schema.sql"
mariadb --socket=$SOCK -uroot < "$ROOT/001_SelectionProgram/db/seed.sql"
