#!/usr/bin/env bash
# Builds the site and the Web API stand-in (stubs/), starts the stand-in, fastcgi-mono-server4 and
# nginx on 127.0.0.1 and prints the site's address. Without arguments it serves until Ctrl-C; with a
# command (such as "dotnet test tests") it runs that against the started site, then stops all three.
# Settings: SITE_PORT (default 8080), FASTCGI_PORT (default 9000); the stand-in listens where
# src/Web.config's WebApiLocation points.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site_port=${SITE_PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
api=$(sed -n 's/.*key="WebApiLocation" value="\([^"]*\)".*/\1/p' "$root/src/Web.config")
site="http://127.0.0.1:$site_port/"
run=$root/.run
mkdir -p "$run/tmp"

dotnet build "$root/src" -nologo -v q
dotnet build "$root/stubs" -nologo -v q

pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; }
trap stop EXIT
trap 'exit 130' INT TERM

dotnet "$root/stubs/bin/WebApiStandIn.dll" --urls "${api%/}" > "$run/stand-in.log" 2>&1 &
pids+=($!)
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:"$fastcgi_port" > "$run/fastcgi.log" 2>&1 &
pids+=($!)
sed -e "s|@SITE_PORT@|$site_port|; s|@FASTCGI_PORT@|$fastcgi_port|; s|@SRC@|$root/src|" \
  "$root/host/nginx.conf" > "$run/nginx.conf"
nginx -p "$run/" -c "$run/nginx.conf" &
pids+=($!)

# The first request of a page compiles its markup, so this waits until the site answers.
ready() { curl -s -o /dev/null "$api" && curl -sf -o /dev/null "${site}Default.aspx"; }
for ((tries = 0; ; tries++)); do
  ready && break
  if ((tries == 180)); then echo "The site did not start: see $run/*.log" >&2; exit 1; fi
  sleep 1
done
echo "WebConsumer is served at $site"
export SITE_URL=$site
if (($#)); then "$@"; else wait; fi
