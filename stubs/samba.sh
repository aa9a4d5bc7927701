#!/bin/sh
# Stands in for the Active Directory domain controller: Debian's Samba AD DC, provisioned on
# 127.0.0.1 only with its files under ADR_SAMBA_DIR (not /etc/samba), started with
# `samba -M single` without systemd. Idempotent: installs, provisions and starts only what is
# missing, then waits until LDAP on 127.0.0.1:389 answers a simple bind.
# Settings (env): ADR_SAMBA_REALM, ADR_SAMBA_DOMAIN, ADR_SAMBA_ADMINPASS, ADR_SAMBA_DIR.
set -e
REALM=${ADR_SAMBA_REALM:-ADR.TEST}
DOMAIN=${ADR_SAMBA_DOMAIN:-ADR}
ADMINPASS=${ADR_SAMBA_ADMINPASS:-Passw0rd.Adr1}
DIR=${ADR_SAMBA_DIR:-/var/lib/adrecovery-samba}
CONF=$DIR/etc/smb.conf
PKGS="samba samba-ad-dc samba-ad-provision samba-dsdb-modules samba-vfs-modules winbind ldb-tools"

# 1. packages
missing=""
for p in $PKGS; do
	dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'ok installed' || missing="$missing $p"
done
if [ -n "$missing" ]; then
	echo "samba.sh: installing$missing"
	DEBIAN_FRONTEND=noninteractive apt-get install -y -o DPkg::Lock::Timeout=600 --no-install-recommends $missing >/tmp/samba-apt.log 2>&1 || {
		apt-get update >>/tmp/samba-apt.log 2>&1
		DEBIAN_FRONTEND=noninteractive apt-get install -y -o DPkg::Lock::Timeout=600 --no-install-recommends $missing >>/tmp/samba-apt.log 2>&1
	}
fi

# 2. provision (once)
if [ ! -f "$CONF" ]; then
	echo "samba.sh: provisioning $REALM in $DIR"
	rm -rf "$DIR"; mkdir -p "$DIR"
	samba-tool domain provision --targetdir="$DIR" --realm="$REALM" --domain="$DOMAIN" \
		--adminpass="$ADMINPASS" --server-role=dc --dns-backend=NONE --host-ip=127.0.0.1 \
		--option=interfaces=lo --option="bind interfaces only=yes" >/tmp/samba-provision.log 2>&1 \
		|| { tail -20 /tmp/samba-provision.log; rm -f "$CONF"; exit 1; }
	sed -i '/^\[global\]/a\	ldap server require strong auth = no' "$CONF"
fi

# 3. start (unless running)
PIDFILE=$(samba-tool testparm -s "$CONF" --parameter-name="pid directory" 2>/dev/null)/samba.pid
if [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null; then
	echo "samba.sh: samba already running (pid $(cat "$PIDFILE"))"
else
	echo "samba.sh: starting samba"
	samba -s "$CONF" -M single --debug-stdout >/tmp/samba.log 2>&1 </dev/null
fi

# 4. wait for an LDAP simple bind as the administrator
BASEDN=$(echo "$REALM" | tr 'A-Z' 'a-z' | sed 's/^/DC=/; s/\./,DC=/g')
i=0
until ldbsearch -H ldap://127.0.0.1 --simple-bind-dn="Administrator@$REALM" --password="$ADMINPASS" \
		-b "$BASEDN" -s base dn >/dev/null 2>&1; do
	i=$((i+1))
	if [ $i -ge 90 ]; then echo "samba.sh: LDAP bind did not answer; see /tmp/samba.log"; tail -20 /tmp/samba.log; exit 1; fi
	sleep 1
done
echo "samba.sh: ready: ldap://127.0.0.1 realm $REALM domain $DOMAIN base $BASEDN"
