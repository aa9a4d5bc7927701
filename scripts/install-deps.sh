#!/bin/sh
# Installs, from Debian's packages, what building, running and testing need; skips what is there.
set -e
PKGS="mono-complete mono-fastcgi-server4 nginx mariadb-server python3-aiosmtpd ldap-utils
 samba samba-ad-dc samba-ad-provision samba-dsdb-modules samba-vfs-modules winbind ldb-tools"
MISSING=""
for p in $PKGS; do
	dpkg -s "$p" >/dev/null 2>&1 || MISSING="$MISSING $p"
done
if [ -n "$MISSING" ]; then
	apt-get update -q >/dev/null
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q $MISSING >/dev/null
fi
