#!/bin/bash
# Builds everything and runs all tests (xunit under mono in xvfb-run, German locale, fresh HOME).
set -e
cd "$(dirname "$0")"
./setup.sh
# the tests start the stand-ins themselves: stop any left running, by the process ids each run of
# stubs/standins.sh records in its STATE_DIR (they hold ports 22, 25, 80, 443, 123 and a /dev/ttyUSB link)
for PIDS in build/vendor-state/standins.pid "${TMPDIR:-/tmp}"/vendor-*/standins.pid; do
	if [ -f "$PIDS" ]; then kill $(cat "$PIDS") 2>/dev/null || true; rm -f "$PIDS"; fi
done
RUNNER=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe 2>/dev/null | head -1)
export LANG=de_DE.ISO-8859-1 TZ=Europe/Berlin MONO_VISUAL_STYLES=gtkplus
# the browser and file manager stand-ins
export PATH="$PWD/stubs/bin:$PATH"
export HOME=$(mktemp -d)
# the modem-line stand-in lets Mono's SerialPort open the clock stand-in's pty
LD_PRELOAD=$PWD/build/ptyserial.so xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests/bin/Release/net48/Tests.dll -noshadow "$@"
