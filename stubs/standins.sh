#!/bin/bash
# Starts the stand-ins of stubs/ and keeps them running until it is stopped: the vendor web server
# (HTTPS 443, HTTP 80), the mail server (SMTP 25), the upload server (SFTP 22), the time server
# (NTP 123) and the clock on a serial port (/dev/ttyUSB<n>, named in STATE_DIR/clock.port).
# Usage: stubs/standins.sh [STATE_DIR]
# STATE_DIR holds the stand-ins' override.json, the vendor server's request log, the mails received,
# the uploads (sftp/), the clock's log and standins.pid (this script's and its stand-ins' process ids).
cd "$(dirname "$0")/.."
STATE=${1:-build/vendor-state}
trap 'kill $(jobs -p) 2>/dev/null; rm -f "$STATE/standins.pid"; exit 0' TERM INT EXIT
/usr/bin/python3 stubs/vendor_server.py build "$STATE" &
/usr/bin/python3 stubs/smtp_server.py build "$STATE" &
/usr/bin/python3 stubs/sftp_server.py "$STATE" &
/usr/bin/python3 stubs/clock.py "$STATE" &
chronyd -x -d -f stubs/chrony.conf 2>/dev/null &
mkdir -p "$STATE" && echo $$ $(jobs -p) > "$STATE/standins.pid"
wait
