#!/bin/bash
# Stands in for IIS: assembles the web site folder from the build output and serves it with
# Debian's fastcgi-mono-server4 behind nginx on 127.0.0.1 (both in the background).
#   stubs/site.sh [start|stop|assemble]      (start is idempotent: a running site is restarted)
# Settings (environment):
#   ADR_SITE       site folder (default <repo>/site); the service runs from $ADR_SITE/ADInteractionManager,
#                  which this script leaves alone
#   ADR_WEB_PORT   nginx port on 127.0.0.1 (default 8080)
#   ADR_FCGI_PORT  fastcgi-mono-server4 port on 127.0.0.1 (default 9090)
#   ADR_SERVICE_LOCK  mono-service lock file holding the service PID (default /tmp/ADInteractionManager.exe.lock)
#   ADR_SMTP_PORT  port of the SMTP stand-in that web.config names for the install notice mail (default 2525)
#   ADR_RUN        folder for nginx config, pids and logs (default <repo>/run/web)
#   ADR_NO_BUILD=1 skip `dotnet build` of the web project
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SITE=${ADR_SITE:-$ROOT/site}
WEB_PORT=${ADR_WEB_PORT:-8080}
FCGI_PORT=${ADR_FCGI_PORT:-9090}
LOCK=${ADR_SERVICE_LOCK:-/tmp/ADInteractionManager.exe.lock}
RUN=${ADR_RUN:-$ROOT/run/web}

stop() {
	if [ -f "$RUN/nginx.pid" ]; then kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true; rm -f "$RUN/nginx.pid"; fi
	if [ -f "$RUN/fastcgi.pid" ]; then kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true; rm -f "$RUN/fastcgi.pid"; fi
	sleep 1
}

assemble() {
	if [ "${ADR_NO_BUILD:-0}" != 1 ]; then
		dotnet build "$ROOT/003_BEL/ADInteractionWeb.csproj" -nologo -v q >"$RUN/build.log" 2>&1 || { cat "$RUN/build.log"; exit 1; }
	fi
	mkdir -p "$SITE/bin" "$SITE/log"
	for d in 003_BEL 004_ASP 005_part 006_ASP 007_part 008_ASP; do
		find "$ROOT/$d/src" -maxdepth 1 -type f \( -name '*.aspx' -o -name '*.master' -o -name '*.asax' -o -name '*.asmx' -o -name '*.svc' \) -exec cp {} "$SITE/" \;
		for a in adimages Images images CSS; do
			if [ -d "$ROOT/$d/src/$a" ]; then cp -r "$ROOT/$d/src/$a" "$SITE/"; fi
		done
		# Scripts/ServerSettings.XML holds the backup-download settings frmBackupDownload saves (the service reads
		# them from <site>/Scripts too): keep the site's copy once there
		if [ -d "$ROOT/$d/src/Scripts" ]; then cp -rn "$ROOT/$d/src/Scripts" "$SITE/"; fi
	done
	sed "s|/tmp/ADInteractionManager.exe.lock|$LOCK|; s|port=\"2525\"|port=\"${ADR_SMTP_PORT:-2525}\"|" "$ROOT/003_BEL/web.config" >"$SITE/web.config"
	rm -f "$SITE/bin/"*
	cp "$ROOT/003_BEL/bin/Debug/"*.dll "$SITE/bin/"
}

start() {
	stop
	assemble
	cat >"$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
	access_log $RUN/nginx-access.log;
	client_body_temp_path $RUN/tmp;
	fastcgi_temp_path $RUN/tmp;
	proxy_temp_path $RUN/tmp;
	client_max_body_size 1024m;
	include /etc/nginx/mime.types;
	server {
		listen 127.0.0.1:$WEB_PORT;
		root $SITE;
		index UserLogin.aspx;
		location ~* \.(gif|jpe?g|png|css|js|ico|pdf)\$ { }
		location / {
			fastcgi_pass 127.0.0.1:$FCGI_PORT;
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_read_timeout 3600;
		}
	}
}
CONF
	mkdir -p "$RUN/tmp"
	cd "$SITE"
	MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
		/logfile="$RUN/fastcgi.log" /loglevels=Standard >"$RUN/fastcgi.out" 2>&1 &
	echo $! >"$RUN/fastcgi.pid"
	nginx -c "$RUN/nginx.conf" -p "$RUN"
	i=0
	until (echo >/dev/tcp/127.0.0.1/"$FCGI_PORT") 2>/dev/null; do
		i=$((i + 1)); [ $i -lt 60 ] || { echo "fastcgi-mono-server4 did not start; see $RUN/fastcgi.out" >&2; exit 1; }
		sleep 1
	done
	# the first request compiles the login page
	until [ "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$WEB_PORT/UserLogin.aspx")" = 200 ]; do
		i=$((i + 1)); [ $i -lt 120 ] || { echo "the site does not answer; see $RUN/fastcgi.out" >&2; exit 1; }
		sleep 1
	done
	echo "site $SITE at http://127.0.0.1:$WEB_PORT/UserLogin.aspx"
}

mkdir -p "$RUN"
case "${1:-start}" in
	start) start ;;
	stop) stop ;;
	assemble) assemble ;;
	*) echo "usage: $0 [start|stop|assemble]" >&2; exit 2 ;;
esac
