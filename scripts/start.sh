#!/bin/bash
# Starts everything the program needs on this machine, in order: MariaDB (the SQL Server stand-in),
# the Samba AD DC (the Active Directory stand-in), the SMTP stand-in, the database install when the database is absent,
# the service, and the web site at http://127.0.0.1:${ADR_WEB_PORT:-8080}/UserLogin.aspx.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
export PATH=$PATH:/usr/sbin
"$ROOT/scripts/install-deps.sh"
dotnet build "$ROOT/ADRecovery.sln" -nologo -v q >/tmp/adr-build.log 2>&1 || { cat /tmp/adr-build.log; exit 1; }
"$ROOT/stubs/mariadb.sh"
"$ROOT/stubs/samba.sh"
"$ROOT/stubs/smtp.sh"
"$ROOT/scripts/service.sh" deploy
SITE=${ADR_SITE:-$ROOT/site}
installed() {
	mariadb --no-defaults -h127.0.0.1 -P"${ADR_DB_PORT:-3306}" -u"${ADR_DB_USER:-adr}" -p"${ADR_DB_PASSWORD:-adr}" -e "select 1 from ldap.t_users limit 1" >/dev/null 2>&1
}
if ! installed; then
	# the setup's database step: creates database ldap and writes the service's connection string
	# (Mono's installutil passes no /name=value parameters: the installer reads them from the environment)
	(cd "$SITE/ADInteractionManager" && env sqlserver=127.0.0.1 sqlport="${ADR_DB_PORT:-3306}" sqluser="${ADR_DB_USER:-adr}" \
		sqlpassword="${ADR_DB_PASSWORD:-adr}" targetdir="$SITE/" MONO_IOMAP=all mono /usr/lib/mono/4.5/installutil.exe \
		ADInteractionManager.exe >"$SITE/install.log" 2>&1) && installed || { cat "$SITE/install.log"; exit 1; }
fi
"$ROOT/scripts/service.sh" start
ADR_NO_BUILD=1 "$ROOT/stubs/site.sh" start
