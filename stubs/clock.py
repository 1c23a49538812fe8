#!/usr/bin/python3
"""Stand-in for the vendor's pigeon-race clock (a DE clock, "Bediengeraet") on a serial port.

It opens a pseudo-terminal and links it as the first free /dev/ttyUSB<n>, which Mono's SerialPort
lists (the port name is written to STATE_DIR/clock.port). Mono opens the pty with the modem-line
stand-in stubs/ptyserial.c preloaded. The clock speaks the protocol as DorvaVo reads it:
  - when the program opens the port, the clock is "connected" and sends 0x8D (MainForm.DoWithData);
  - the init frame 8D 41 30 30 30 84 (MainForm.SendTfaInit) is answered with one 15-byte chunk:
    0xA5, a space, the 3-digit clock number and the 10-character serial number (MainForm.CheckBgKey
    sends the characters from the sixth on to the vendor's serial-number check).
  - knock-off: it sends 0x8C; the knock-off frame 8C 4B 30 30 84 (MainForm.DoAbschlag) is answered with
    0x86 alone; the two time frames 85 ss mi hh dd mo yy 0D cs 84 that follow (MainForm.GetZeitArr) are
    checked (cs = the sum of the six time bytes) and logged as "time ok ..." or "time BAD ...";
  - clock roll: it sends 0x40 alone, then the roll text (MainForm.DoPrint, HoleAbschlagZeit,
    HoleSignaturDaten): title "Uhrenstreifen", date, time, fancier, serial number, the counts, the
    basketing line, the knock-off line (clock time / GPS time), one 78-character row per pigeon with
    ring, chip, arrival, status and signature, CR LF, form feed and 0x90.
  - read-out: the commands F4 F5 FF FA F9 F7 FD F3 (MainForm.LeseBgDaten) are answered with the
    command byte, the clock record, version, serial number, fancier, fancier number, time, the flight
    records (69 characters, separated by 0x09) or the assignment table (chip and ring), and 0x04.
Knock-off and roll are what the clock does when its keys are pressed: here a line "knockoff" or
"roll" written into STATE_DIR/clock.do ("rolltext" only writes the roll into STATE_DIR/clock-roll.txt).
Its fancier, pigeons and serial number come from stubs/clock/clock.json. The key "clock" of
STATE_DIR/override.json overrides them while it runs: {"clock": {"connected": false}} (the cable is
out: no 0x8D), {"clock": {"answer_init": false}} (the init frame is not answered), "test_flight": true
(a clock record without basketing time), "basketing_unknown": true (a basketing time of zeros) or
"damaged": [chips] (the flight records of those pigeons come one character short).
Everything received and sent, and the port being opened and closed, is logged in STATE_DIR/clock.log.
Usage: clock.py STATE_DIR"""
import datetime, json, os, select, signal, sys, time, tty
from standin_settings import override

HERE = os.path.dirname(os.path.abspath(__file__))
STATE = os.path.abspath(sys.argv[1])
INIT = bytes([0x8D, 0x41, 0x30, 0x30, 0x30, 0x84])
KNOCKOFF = bytes([0x8C, 0x4B, 0x30, 0x30, 0x84])
# the read-out commands: clock record, version, serial number, fancier, fancier number, time,
# flight records, assignment table
READ_OUT = (0xF4, 0xF5, 0xFF, 0xFA, 0xF9, 0xF7, 0xFD, 0xF3)


