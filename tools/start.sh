#!/usr/bin/env bash
# Starts the private MariaDB instance with the empty mapping-store database, then the program.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/tools/mariadb.sh"
exe="$root/012_orgralralorma/bin/Debug/net48/org.ralralor.ma.exe"
if [ ! -f "$exe" ]; then
  echo "MariaDB is up (127.0.0.1:${MA_DB_PORT:-3307}, database mastore, user mauser, password mapass)."
  echo "The main program (part 012) is not in the build yet: see README.md."
  exit 0
fi
export MONO_IOMAP=all
cd "$(dirname "$exe")"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono "$exe"
fi
exec mono "$exe"
