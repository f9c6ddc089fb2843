#!/usr/bin/env bash
# Starts the private MariaDB instance (own data folder, 127.0.0.1 only) if it is not running, and
# creates the empty mapping-store database and its user. Prints nothing but errors.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
data="$root/.db/data"
sock="$root/.db/mysqld.sock"
port="${MA_DB_PORT:-3307}"
if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$data/mysql" ]; then
    mkdir -p "$data"
    mariadb-install-db --no-defaults --datadir="$data" --auth-root-authentication-method=socket --user="$(id -un)" >/dev/null
  fi
  mariadbd --no-defaults --datadir="$data" --socket="$sock" --port="$port" --bind-address=127.0.0.1 \
    --lower_case_table_names=1 --user="$(id -un)" --pid-file="$root/.db/mysqld.pid" \
    --log-error="$root/.db/mysqld.err" >/dev/null 2>&1 &
  for _ in $(seq 60); do
    mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
mariadb --socket="$sock" -uroot <<SQL
CREATE DATABASE IF NOT EXISTS mastore;
CREATE USER IF NOT EXISTS 'mauser'@'127.0.0.1' IDENTIFIED BY 'mapass';
CREATE USER IF NOT EXISTS 'mauser'@'localhost' IDENTIFIED BY 'mapass';
GRANT ALL PRIVILEGES ON *.* TO 'mauser'@'127.0.0.1';
GRANT ALL PRIVILEGES ON *.* TO 'mauser'@'localhost';
SQL
