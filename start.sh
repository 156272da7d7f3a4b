#!/usr/bin/env bash
# Installs what is missing, builds the site, starts MariaDB and loads db/schema.sql, then serves the
# site at http://localhost:8080/ (fastcgi-mono-server4 behind nginx) until stopped.
# EMPTY_DB=1 drops the database first, so the site starts with no stored records.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for package in mono-devel mono-fastcgi-server4 nginx-light mariadb-server; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build src/CeaseFireSite.csproj

pids=""
stop() { [ -z "$pids" ] || kill $pids 2>/dev/null || true; }
trap stop EXIT
trap 'exit 0' INT TERM
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
    trap 'stop; service mariadb stop' EXIT
fi
if [ "${EMPTY_DB:-}" = 1 ]; then
    mariadb -e "DROP DATABASE IF EXISTS ceasefire"
fi
mariadb < db/schema.sql

mkdir -p run
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
pids="$!"
nginx -p "$PWD/" -c nginx.conf &
pids="$pids $!"
echo "Serving http://localhost:8080/LogIn.aspx (Ctrl+C stops)"
wait
