#!/bin/bash
# Stands in for: the SMTP server the mail settings name (test mail, backup created/deleted mails).
# Starts Debian's python3-aiosmtpd on 127.0.0.1 in the background; every mail it receives is stored
# as one file in a maildir (new/), where tests read what arrived. Idempotent: a server already
# listening on the port is left as it is.
# Settings (env): ADR_SMTP_PORT (2525), ADR_SMTP_DIR (<repo>/run/smtp: maildir/, smtp.log, smtp.pid)
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
PORT=${ADR_SMTP_PORT:-2525}
DIR=${ADR_SMTP_DIR:-$ROOT/run/smtp}

listening() { (echo >/dev/tcp/127.0.0.1/"$PORT") 2>/dev/null; }

if ! /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null; then
	apt-get update -q >/dev/null
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q python3-aiosmtpd >/dev/null
fi
if ! listening; then
	mkdir -p "$DIR"
	nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$PORT" -c aiosmtpd.handlers.Mailbox "$DIR/maildir" \
		>>"$DIR/smtp.log" 2>&1 &
	echo $! >"$DIR/smtp.pid"
	i=0
	until listening; do
		i=$((i + 1)); [ $i -le 30 ] || { echo "the SMTP stand-in did not start; see $DIR/smtp.log" >&2; exit 1; }
		sleep 1
	done
fi
echo "SMTP stand-in on 127.0.0.1:$PORT, mail in $DIR/maildir/new"
