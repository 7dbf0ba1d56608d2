#!/bin/sh
# Stand-in for the host power load applications the compliance tests start (CPU, memory, HPIO load, each at some level): marks the load as running for the simulated platform, then ends it.
# Usage (as the test starts it; the test upper-cases the whole line): LOAD.BAT CPU|MEM|HPIO [PERCENT] [SECONDS]
# While it runs, ${TMPDIR:-/tmp}/belberia-sim/load-<cpu|mem|hpio> holds "PERCENT PID": the load raises that part of the platform's power by PERCENT
# (0-100, 100 = full load: the part then draws twice its firmware.xml watts, the most the firmware reports it can draw).
kind=$(echo "${1:-CPU}" | tr 'A-Z' 'a-z')
pct=${2:-100}
secs=${3:-60}
dir=${TMPDIR:-/tmp}/belberia-sim
mark=$dir/load-$kind
mkdir -p "$dir"
echo "$pct $$" > "$mark"
# Told to end (INT/TERM), it ends at once: the wait is interrupted, the sleep stopped and the mark removed.
end() { kill "$sleeper" 2>/dev/null; [ "$(cut -d' ' -f2 "$mark" 2>/dev/null)" = "$$" ] && rm -f "$mark"; exit 0; }
trap end INT TERM
sleep "$secs" &
sleeper=$!
wait "$sleeper"
end
