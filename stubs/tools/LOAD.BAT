#!/bin/sh
# Stand-in for the host power load applications the compliance tests start (CPU, memory, HPIO load, each at some level): marks the load as running for the simulated platform, then ends it.
# Usage (as the test starts it; the test upper-cases the whole line): LOAD.BAT CPU|MEM|HPIO [PERCENT] [SECONDS]
# While it runs, ${TMPDIR:-/tmp}/belberia-sim/load-<cpu|mem|hpio> holds "PERCENT PID": the load raises that part of the platform's power by PERCENT.
kind=$(echo "${1:-CPU}" | tr 'A-Z' 'a-z')
pct=${2:-100}
secs=${3:-60}
dir=${TMPDIR:-/tmp}/belberia-sim
mark=$dir/load-$kind
mkdir -p "$dir"
echo "$pct $$" > "$mark"
end() { [ "$(cut -d' ' -f2 "$mark" 2>/dev/null)" = "$$" ] && rm -f "$mark"; exit 0; }
trap end INT TERM
sleep "$secs"
end
