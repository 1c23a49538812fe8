#!/bin/bash
# Starts one of the programs as a user runs it, with its stand-ins from stubs/:
#   ./start.sh melvatix [the 7 arguments DorvaVo passes]
#   ./start.sh dorvavo
# German locale and Berlin time; HOME is a fresh folder unless HOME_DIR names one;
# under xvfb-run when there is no display.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PROGRAM=$1
shift || true
./setup.sh >/dev/null

export LANG=de_DE.ISO-8859-1 TZ=Europe/Berlin MONO_VISUAL_STYLES=gtkplus
# the browser and file manager stand-ins
export PATH="$ROOT/stubs/bin:$PATH"
export HOME=${HOME_DIR:-$(mktemp -d)}
export STANDIN_RECORD=${STANDIN_RECORD:-$HOME/standin-runs.log}
echo "HOME=$HOME; the stand-in programs, browser and file manager record their runs in $STANDIN_RECORD;"
echo "mails arrive in build/vendor-state/mail"

case "$PROGRAM" in
	melvatix) EXE=MelvaTix/bin/Release/net48/MelvaTix.exe ;;
	dorvavo) EXE=DorvaVo/bin/Release/net48/DorvaVo.exe ;;
	*) echo "usage: $0 melvatix|dorvavo [arguments]"; exit 2 ;;
esac
stubs/standins.sh build/vendor-state & STANDINS=$!
trap 'kill $STANDINS 2>/dev/null || true' EXIT
sleep 1
# the modem-line stand-in lets Mono's SerialPort open the clock stand-in's pty
export LD_PRELOAD=$ROOT/build/ptyserial.so
if [ -n "$DISPLAY" ]; then
	mono "$EXE" "$@"
else
	xvfb-run -a -s "-screen 0 1280x1024x24" mono "$EXE" "$@"
fi
