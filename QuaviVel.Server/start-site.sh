#!/bin/bash
# Starts the server: PostgreSQL with the schema, fastcgi-mono-server4 serving this folder,
# and nginx in front of it on 127.0.0.1:$QUAVIVEL_PORT (default 8080). Build the server first.
# "start-site.sh stop" ends fastcgi-mono-server4 and nginx.
set -e
SITE="$(cd "$(dirname "$0")" && pwd)"
PORT="${QUAVIVEL_PORT:-8080}"
FCGI_PORT="${QUAVIVEL_FCGI_PORT:-9090}"
RUN="${QUAVIVEL_RUN:-/tmp/quavivel-site}"
mkdir -p "$RUN"

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fcgi.pid" ] && kill "$(cat "$RUN/fcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fcgi.pid"
}
if [ "$1" = stop ]; then stop; exit 0; fi
stop

# Database: the cluster, the role and database quavivel, and the schema.
pg_ctlcluster $(pg_lsclusters -h | awk 'NR==1 {print $1, $2}') start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='quavivel'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE quavivel LOGIN PASSWORD 'quavivel'\""
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname='quavivel'\"" | grep -q 1 ||
    su postgres -c "createdb -O quavivel quavivel"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=quavivel psql -q -h 127.0.0.1 -U quavivel -d quavivel -v ON_ERROR_STOP=1 -f "$SITE/sql/schema.sql"

# The web service: started from the site folder, where Web.config's relative paths point.
cd "$SITE"
nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fcgi.log" 2>&1 &
echo $! > "$RUN/fcgi.pid"

cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    access_log $RUN/nginx-access.log;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf"

# Ready when the service answers its description page.
for i in $(seq 60); do
    curl -sf "http://127.0.0.1:$PORT/Server.asmx" > /dev/null && { echo "site: http://127.0.0.1:$PORT/Server.asmx"; exit 0; }
    sleep 1
done
echo "site did not answer; see $RUN/fcgi.log" >&2
exit 1
