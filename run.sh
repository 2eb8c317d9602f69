#!/usr/bin/env bash
# Serves SITE_DIR (default: sample) with the module on http://127.0.0.1:PORT (default: 8080):
# Mono's ASP.NET through fastcgi-mono-server4, behind nginx. Stops both on Ctrl-C or SIGTERM.
set -eu
cd "$(dirname "$0")"
site=$(cd "${1:-sample}" && pwd)
port=${2:-8080}
dotnet build src -c Release -nologo -v q
mkdir -p "$site/bin"
cp src/bin/Release/net48/SeltaRio.Security.Shim.dll "$site/bin/"
tmp=$(mktemp -d)
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 --applications="/:$site" --socket=unix --filename="$tmp/fcgi.sock" &
pids+=($!)
while [ ! -S "$tmp/fcgi.sock" ]; do kill -0 "${pids[0]}" || exit 1; sleep 0.2; done
cat > "$tmp/nginx.conf" <<CONF
$([ "$(id -u)" = 0 ] && echo 'user root;')
daemon off;
pid $tmp/nginx.pid;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    proxy_temp_path $tmp/proxy;
    scgi_temp_path $tmp/scgi;
    uwsgi_temp_path $tmp/uwsgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$tmp/fcgi.sock;
        }
    }
}
CONF
nginx -c "$tmp/nginx.conf" &
pids+=($!)
wait
