#!/usr/bin/python3
"""Stand-in for the vendor's web server (vendor.example, update.vendor.example, help.vendor.example,
www.fernabschlag.example, solroza.example), over HTTPS (443) and HTTP (80):

  POST /fernabschlag/settings/tfa_121.php    what=... -> the setting from stubs/vendor/settings.json,
       encrypted as clsCrypt.decryptNeu reads it; plain for lang and check; reftime is now
  POST /fernabschlag/settings/httporhttps.php answers OK
  POST /fernabschlag/settings/checkSerNo_v121.php  always NO (licence stand-in: never activated)
  GET  /fernabschlag/update/...   tfa_version.txt, info.txt, lang.ini, setup.exe, the support tool
  GET  /werbung.png               the advertising image

While the setting servererror is true every request gets 500. Settings are read on every request from
settings.json, overridden by STATE_DIR/override.json (tests and users switch behaviour there); each
request is logged in STATE_DIR/requests.log with its "what" or the serial number it asks about.
Usage: vendor_server.py BUILD_DIR STATE_DIR [HTTP_PORT HTTPS_PORT]"""
import base64, hashlib, os, shutil, ssl, struct, sys, threading, time, zlib
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import parse_qs
from cryptography.hazmat.primitives import padding
from cryptography.hazmat.primitives.ciphers import Cipher, algorithms, modes
import standin_settings

HERE = os.path.dirname(os.path.abspath(__file__))
BUILD = os.path.abspath(sys.argv[1])
STATE = os.path.abspath(sys.argv[2])
LANG_INI = os.path.join(HERE, '..', 'DorvaVo', 'lang.ini')
PROGRAMS = {'setup.exe', 'TeamViewerQS_de-idcbqbvtx7.exe'}

# the built-in key and IV of clsCrypt.decryptNeu
KEY = hashlib.sha256(b'Fernabschlag-Einstellungen').digest()
IV = hashlib.md5(b'Fernabschlag-IV').digest()


def encrypt(text):
    padder = padding.PKCS7(128).padder()
    data = padder.update(text.encode('utf-8')) + padder.finalize()
    enc = Cipher(algorithms.AES(KEY), modes.CBC(IV)).encryptor()
    return base64.b64encode(enc.update(data) + enc.finalize()).decode('ascii')


def settings():
    return standin_settings.settings(STATE)


def integrity_hash(path):
    """as frmStart.CheckMD5: MD5 of the file in upper-case hex, then MD5 of that text"""
    with open(path, 'rb') as f:
        first = hashlib.md5(f.read()).hexdigest().upper()
    return hashlib.md5(first.encode('ascii')).hexdigest().upper()


def png(width=468, height=60):
    """the advertising banner: a plain blue image"""
    row = b'\x00' + bytes((0x00, 0x49, 0x7c)) * width
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(row * height)) + chunk(b'IEND', b''))


def setting(s, what, land):
    if what == 'lang':
        return s['lang']
    if what == 'check':
        return integrity_hash(s['check_file'] or shutil.which('mono'))
    if what == 'reftime':
        return encrypt(str(int(time.time())))
    value = s['values'].get(what)
    if isinstance(value, dict):
        value = value.get(land, value.get('DE'))
    return None if value is None else encrypt(value)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, *args):
        pass

    def record(self, what=''):
        with open(os.path.join(STATE, 'requests.log'), 'a') as f:
            f.write('%s %s %s\n' % (self.command, self.path, what))

    def answer(self, code, body=b'', ctype='text/html'):
        if isinstance(body, str):
            body = body.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        s = settings()
        length = int(self.headers.get('Content-Length', 0))
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode('ascii')).items()}
        self.record(form.get('what', form.get('sn', '')))
        if s['servererror']:
            return self.answer(500, 'Internal Server Error')
        path = self.path.split('?')[0]
        if path.endswith('/httporhttps.php'):
            return self.answer(200, 'OK')
        if path.endswith('/checkSerNo_v121.php'):
            return self.answer(200, 'NO')
        if path.endswith('/tfa_121.php'):
            value = setting(s, form.get('what', ''), form.get('land', 'DE'))
            if value is not None:
                return self.answer(200, value)
        self.answer(404, 'not found')

    def do_GET(self):
        s = settings()
        self.record()
        if s['servererror']:
            return self.answer(500, 'Internal Server Error')
        path = self.path.split('?')[0]
        name = path[len('/fernabschlag/update/'):] if path.startswith('/fernabschlag/update/') else None
        if path == '/werbung.png':
            return self.answer(200, png(), 'image/png')
        if name == 'tfa_version.txt':
            return self.answer(200, 'version=%s\r\ndate=%s\r\n' % (s['update_version'], s['update_date']), 'text/plain')
        if name == 'info.txt':
            return self.answer(200, s['update_info'], 'text/plain')
        if name == 'lang.ini':
            with open(LANG_INI, encoding='utf-8-sig') as f:
                text = f.read().replace('version=1.0.0', 'version=' + s['lang'], 1)
            return self.answer(200, '\ufeff' + text, 'text/plain')
        if name in PROGRAMS:
            with open(os.path.join(BUILD, 'stubs', 'setup.exe'), 'rb') as f:
                return self.answer(200, f.read(), 'application/octet-stream')
        self.answer(404, 'not found')


def serve(server):
    threading.Thread(target=server.serve_forever, daemon=True).start()


if __name__ == '__main__':
    http_port, https_port = (int(sys.argv[3]), int(sys.argv[4])) if len(sys.argv) > 4 else (80, 443)
    os.makedirs(STATE, exist_ok=True)
    serve(ThreadingHTTPServer(('0.0.0.0', http_port), Handler))
    tls = ThreadingHTTPServer(('0.0.0.0', https_port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(BUILD, 'certs', 'server.crt'), os.path.join(BUILD, 'certs', 'server.key'))
    tls.socket = context.wrap_socket(tls.socket, server_side=True)
    serve(tls)
    threading.Event().wait()
