#!/usr/bin/python3
"""Stand-in for the vendor's mail server (the host, port, user and password of the setting "mail" in
stubs/vendor/settings.json): an SMTP server on this machine, with STARTTLS (the certificate of the local
CA in BUILD_DIR/certs) and AUTH LOGIN/PLAIN, with or without TLS, for that user and password only.
Each message is kept as a file STATE_DIR/mail/<n>.eml, headed by the envelope's sender and recipients
(X-Envelope-From, X-Envelope-To), so that Bcc recipients can be seen too.
Usage: smtp_server.py BUILD_DIR STATE_DIR"""
import logging, os, ssl, sys, threading, warnings
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword
from standin_settings import settings

BUILD = os.path.abspath(sys.argv[1])
STATE = os.path.abspath(sys.argv[2])
MAILDIR = os.path.join(STATE, 'mail')


def mail_setting():
    return settings(STATE)['values']['mail'].split(';')


def authenticate(server, session, envelope, mechanism, auth_data):
    setting = mail_setting()
    ok = (isinstance(auth_data, LoginPassword) and auth_data.login.decode() == setting[1]
          and auth_data.password.decode() == setting[2])
    return AuthResult(success=ok, handled=False)


class Keep:
    lock = threading.Lock()

    async def handle_DATA(self, server, session, envelope):
        with self.lock:
            os.makedirs(MAILDIR, exist_ok=True)
            n = len(os.listdir(MAILDIR)) + 1
            head = 'X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n' % (envelope.mail_from, ', '.join(envelope.rcpt_tos))
            with open(os.path.join(MAILDIR, '%03d.eml' % n), 'wb') as f:
                f.write(head.encode('ascii') + envelope.original_content)
        return '250 Message accepted for delivery'


if __name__ == '__main__':
    # AUTH without TLS and TLS 1.0 are what the client needs here: no warnings about them
    warnings.simplefilter('ignore')
    logging.getLogger('mail.log').setLevel(logging.ERROR)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    # Mono's SmtpClient asks for TLS 1.0 (SslProtocols.Default), which OpenSSL 3 turns away by default
    context.minimum_version = ssl.TLSVersion.TLSv1
    context.set_ciphers('DEFAULT:@SECLEVEL=0')
    context.load_cert_chain(os.path.join(BUILD, 'certs', 'server.crt'), os.path.join(BUILD, 'certs', 'server.key'))
    controller = Controller(Keep(), hostname='127.0.0.1', port=int(mail_setting()[3]), tls_context=context,
                            require_starttls=False, authenticator=authenticate, auth_required=True,
                            auth_require_tls=False)
    controller.start()
    threading.Event().wait()
