#!/usr/bin/python3
"""Stand-in for the vendor's upload server (upload.example): an SSH server on port 22 with only the
SFTP subsystem (Debian's python3-paramiko). It accepts the user and password of the setting "ftpvars"
in stubs/vendor/settings.json (the ones ClsSFtp sends; STATE_DIR/override.json may change them, as it
does the vendor server's) and keeps what is uploaded under STATE_DIR/sftp,
so that /fernabschlag/24/W... lands in STATE_DIR/sftp/fernabschlag/24/W...
The host key is made at the first start and kept in STATE_DIR/sftp_host.key.
Usage: sftp_server.py STATE_DIR"""
import logging, os, socket, sys, threading
import paramiko
from paramiko import SFTPAttributes, SFTPHandle, SFTPServer, SFTPServerInterface, SFTP_OK
from standin_settings import settings

STATE = os.path.abspath(sys.argv[1])
ROOT = os.path.join(STATE, 'sftp')


def account():
    return settings(STATE)['values']['ftpvars'].split(';')[:2]


class Server(paramiko.ServerInterface):
    def check_auth_password(self, username, password):
        return paramiko.AUTH_SUCCESSFUL if [username, password] == account() else paramiko.AUTH_FAILED

    def get_allowed_auths(self, username):
        return 'password'

    def check_channel_request(self, kind, chanid):
        return paramiko.OPEN_SUCCEEDED if kind == 'session' else paramiko.OPEN_FAILED_ADMINISTRATIVELY_PROHIBITED


class Handle(SFTPHandle):
    def stat(self):
        return SFTPAttributes.from_stat(os.fstat(self.readfile.fileno()))


class Files(SFTPServerInterface):
    """The folder STATE_DIR/sftp as the server's file system, '/' being its top."""

    def local(self, path):
        return os.path.join(ROOT, self.canonicalize(path).lstrip('/'))

    def stat(self, path):
        try:
            return SFTPAttributes.from_stat(os.stat(self.local(path)))
        except OSError as e:
            return SFTPServer.convert_errno(e.errno)

    lstat = stat

    def list_folder(self, path):
        try:
            local = self.local(path)
            return [SFTPAttributes.from_stat(os.stat(os.path.join(local, n)), n) for n in os.listdir(local)]
        except OSError as e:
            return SFTPServer.convert_errno(e.errno)

    def mkdir(self, path, attr):
        try:
            os.mkdir(self.local(path))
            return SFTP_OK
        except OSError as e:
            return SFTPServer.convert_errno(e.errno)

    def open(self, path, flags, attr):
        try:
            fd = os.open(self.local(path), flags | getattr(os, 'O_BINARY', 0), 0o644)
            mode = 'r+b' if flags & os.O_RDWR else ('wb' if flags & os.O_WRONLY else 'rb')
            f = os.fdopen(fd, mode)
        except OSError as e:
            return SFTPServer.convert_errno(e.errno)
        handle = Handle(flags)
        handle.filename = path
        handle.readfile = f
        handle.writefile = f
        return handle


def serve(conn, key):
    transport = paramiko.Transport(conn)
    transport.add_server_key(key)
    transport.set_subsystem_handler('sftp', SFTPServer, Files)
    try:
        transport.start_server(server=Server())
    except (paramiko.SSHException, EOFError):
        # a client that only looked whether the port answers
        transport.close()


def main():
    logging.getLogger('paramiko').setLevel(logging.CRITICAL)
    os.makedirs(ROOT, exist_ok=True)
    key_file = os.path.join(STATE, 'sftp_host.key')
    if not os.path.exists(key_file):
        paramiko.RSAKey.generate(2048).write_private_key_file(key_file)
    key = paramiko.RSAKey(filename=key_file)
    sock = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind(('0.0.0.0', 22))
    sock.listen(5)
    while True:
        conn, _ = sock.accept()
        threading.Thread(target=serve, args=(conn, key), daemon=True).start()


if __name__ == '__main__':
    main()
