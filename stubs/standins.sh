#!/bin/bash
# Starts the stand-ins of stubs/ and keeps them running until it is stopped: the vendor web server
# (HTTPS 443, HTTP 80), the mail server (SMTP 25) and the time server (NTP 123).
# Usage: stubs/standins.sh [STATE_DIR]
# STATE_DIR holds the servers' override.json, the vendor server's request log and the mails received.
cd "$(dirname "$0")/.."
STATE=${1:-build/vendor-state}
trap 'kill $(jobs -p) 2>/dev/null; exit 0' TERM INT EXIT
/usr/bin/python3 stubs/vendor_server.py build "$STATE" &
/usr/bin/python3 stubs/smtp_server.py build "$STATE" &
chronyd -x -d -f stubs/chrony.conf 2>/dev/null &
wait
