#!/usr/bin/python3
"""Stand-in for the vendor's web server (vendor.example, update.vendor.example, solroza.example):
serves the update folder /fernabschlag/update/ from stubs/vendor/update and from the folder of
built stand-in programs (setup.exe). Usage: vendor_server.py BUILD_DIR [HTTP_PORT]"""
import os, sys, threading
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

HERE = os.path.dirname(os.path.abspath(__file__))
BUILD = os.path.abspath(sys.argv[1])
UPDATE_DIRS = [os.path.join(HERE, 'vendor', 'update'), BUILD]


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def answer(self, code, body=b'', ctype='application/octet-stream'):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        prefix = '/fernabschlag/update/'
        name = self.path.split('?')[0]
        if name.startswith(prefix) and '/' not in name[len(prefix):]:
            for folder in UPDATE_DIRS:
                path = os.path.join(folder, name[len(prefix):])
                if os.path.isfile(path):
                    with open(path, 'rb') as f:
                        return self.answer(200, f.read())
        self.answer(404, b'not found', 'text/plain')


def serve(server):
    threading.Thread(target=server.serve_forever, daemon=True).start()


if __name__ == '__main__':
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 80
    serve(ThreadingHTTPServer(('0.0.0.0', port), Handler))
    threading.Event().wait()
