#!/bin/bash
# Prepares this machine and builds everything: Debian packages, the de_DE.ISO-8859-1 locale,
# /etc/hosts entries for the names the programs use, the two programs, the tests and the
# stand-ins of stubs/ (into build/). Run as root; the start and test commands call it.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)

PACKAGES="mono-devel xvfb xauth locales libgtk2.0-0 fonts-urw-base35 ca-certificates openssl chrony
	python3 python3-cryptography python3-aiosmtpd python3-paramiko gcc libc6-dev"
missing=""
for p in $PACKAGES; do
	dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

locale -a 2>/dev/null | grep -qi '^de_DE.iso88591$' || localedef -i de_DE -f ISO-8859-1 de_DE.ISO-8859-1

# the clock roll is shown in "Courier New", as on Windows: URW's metric-compatible Courier under that name
FONTCONF=/etc/fonts/conf.d/99-courier-new.conf
if [ ! -f $FONTCONF ]; then
	cat > $FONTCONF <<'XML'
<?xml version="1.0"?>
<!DOCTYPE fontconfig SYSTEM "fonts.dtd">
<fontconfig>
  <match target="scan">
    <test name="family"><string>Nimbus Mono PS</string></test>
    <edit name="family" mode="assign" binding="same"><string>Courier New</string></edit>
  </match>
</fontconfig>
XML
	fc-cache -f >/dev/null
fi

# the names the code and the stand-ins' settings use point at this machine
NAMES="vendor.example www.fernabschlag.example update.vendor.example help.vendor.example solroza.example
	upload.example mail.vendor.example ntp.vendor.example"
for name in $NAMES; do
	grep -qE "^127\.0\.0\.1[[:space:]]+$name\$" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts
done

# HTTPS for the vendor-server stand-in: a local CA in the trust store (Mono's too) and its certificate
CERTS=build/certs
if [ ! -f $CERTS/server.crt ]; then
	mkdir -p $CERTS
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=DorvaVo stand-in CA" \
		-keyout $CERTS/ca.key -out $CERTS/ca.crt 2>/dev/null
	openssl req -newkey rsa:2048 -nodes -subj "/CN=vendor.example" -keyout $CERTS/server.key -out $CERTS/server.csr 2>/dev/null
	echo "subjectAltName=$(for n in $NAMES; do printf 'DNS:%s,' $n; done | sed 's/,$//')" > $CERTS/san.ext
	openssl x509 -req -days 825 -in $CERTS/server.csr -CA $CERTS/ca.crt -CAkey $CERTS/ca.key -CAcreateserial \
		-extfile $CERTS/san.ext -out $CERTS/server.crt 2>/dev/null
fi
TRUSTED=/usr/local/share/ca-certificates/dorvavo-stand-in-ca.crt
if ! cmp -s $CERTS/ca.crt $TRUSTED; then
	cp $CERTS/ca.crt $TRUSTED
	update-ca-certificates >/dev/null
	cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

dotnet build DorvaVo.slnx -c Release -nologo -v q

mkdir -p build/stubs
mcs -nologo -out:build/stubs/setup.exe stubs/program_standin.cs
# the modem-line stand-in that lets Mono's SerialPort open the clock stand-in's pty
gcc -shared -fPIC -O2 -o build/ptyserial.so stubs/ptyserial.c -ldl
