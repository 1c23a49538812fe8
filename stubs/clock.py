#!/usr/bin/python3
"""Stand-in for the vendor's pigeon-race clock (a DE clock, "Bediengeraet") on a serial port.

It opens a pseudo-terminal and links it as the first free /dev/ttyUSB<n>, which Mono's SerialPort
lists (the port name is written to STATE_DIR/clock.port). Mono opens the pty with the modem-line
stand-in stubs/ptyserial.c preloaded. The clock speaks the protocol as DorvaVo reads it:
  - when the program opens the port, the clock is "connected" and sends 0x8D (MainForm.DoWithData);
  - the init frame 8D 41 30 30 30 84 (MainForm.SendTfaInit) is answered with one 15-byte chunk:
    0xA5, a space, the 3-digit clock number and the 10-character serial number (MainForm.CheckBgKey
    sends the characters from the sixth on to the vendor's serial-number check).
Its fancier and serial number come from stubs/clock/clock.json. The key "clock" of STATE_DIR/override.json
overrides them while it runs: {"clock": {"connected": false}} (the cable is out: no 0x8D) or
{"clock": {"answer_init": false}} (the init frame is not answered).
Everything received and sent, and the port being opened and closed, is logged in STATE_DIR/clock.log.
Usage: clock.py STATE_DIR"""
import json, os, select, signal, sys, time, tty

HERE = os.path.dirname(os.path.abspath(__file__))
STATE = os.path.abspath(sys.argv[1])
INIT = bytes([0x8D, 0x41, 0x30, 0x30, 0x30, 0x84])


def settings():
    with open(os.path.join(HERE, 'clock', 'clock.json'), encoding='utf-8') as f:
        data = json.load(f)
    override = os.path.join(STATE, 'override.json')
    if os.path.exists(override):
        with open(override, encoding='utf-8') as f:
            data.update(json.load(f).get('clock', {}))
    return data


def log(text):
    with open(os.path.join(STATE, 'clock.log'), 'a') as f:
        f.write(text + '\n')


def link(slave):
    n = 0
    while os.path.lexists('/dev/ttyUSB%d' % n):
        n += 1
    port = '/dev/ttyUSB%d' % n
    os.symlink(slave, port)
    with open(os.path.join(STATE, 'clock.port'), 'w') as f:
        f.write(port)
    return port


class Clock:
    def __init__(self, master):
        self.master = master
        self.received = b''

    def send(self, data):
        os.write(self.master, data)
        log('sent ' + data.hex(' '))

    def connected(self):
        if settings().get('connected', True):
            self.send(bytes([0x8D]))

    def receive(self, data):
        log('recv ' + data.hex(' '))
        self.received += data
        while INIT in self.received:
            self.received = self.received.split(INIT, 1)[1]
            s = settings()
            if s.get('answer_init', True):
                self.send(bytes([0xA5]) + (' ' + s['clock_number'] + s['serial']).encode('latin-1'))


def main():
    # stopped with TERM: the port link is removed on the way out
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    os.makedirs(STATE, exist_ok=True)
    master, slave = os.openpty()
    name = os.ttyname(slave)
    tty.setraw(slave)
    os.close(slave)
    port = link(name)
    clock = Clock(master)
    poller = select.poll()
    poller.register(master, select.POLLIN)
    is_open = False
    try:
        while True:
            events = dict(poller.poll(200)).get(master, 0)
            # the master sees HUP while no program has the port open
            now_open = not events & select.POLLHUP
            if now_open != is_open:
                is_open = now_open
                log('open' if is_open else 'closed')
                if is_open:
                    # the program clears the port's buffers right after opening it
                    time.sleep(1.5)
                    clock.connected()
            if is_open and events & select.POLLIN:
                try:
                    clock.receive(os.read(master, 1024))
                except OSError:
                    pass
            elif not is_open:
                time.sleep(0.2)
    finally:
        os.unlink(port)


if __name__ == '__main__':
    main()