def settings():
    with open(os.path.join(HERE, 'clock', 'clock.json'), encoding='utf-8') as f:
        data = json.load(f)
    data.update(override(STATE).get('clock', {}))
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
        self.knocked_off = None

    def send(self, data):
        os.write(self.master, data)
        log('sent ' + data.hex(' '))

    def connected(self):
        if settings().get('connected', True):
            self.send(bytes([0x8D]))

    def receive(self, data):
        log('recv ' + data.hex(' '))
        self.received += data
        while self.received:
            b = self.received
            size = {0x8D: len(INIT), 0x8C: len(KNOCKOFF), 0x85: 10}.get(b[0], 1)
            if len(b) < size:
                break
            frame, self.received = b[:size], b[size:]
            if frame == INIT and settings().get('answer_init', True):
                s = settings()
                self.send(bytes([0xA5]) + (' ' + s['clock_number'] + s['serial']).encode('latin-1'))
            elif frame == KNOCKOFF:
                # the confirmation must come as a chunk of its own
                time.sleep(0.5)
                self.send(bytes([0x86]))
            elif size == 10:
                # a time frame: its checksum is the sum of the six time bytes
                ok = frame[7] == 0x0D and frame[9] == 0x84 and frame[8] == sum(frame[1:7]) & 0xFF
                log(('time ok ' if ok else 'time BAD ') + frame.hex(' '))
                if ok:
                    self.knocked_off = datetime.datetime(2000 + frame[6], frame[5], frame[4], frame[3], frame[2], frame[1])
            elif frame[0] in READ_OUT:
                self.send(bytes([frame[0]]) + self.answer(frame[0]) + b'\x04')

    def answer(self, command):
        """The read-out answers (MainForm.GetBgUhr, GetBgDaten, GetBgFlugDaten, GetBgZuordnung)."""
        s = settings()
        now = datetime.datetime.now()
        knocked_off = self.knocked_off or now
        stamp = '%d%m%Y%H%M%S'
        if command == 0xF4:
            basketed = '0' * 14 if s.get('basketing_unknown') else self.basketed().strftime(stamp)
            record = basketed + knocked_off.strftime(stamp) + knocked_off.strftime(stamp)
            # a test flight has no basketing time: 13 zeros instead of 14 characters
            return (('0' * 13 + record[14:]) if s.get('test_flight') else record).encode('ascii')
        if command == 0xF5:
            return (s['version'].ljust(14) + s['transponder']).encode('ascii')
        if command == 0xFF:
            return s['serial'].encode('ascii')
        if command == 0xFA:
            return s['fancier'].ljust(20).encode('ascii')
        if command == 0xF9:
            return s['fancier_code'].encode('ascii')
        if command == 0xF7:
            return now.strftime('%d.%m.%y %H:%M:%S ').encode('ascii')
        if command == 0xFD:
            # a damaged record comes one character short
            return b'\t'.join((p['chip'] + p['arrival'][:8].replace(':', '') + now.strftime('%d'))
                              .ljust(68 if p['chip'] in s.get('damaged', []) else 69, '0').encode('ascii')
                              for p in s['pigeons'])
        if command == 0xF3:
            return b'\t'.join((p['chip'] + p['ring']).encode('ascii') for p in s['pigeons'])

    def basketed(self):
        return datetime.datetime.now().replace(hour=6, minute=0, second=0, microsecond=0)

    def do(self, what):
        if what == 'knockoff':
            self.send(bytes([0x8C]))
        elif what == 'roll':
            self.send(b'@')
            # the PC answers 0x11; the text follows as a chunk of its own
            time.sleep(0.6)
            self.send(self.roll())
        elif what == 'rolltext':
            # only writes the roll it would print into STATE_DIR/clock-roll.txt
            self.roll()

    def roll(self):
        s = settings()
        now = datetime.datetime.now().replace(microsecond=0)
        knocked_off = self.knocked_off or now
        basketed = self.basketed()

        def signed(text, width):
            return text.ljust(width - 2) + s['signature']

        lines = ['Konstatiersystem', 'Uhrenstreifen', 'Datum: ' + now.strftime('%d.%m.%y'),
                 'Zeit: ' + now.strftime('%H:%M:%S'),
                 signed('ZNR: ' + s['fancier_number'] + '   ' + s['fancier'], 76),
                 'Name: ' + s['fancier'], 'Ser-Nr: ' + s['serial'], 'Verein: ' + s['club'],
                 'Flug-Nr: 01', 'Auflassort: ' + s['release_point'], '', '', '-' * 40, '',
                 'Eingesetzte Tauben: %3d   Registrierte Tauben: %3d' % (len(s['pigeons']), len(s['pigeons'])),
                 signed('Einsatzzeit:  ' + basketed.strftime('%d.%m.%Y %H:%M:%S'), 57),
                 signed('Abschlag: ' + knocked_off.strftime('%Y-%m-%d %H:%M:%S') + ' / '
                        + knocked_off.strftime('%d.%m.%Y %H:%M:%S'), 73),
                 '  Nr Ring             Chip     Ankunft']
        for nr, pigeon in enumerate(s['pigeons'], 1):
            ring = pigeon['ring']
            printed = 'DV %s-%s-%s' % (ring[1:5], ring[5:7], ring[7:])
            row = '%4d %-16s%s %s %s' % (nr, printed, pigeon['chip'], now.strftime('%d'), pigeon['arrival'])
            lines.append(row.ljust(46) + '1234.567'.ljust(16) + pigeon['status'] + ' ' + '0' * 11 + ' ' + s['signature'])
        lines += ['', 'Unterschrift Zuechter: ____________']
        text = '\r\n'.join(lines) + '\r\n'
        # written whole, then put in place, so that no reader sees half of it
        with open(os.path.join(STATE, 'clock-roll.tmp'), 'w', encoding='cp1252', newline='') as f:
            f.write(text)
        os.replace(os.path.join(STATE, 'clock-roll.tmp'), os.path.join(STATE, 'clock-roll.txt'))
        return text.encode('cp1252') + b'\x0c\x90'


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
            todo = os.path.join(STATE, 'clock.do')
            if is_open and os.path.exists(todo):
                with open(todo) as f:
                    what = f.read().strip()
                os.unlink(todo)
                clock.do(what)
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
