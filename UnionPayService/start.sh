#!/usr/bin/env bash
# Starts (default) or stops the UnionPay batch service with its stand-ins:
#   stubs/SqlServer        on 127.0.0.1,14338, seed rules from UnionPayService/seed-rules.json (one new batch row)
#   stubs/UnionPayGateway  on http://127.0.0.1:18091/ (SERVER_URL), checks signatures with tests/data/unionpay-test.cer
#   UnionPayService.exe    under mono-service, run from UnionPayService/src/bin/Debug (its App.config's paths are from there)
# Everything it writes goes to run/unionpay/: sql.log, gateway.log, XML/ (XMLAdd: messages, and the service log in XML/Log/).
# Usage: UnionPayService/start.sh [start|stop]
set -euo pipefail
cd "$(dirname "$0")/.."
root=$PWD
run=$root/run/unionpay
out=$root/UnionPayService/src/bin/Debug
tag=${BUILDTAG:-}
export MONO_IOMAP=all

stop() {
  for p in service gateway sql; do
    [ -f "$run/$p.pid" ] || continue
    pid=$(cat "$run/$p.pid")
    kill "$pid" 2>/dev/null || true
    # the service's worker threads sleep between polls, so it is ended after its OnStop has run
    for _ in 1 2 3 4 5 6 7 8 9 10; do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
    kill -9 "$pid" 2>/dev/null || true
    rm -f "$run/$p.pid"
  done
}

wait_port() {
  for _ in $(seq 1 100); do (echo >"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.2; done
  echo "nothing listens on 127.0.0.1:$1" >&2; return 1
}

case "${1:-start}" in
  stop) stop ;;
  start)
    stop
    mkdir -p "$run/XML" "$out"
    for p in stubs/SqlServer/SqlServer.csproj stubs/UnionPayGateway/UnionPayGateway.csproj UnionPayService/UnionPayService.csproj; do
      dotnet build "$p" -nologo -v q -clp:NoSummary
    done
    cp -r "UnionPayService/bin/${tag:+$tag/}Debug/net48/." "$out/"
    sed "s/@DATE@/$(date +%Y%m%d)/g" UnionPayService/seed-rules.json > "$run/rules.json"

    nohup mono "stubs/SqlServer/bin/${tag:+$tag/}SqlServerStub.exe" --port 14338 --log "$run/sql.log" --rules "$run/rules.json" >"$run/sql.out" 2>&1 &
    echo $! > "$run/sql.pid"
    nohup mono "stubs/UnionPayGateway/bin/${tag:+$tag/}UnionPayGateway.exe" --port 18091 --log "$run/gateway.log" --cert "$root/tests/data/unionpay-test.cer" >"$run/gateway.out" 2>&1 &
    echo $! > "$run/gateway.pid"
    wait_port 14338
    wait_port 18091

    mono-service "-d:$out" "-l:$run/service.pid" -m:UnionPayService "$out/UnionPayService.exe"
    for _ in $(seq 1 50); do [ -s "$run/service.pid" ] && break; sleep 0.2; done
    echo "UnionPayService started (pid $(cat "$run/service.pid")); logs in $run"
    ;;
  *) echo "usage: $0 [start|stop]" >&2; exit 2 ;;
esac
