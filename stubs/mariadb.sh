#!/bin/sh
# Stands in for: the SQL Server instance the installer and the service connect to.
# Starts Debian's MariaDB on 127.0.0.1 without systemd, in its own data directory, and makes the
# SQL login the installer/service use. Idempotent: a running server is left as it is.
# Settings (env): ADR_DB_PORT (3306), ADR_DB_USER (adr), ADR_DB_PASSWORD (adr),
#   ADR_DB_DATADIR (/var/lib/adr-mariadb), ADR_DB_RUNDIR (/run/adr-mariadb), ADR_DB_LOG (/tmp/mariadb.log)
set -e
PORT=${ADR_DB_PORT:-3306}
DBUSER=${ADR_DB_USER:-adr}
DBPASS=${ADR_DB_PASSWORD:-adr}
DATADIR=${ADR_DB_DATADIR:-/var/lib/adr-mariadb}
RUNDIR=${ADR_DB_RUNDIR:-/run/adr-mariadb}
LOG=${ADR_DB_LOG:-/tmp/mariadb.log}
SOCK=$RUNDIR/mysqld.sock

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
	apt-get update -q >/dev/null
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server >/dev/null
fi
PATH=$PATH:/usr/sbin
OWNER=mysql; id mysql >/dev/null 2>&1 || OWNER=root
mkdir -p "$RUNDIR"; chown "$OWNER" "$RUNDIR"

# Every option on the command line (--no-defaults): the Debian configuration under /etc/mysql stays out.
OPTS="--no-defaults --user=$OWNER --datadir=$DATADIR --socket=$SOCK --pid-file=$RUNDIR/mariadbd.pid
 --bind-address=127.0.0.1 --port=$PORT --lower-case-table-names=1 --local-infile=1
 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --skip-name-resolve"

ping() { mariadb-admin --no-defaults --protocol=socket -S "$SOCK" -uroot ping >/dev/null 2>&1; }

if ! ping; then
	if [ ! -d "$DATADIR/mysql" ]; then
		# lower_case_table_names has to be set when the data directory is first created.
		mkdir -p "$DATADIR"; chown "$OWNER" "$DATADIR"
		mariadb-install-db $OPTS --auth-root-authentication-method=socket >"$LOG.install" 2>&1
	fi
	nohup mariadbd $OPTS >>"$LOG" 2>&1 &
	i=0
	until ping; do
		i=$((i+1)); [ $i -le 120 ] || { echo "mariadb did not start; see $LOG" >&2; exit 1; }
		sleep 0.5
	done
fi

mariadb --no-defaults --protocol=socket -S "$SOCK" -uroot <<EOF
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
ALTER USER '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
ALTER USER '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'localhost' WITH GRANT OPTION;
EOF
echo "mariadb ready on 127.0.0.1:$PORT (login $DBUSER)"
