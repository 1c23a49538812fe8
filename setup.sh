#!/bin/bash
# Prepares this machine and builds everything: Debian packages, the de_DE.ISO-8859-1 locale,
# /etc/hosts entries for the names the programs use, the two programs, the tests and the
# stand-ins of stubs/ (into build/). Run as root; the start and test commands call it.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)

PACKAGES="mono-devel xvfb xauth locales libgtk2.0-0 ca-certificates"
missing=""
for p in $PACKAGES; do
	dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

locale -a 2>/dev/null | grep -qi '^de_DE.iso88591$' || localedef -i de_DE -f ISO-8859-1 de_DE.ISO-8859-1

# the names the code uses point at this machine
for name in vendor.example www.fernabschlag.example update.vendor.example help.vendor.example \
	solroza.example upload.example; do
	grep -qE "^127\.0\.0\.1[[:space:]]+$name\$" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts
done

dotnet build DorvaVo.slnx -c Release -nologo -v q

mkdir -p build/stubs
mcs -nologo -out:build/stubs/setup.exe stubs/program_standin.cs
