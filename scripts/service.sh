#!/bin/bash
# Starts or stops the ADInteractionManager service under mono-service, from the site's
# ADInteractionManager folder (the code expects the service folder inside the web root).
#   scripts/service.sh [start|stop|deploy]   (deploy copies the build into the folder, and the install
#   scripts into the site folder, where the installer looks for them)
# Settings (environment): ADR_SITE (default <repo>/site),
#   ADR_SERVICE_LOCK (default /tmp/ADInteractionManager.exe.lock, read by the site's ServiceController)
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SITE=${ADR_SITE:-$ROOT/site}
DIR=$SITE/ADInteractionManager
LOCK=${ADR_SERVICE_LOCK:-/tmp/ADInteractionManager.exe.lock}

stop() {
	if [ -f "$LOCK" ]; then
		pid=$(cat "$LOCK")
		kill "$pid" 2>/dev/null || true
		for i in $(seq 1 30); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
		kill -9 "$pid" 2>/dev/null || true
		rm -f "$LOCK"
	fi
}

deploy() {
	mkdir -p "$DIR"
	# The installer writes the connection string into the service's config: keep it once there.
	for f in "$ROOT"/002_ADInteractionManager/bin/Debug/*; do
		case "$(basename "$f")" in
			ADInteractionManager.exe.config) [ -f "$DIR/ADInteractionManager.exe.config" ] || cp "$f" "$DIR/" ;;
			*) cp -r "$f" "$DIR/" ;;
		esac
	done
	cp "$DIR"/*.txt "$SITE/"
}

start() {
	stop
	deploy
	cd "$DIR"
	MONO_IOMAP=all nohup mono-service -l:"$LOCK" -d:"$DIR" --no-daemon ADInteractionManager.exe >"$DIR/service.out" 2>&1 &
	for i in $(seq 1 60); do
		(echo >/dev/tcp/127.0.0.1/8085) 2>/dev/null && { echo "service listening on tcp://localhost:8085/ADInteractionManager/InteractionFacade.rem"; return 0; }
		sleep 1
	done
	echo "service did not start; see $DIR/service.out and $DIR/ADInteractionManager.log" >&2
	exit 1
}

case "${1:-start}" in
	start) start ;;
	stop) stop ;;
	deploy) deploy ;;
	*) echo "usage: $0 [start|stop|deploy]" >&2; exit 2 ;;
esac
