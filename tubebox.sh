#!/usr/bin/env bash
# Builds, tests and starts TubeBox! under Mono.
#   bash tubebox.sh test [args]    build everything and run every test (args go to dotnet test)
#   bash tubebox.sh start [f.tbc]  start the program (with the web stand-in as its http proxy)
set -euo pipefail
START_DIR=$(pwd)
cd "$(dirname "$0")"
ROOT=$(pwd)
export TUBEBOX_WEB_PORT=${TUBEBOX_WEB_PORT:-8642}
export MONO_IOMAP=all
PIDS=()
trap 'for p in "${PIDS[@]:-}"; do [ -n "$p" ] && kill "$p" 2>/dev/null; done' EXIT

install_deps() {
  local need=()
  command -v mono >/dev/null || need+=(mono-complete)
  command -v Xvfb >/dev/null || need+=(xvfb)
  command -v ffmpeg >/dev/null || need+=(ffmpeg)
  command -v cc >/dev/null || need+=(gcc)
  command -v python3 >/dev/null || need+=(python3)
  command -v pkg-config >/dev/null || need+=(pkg-config)
  [ -f /usr/include/fontconfig/fontconfig.h ] || need+=(libfontconfig-dev)
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
  fi
}

start_web() { # $1: where its request log goes (without it, the log shares our stderr)
  if [ -n "${1:-}" ]; then python3 -u stubs/web/server.py 2>"$1" & else python3 -u stubs/web/server.py & fi
  PIDS+=($!)
  for _ in $(seq 100); do
    kill -0 "${PIDS[-1]}" 2>/dev/null || break
    (exec 3<>/dev/tcp/127.0.0.1/"$TUBEBOX_WEB_PORT") 2>/dev/null && return 0
    sleep 0.2
  done
  echo "web stand-in did not start" >&2; return 1
}

start_display() {
  if [ -z "${DISPLAY:-}" ]; then
    Xvfb :77 -screen 0 1600x1200x24 -nolisten tcp >/dev/null 2>&1 & PIDS+=($!)
    export DISPLAY=:77
    sleep 1
  fi
}

install_deps
case "${1:-}" in
  test)
    dotnet build tests/TubeBox.Tests -c Release -nologo -v q
    start_web tests/TubeBox.Tests/bin/web.log
    start_display
    export XDG_CONFIG_HOME="$ROOT/tests/TubeBox.Tests/bin/home" XDG_DATA_HOME="$ROOT/tests/TubeBox.Tests/bin/home"
    http_proxy=http://127.0.0.1:$TUBEBOX_WEB_PORT dotnet test tests/TubeBox.Tests -c Release --no-build -nologo "${@:2}"
    ;;
  start)
    dotnet build src -c Release -nologo -v q
    start_web
    start_display
    shift
    files=()
    for f in "$@"; do [[ $f == /* ]] || f="$START_DIR/$f"; files+=("$f"); done
    http_proxy=http://127.0.0.1:$TUBEBOX_WEB_PORT mono src/bin/Release/net48/TubeBox.exe "${files[@]}"
    ;;
  *)
    sed -n '2,4p' "$0"; exit 2 ;;
esac
