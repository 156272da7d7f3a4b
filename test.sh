#!/usr/bin/env bash
# Builds and starts the site on an empty database in the background (start.sh with EMPTY_DB=1),
# runs the tests in tests/ against it, then stops what it started. The exit code is the tests'.
set -uo pipefail
cd "$(dirname "$0")"
mkdir -p run
EMPTY_DB=1 ./start.sh > run/start.log 2>&1 &
site=$!
for _ in $(seq 1800); do
    curl -sf -o /dev/null http://localhost:8080/LogIn.aspx && break
    if ! kill -0 $site 2>/dev/null; then cat run/start.log; exit 1; fi
    sleep 1
done
dotnet test tests/SiteTests.csproj
status=$?
kill $site
wait $site
exit $status
