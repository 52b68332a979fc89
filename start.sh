#!/usr/bin/env bash
# Builds DL4m and starts it under Mono with the stand-ins this machine needs (see README.md):
# the DataLogger stand-in on a pseudo-terminal, linked as COM1 in the folder the program runs in,
# and the update server stand-in, reached through http_proxy; stubs/fonts.conf gives it Tahoma.
# Arguments go to the program (a report).
#   DL4M_COM1=/dev/ttyUSB0      use a real DataLogger instead of the stand-in
#   DL4M_PROFILE=t:psi,...      the stand-in's pressure profile
#   DL4M_UPDATE_VERSION=115     the version the update server offers (114: the same; x1: a broken page)
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
dotnet build "$top/src" -nologo -v q
out=$top/src/bin/Debug/net48
run=$top/run
mkdir -p "$run/updates"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

if [ -n "${DL4M_COM1:-}" ]; then
    ln -sfn "$DL4M_COM1" "$run/COM1"
else
    python3 "$top/stubs/datalogger.py" --link "$run/COM1" "${DL4M_PROFILE:-0:8,20:8,25:300,60:300,65:150,120:150,125:0}" &
    pids+=($!)
fi
python3 "$top/stubs/updateserver.py" --folder "$run/updates" --port 0 --version "${DL4M_UPDATE_VERSION:-115}" > "$run/updateserver.log" &
pids+=($!)
for _ in $(seq 50); do [ -s "$run/updateserver.log" ] && [ -e "$run/COM1" ] && break; sleep 0.1; done
port=$(head -n 1 "$run/updateserver.log" | cut -d" " -f2)

cd "$run"
FONTCONFIG_FILE=$top/stubs/fonts.conf LD_PRELOAD=$out/libptyserial.so MONO_IOMAP=all http_proxy=http://127.0.0.1:$port mono "$out/DL4m.exe" "$@"
