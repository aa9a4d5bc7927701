#!/bin/bash
# Installs what is needed, builds, starts the servers (scripts/start.sh) and runs all tests under
# Mono; the last line reads "N passed, N failed". Exits non-zero when a test fails.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
"$ROOT/scripts/start.sh" || exit 1
cd "$ROOT/tests/ADRecovery.Tests"
mkdir -p "$ROOT/run"; rm -f "$ROOT/run/tests.trx"
dotnet test -nologo --logger "trx;LogFileName=$ROOT/run/tests.trx" 2>&1 | grep -vE '^\s*$'
[ -f "$ROOT/run/tests.trx" ] || { echo "0 passed, 1 failed"; exit 1; }
line=$(grep -o '<Counters [^>]*>' "$ROOT/run/tests.trx" | sed -E 's/.*passed="([0-9]+)" failed="([0-9]+)".*/\1 passed, \2 failed/')
echo "$line"
case "$line" in *" 0 failed") exit 0 ;; *) exit 1 ;; esac
