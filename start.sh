#!/usr/bin/env bash
# The web application's start: ./start.sh [start|stop]
# Builds M_Main, starts the SQL Server stand-in (stubs/SqlServer), the stand-in of the outside HTTP services
# (stubs/HttpServices), Mono's fastcgi-mono-server4 serving M_Main/src (and the report web service's stand-in
# stubs/RepService under /RepService) and nginx in front of it, all on 127.0.0.1. WEB_PORT (8080), FCGI_PORT (9000),
# SQL_PORT (14330, the port Web.config names), SQL_RULES (seed rules file), HTTP_PORTS (the ports of Web.config's
# TWInterfaceUrl and AllinPayInterfaceUrl, SmsSendUrl, MURL, FHHMURL, YBURL, ZKEcoUrl, yjthost, identityAudited and
# BRATARENSealHttp) and DES_KEY, DES_IV (its KEY and IV, also FHHKEY and FHHIV) may be set.
set -e
cd "$(dirname "$0")"
top=$(pwd); run=$top/run
WEB_PORT=${WEB_PORT:-8080}; FCGI_PORT=${FCGI_PORT:-9000}; SQL_PORT=${SQL_PORT:-14330}
HTTP_PORTS=${HTTP_PORTS:-9999 9996 9990 9991 9992 9993 9994 9995 9997}
DES_KEY=${DES_KEY:-0123456789abcdefghijklmn}; DES_IV=${DES_IV:-01234567}
export MONO_IOMAP=all

stop() {
  for p in nginx fastcgi sql interface; do
    if [ -f "$run/$p.pid" ]; then kill "$(cat "$run/$p.pid")" 2>/dev/null || true; rm -f "$run/$p.pid"; fi
  done
}

wait_port() {
  for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 1; done
  echo "nothing answers on 127.0.0.1:$1" >&2; return 1
}

if [ "${1:-start}" = stop ]; then stop; exit 0; fi
stop
mkdir -p "$run/tmp"
dotnet build M_Main/M_Main.csproj -v q -nologo -clp:NoSummary
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo -clp:NoSummary
dotnet build stubs/HttpServices/HttpServices.csproj -v q -nologo -clp:NoSummary
[ -f "${SQL_RULES:=$run/rules.json}" ] || echo '[]' > "$SQL_RULES"
nohup mono "stubs/SqlServer/bin/${BUILDTAG:+$BUILDTAG/}SqlServerStub.exe" --port "$SQL_PORT" --log "$run/sql.log" --rules "$SQL_RULES" > "$run/sql.out" 2>&1 &
echo $! > "$run/sql.pid"
wait_port "$SQL_PORT"
nohup mono "stubs/HttpServices/bin/${BUILDTAG:+$BUILDTAG/}HttpServices.exe" $(printf -- '--port %s ' $HTTP_PORTS) \
  --des-key "$DES_KEY" --des-iv "$DES_IV" --log "$run/interface.log" > "$run/interface.out" 2>&1 &
echo $! > "$run/interface.pid"
for p in $HTTP_PORTS; do wait_port "$p"; done
nohup fastcgi-mono-server4 /applications=/:"$top/M_Main/src",/RepService:"$top/stubs/RepService" /socket=tcp:127.0.0.1:$FCGI_PORT > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/tmp/body; fastcgi_temp_path $run/tmp/fastcgi; proxy_temp_path $run/tmp/proxy;
  uwsgi_temp_path $run/tmp/uwsgi; scgi_temp_path $run/tmp/scgi;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $top/M_Main/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" -p "$run" -e "$run/nginx-error.log"
wait_port "$FCGI_PORT"; wait_port "$WEB_PORT"
echo "serving http://127.0.0.1:$WEB_PORT/ (stop: ./start.sh stop)"
