#!/usr/bin/env bash
# Builds and assembles the web project, then serves it with nginx and fastcgi-mono-server4 on 127.0.0.1:${SITE_PORT:-8080}.
# Usage: ./site.sh start | stop     (run-time files go to Solrolix.RelatePlus.Intranet.Web.Templates/bin/run, git-ignored)
set -u
cd "$(dirname "$0")"
PORT=${SITE_PORT:-8080}
WEB=$PWD/Solrolix.RelatePlus.Intranet.Web.Templates
SITE=$WEB/bin/site
RUN=$WEB/bin/run
# A unix socket path may hold about 107 characters, so the socket lives in /tmp under a name made from the checkout.
SOCK=/tmp/relateplus-$(echo "$RUN" | md5sum | cut -c1-12).sock
export MONO_IOMAP=all MONO_URI_DOTNETRELATIVEORABSOLUTE=true DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

stop() {
    for name in nginx fastcgi; do
        pid=$(cat "$RUN/$name.pid" 2>/dev/null) && kill "$pid" 2>/dev/null &&
            for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        rm -f "$RUN/$name.pid"
    done
    rm -f "$SOCK"
}

start() {
    stop
    mkdir -p "$RUN/tmp"
    dotnet build "$WEB/Solrolix.RelatePlus.Intranet.Web.Templates.csproj" --disable-build-servers -nologo -v q "-p:SitePort=$PORT" \
        > "$WEB/bin/build.log" 2>&1 || { tail -30 "$WEB/bin/build.log"; exit 1; }
    cat > "$RUN/nginx.conf" <<EOF
user $(id -un);
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_max_body_size 50m;
    # Mono names no charset unless a page reads Response.Charset: the pages are UTF-8, and the header says so.
    charset utf-8;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        # As ASP.NET hosts do, the assemblies and the data files are not served (image thumbnails under App_Data are).
        location ~* ^/(bin/|app_data/[^/]*\.xml) {
            return 404;
        }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$SOCK;
        }
    }
}
EOF
    setsid fastcgi-mono-server4 "/applications=/:$SITE" /socket=unix "/filename=$SOCK" \
        > "$RUN/fastcgi.log" 2>&1 < /dev/null &
    echo $! > "$RUN/fastcgi.pid"
    nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log" < /dev/null || { stop; exit 1; }
    for _ in $(seq 240); do
        code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Templates/Pages/Login.aspx")
        if [ "$code" = 200 ]; then
            echo "Site running at http://127.0.0.1:$PORT/"
            return 0
        fi
        sleep 0.5
    done
    echo "The site did not answer; see $RUN/fastcgi.log and $RUN/nginx-error.log" >&2
    stop
    exit 1
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
