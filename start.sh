#!/bin/bash
# Starts the back end: builds it, creates any missing database from db/*.sql (ORION's stand-in
# from stubs/ORION.sql) beside the service, starts the outside-systems stand-in, then the service.
set -e
cd "$(dirname "$0")"
dotnet build Backend.slnx -nologo -v q
OUT=src/bin/Debug/net48
for name in HRM Solvavia SolvaviaDaily; do
    [ -f "$OUT/$name.db" ] || sqlite3 "$OUT/$name.db" < "db/$name.sql"
done
if [ -f stubs/ORION.sql ] && [ ! -f "$OUT/ORION.db" ]; then
    sqlite3 "$OUT/ORION.db" < stubs/ORION.sql
fi
mono stubs/OutsideSystems/bin/Debug/net48/OutsideSystems.exe http://127.0.0.1:8090/ stubs/OutsideSystems/data.json &
trap 'kill $!' EXIT
cd "$OUT" && mono Boss.Service.exe
