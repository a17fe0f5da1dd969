#!/bin/bash
# Stand-in for SQL Server: starts MariaDB on 127.0.0.1:3307 (own data folder, sql_mode=MSSQL, lower_case_table_names=1),
# creates the login sa/manager and, when the database is new, creates it and loads the schema.
#   start-db.sh [schema.sql] [database]     defaults: 002_AlmeNix/Baza/AlmeNix.sql, AlmeNix
# Idempotent; stops nothing it did not start.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
schema="${1:-$root/002_AlmeNix/Baza/AlmeNix.sql}"
database="${2:-AlmeNix}"
port="${ALMENIX_DB_PORT:-3307}"
datadir="${ALMENIX_DB_DIR:-/tmp/almenix-mariadb}"
sock="$datadir/mysqld.sock"
up() { (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; }

if ! up; then
  mariadbd=$(command -v mariadbd || command -v mysqld || echo /usr/sbin/mariadbd)
  if [ ! -d "$datadir/mysql" ]; then
    mkdir -p "$datadir"
    mariadb-install-db --no-defaults --datadir="$datadir" --user=root --auth-root-authentication-method=socket \
      --skip-test-db --lower-case-table-names=1 >"$datadir/install.log" 2>&1
  fi
  nohup "$mariadbd" --no-defaults --datadir="$datadir" --port="$port" --bind-address=127.0.0.1 --socket="$sock" \
    --pid-file="$datadir/mysqld.pid" --log-error="$datadir/error.log" --user=root --skip-name-resolve \
    --sql-mode=MSSQL --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_croatian_ci \
    --max-connections=500 >/dev/null 2>&1 &
  for i in $(seq 1 60); do up && break; sleep 0.5; done
  up || { echo "MariaDB did not start; see $datadir/error.log" >&2; exit 1; }
  mariadb --no-defaults -uroot --socket="$sock" -e \
    "CREATE USER IF NOT EXISTS 'sa'@'%' IDENTIFIED BY 'manager'; GRANT ALL PRIVILEGES ON *.* TO 'sa'@'%' WITH GRANT OPTION; FLUSH PRIVILEGES;"
fi

exists=$("$here/sqlcmd" -S "127.0.0.1,$port" -Q "SELECT COUNT(*) FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = '$database'")
if [ "$exists" = "0" ] && [ -f "$schema" ]; then
  "$here/sqlcmd" -S "127.0.0.1,$port" -Q "CREATE DATABASE $database"
  "$here/sqlcmd" -S "127.0.0.1,$port" -d "$database" -i "$schema"
  echo "database $database created from $schema"
fi
