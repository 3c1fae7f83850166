#!/usr/bin/env bash
# Starts everything a user needs: the two pseudo-terminal pairs (socat) that stand for the boards'
# serial cables, the printer stand-in (cupsd with a cups-pdf queue named PDF, printing to
# ~/PDF), EDAT connected to the control board and power manager ports (under Xvfb where there is
# no display), and the device simulator in the foreground, reading this terminal. Arguments go to
# the simulator: --board E2|E3|EQ (default E2), --bootloader I|II (default II).
set -euo pipefail
cd "$(dirname "$0")"
./build.sh

ports=/tmp/edat-ports
mkdir -p "$ports"
rm -f "$ports"/*
trap 'trap "" TERM; kill 0' EXIT
for board in cb pm; do
    socat pty,rawer,link="$ports/$board" pty,rawer,link="$ports/$board-device" &
done
while [ ! -e "$ports/cb-device" ] || [ ! -e "$ports/pm-device" ]; do sleep 0.1; done

pgrep -x cupsd >/dev/null || cupsd
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpoptions -d PDF >/dev/null

display=()
[ -n "${DISPLAY:-}" ] || display=(xvfb-run -a -s "-screen 0 1280x1024x24")
LD_PRELOAD="$PWD/bin/libptyshim.so" MONO_IOMAP=all "${display[@]}" mono bin/EDAT.exe "$ports/cb" "$ports/pm" &
mono bin/EclipseSimulator.exe "$ports/cb-device" "$ports/pm-device" "$@"
