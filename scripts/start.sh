#!/bin/bash
# Starts everything the program needs on this machine, in order: MariaDB (the SQL Server stand-in),
# the Samba AD DC (the Active Directory stand-in), the database install when the database is absent,
# the service, and the web site at http://127.0.0.1:${ADR_WEB_PORT:-8080}/UserLogin.aspx.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
export PATH=$PATH:/usr/sbin
"$ROOT/scripts/install-deps.sh"
dotnet build "$ROOT/ADRecovery.sln" -nologo -v q >/tmp/adr-build.log 2>&1 || { cat /tmp/adr-build.log; exit 1; }
"$ROOT/stubs/mariadb.sh"
"$ROOT/stubs/samba.sh"
"$ROOT/scripts/service.sh" start
ADR_NO_BUILD=1 "$ROOT/stubs/site.sh" start
