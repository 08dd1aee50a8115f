#!/usr/bin/env bash
# Serves the site on http://127.0.0.1/ : fastcgi-mono-server4 behind nginx. Ctrl-C stops both.
# ROOT may name another folder holding src/ (tests/run.sh serves a copy this way).
set -e
cd "$(dirname "$0")"
REPO=$(pwd)
ROOT=${ROOT:-$REPO}
[ -f "$ROOT/src/App_Data/Program.db" ] || sqlite3 "$ROOT/src/App_Data/Program.db" < "$ROOT/src/App_Data/schema.sql"
fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:9000 &
MONO=$!
trap 'kill $MONO 2>/dev/null' EXIT
nginx -p "$ROOT" -c "$REPO/nginx.conf"
