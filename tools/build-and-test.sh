#!/usr/bin/env bash
# Builds the solution and runs the tests against the private MariaDB instance.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
bash tools/mariadb.sh
export MA_TEST_DB="Server=127.0.0.1;Port=${MA_DB_PORT:-3307};Uid=mauser;Pwd=mapass"
export MONO_IOMAP=all
dotnet build MappingAssistant.slnx
xvfb-run -a dotnet test MappingAssistant.slnx --no-build
