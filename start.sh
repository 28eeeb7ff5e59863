#!/usr/bin/env bash
# Builds the site and the SQL Server stand-in, lays a run copy of the web root in run/ (git-ignored)
# and serves it on 127.0.0.1 through fastcgi-mono-server4 and nginx until stopped (Ctrl-C).
# Settings: PORT (8080), FCGI_PORT (9000), SQL_PORT (14330), SQL_USER (sa), SQL_PASSWORD (CalmeLor1),
# RUN_DIR (run/main), FRESH=1 starts from a new copy and an empty database.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}; FCGI_PORT=${FCGI_PORT:-9000}; SQL_PORT=${SQL_PORT:-14330}
SQL_USER=${SQL_USER:-sa}; SQL_PASSWORD=${SQL_PASSWORD:-CalmeLor1}
RUN_DIR=${RUN_DIR:-run/main}
[ "${FRESH:-0}" = 1 ] && rm -rf "$RUN_DIR"

dotnet build Site.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q -clp:ErrorsOnly

mkdir -p "$RUN_DIR/site" "$RUN_DIR/data" "$RUN_DIR/nginx"
RUN=$(cd "$RUN_DIR" && pwd)
# -u keeps what the running site wrote (web.config, templates, uploads) when it is newer
cp -r -u web/. "$RUN/site/"

export MONO_IOMAP=all
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT INT TERM

dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port "$SQL_PORT" --user "$SQL_USER" \
  --password "$SQL_PASSWORD" --data "$RUN/data" > "$RUN/sqlserver.log" 2>&1 &
for _ in $(seq 100); do grep -qs listening "$RUN/sqlserver.log" && break; sleep 0.2; done

fastcgi-mono-server4 /applications=/:"$RUN/site" /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &

cat > "$RUN/nginx/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $RUN/nginx/body;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy;
  uwsgi_temp_path $RUN/nginx/uwsgi;
  scgi_temp_path $RUN/nginx/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $RUN/site;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" &

echo "site: http://127.0.0.1:$PORT/  (install: http://127.0.0.1:$PORT/Install/step1.aspx; database: 127.0.0.1,$SQL_PORT user $SQL_USER)"
wait
