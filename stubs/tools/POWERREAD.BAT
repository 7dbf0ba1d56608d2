#!/bin/sh
# Stand-in for the external power analyzer reader: prints the platform's power in watts (one integer), as the compliance tests read it.
# The platform is the simulated one: CPU, DIMM and other watts from its firmware.xml ($BELBERIA_FIRMWARE_XML, else the
# program's copy ../../src/bin/Debug/net48/firmware.xml from this directory, else ../Common/Simulation/firmware.xml),
# each part raised by the load LOAD.BAT marks as running (CPU -> CPU watts, MEM -> DIMM watts, HPIO -> other watts).
here=$(dirname "$0")
xml=${BELBERIA_FIRMWARE_XML:-$here/../../src/bin/Debug/net48/firmware.xml}
[ -f "$xml" ] || xml=$here/../Common/Simulation/firmware.xml
attr() { sed -n "s/.*<$1 [^>]*$2=\"\([0-9]*\)\".*/\1/p" "$xml" | head -n 1; }
# A mark whose load process is gone no longer counts (the simulated firmware reads the marks the same way).
load() { f=${TMPDIR:-/tmp}/belberia-sim/load-$1; pct=0; [ -f "$f" ] && read p pid < "$f" && kill -0 "$pid" 2>/dev/null && pct=$p; [ "$pct" -gt 100 ] && pct=100; echo "$pct"; }
cpus=$(attr Cpus Count); dimms=$(attr Cpus DimmsPerCpu)
cpuw=$(attr Power CpuWatts); dimmw=$(attr Power DimmWatts); otherw=$(attr Power OtherWatts)
echo $(( cpus * cpuw * (100 + $(load cpu)) / 100 + cpus * dimms * dimmw * (100 + $(load mem)) / 100 + otherw * (100 + $(load hpio)) / 100 ))
