#!/usr/bin/env python3
"""Stand-in for the AlreTix DataLogger on serial port COM1.

Opens a pseudo-terminal and puts a link to it (default ./COM1) where the program is started, then
speaks the DataLogger protocol as FormDL4 reads and writes it: it answers the requests for firmware
(16), serial number (18), calibration date (15), pressure offset (24) and zero (23, no reply), and
sends pressure frames unasked, one frame every GAP seconds, following a profile of time_s:psi
points with straight lines between them (the last value is held). Runs until killed.

  python3 stubs/datalogger.py 0:12,5:12,10:300,30:300,35:0
  LD_PRELOAD=.../libptyserial.so MONO_IOMAP=all mono DL4m.exe     (in the folder holding COM1)
"""
import argparse, fcntl, os, pty, select, signal, struct, sys, termios, time, tty


def crc(data):
    """CRC-16 CCITT, polynomial 0x1021, start 0xFFFF."""
    c = 0xFFFF
    for b in data:
        c ^= b << 8
        for _ in range(8):
            c = ((c << 1) ^ 0x1021 if c & 0x8000 else c << 1) & 0xFFFF
    return c


def frame(opcode, data):
    """60, byte count, opcode, data, CRC high, CRC low, CR, LF."""
    body = bytes([60, len(data) + 7, opcode]) + bytes(data)
    return body + struct.pack('>H', crc(body)) + b'\r\n'


def main():
    p = argparse.ArgumentParser(description='DataLogger stand-in on a pseudo-terminal.')
    p.add_argument('profile', nargs='?', default='0:0', help='time_s:psi points, e.g. 0:0,5:300,20:300,25:0')
    p.add_argument('--link', default='COM1', help='path of the link to the pty (default ./COM1)')
    p.add_argument('--serial', type=int, default=57, help='serial number (57 shows as MDL4-0057)')
    p.add_argument('--firmware', default='0.7', help='firmware version major.minor')
    p.add_argument('--caldate', default='2013/11/21 10:34', help='calibration date yyyy/mm/dd hh:mm')
    p.add_argument('--offset', type=int, default=0, help='pressure offset (psi) at start')
    p.add_argument('--gap', type=float, default=0.25, help='seconds between frames')
    a = p.parse_args()

    points = [tuple(float(v) for v in pt.split(':')) for pt in a.profile.split(',')]
    major, minor = (int(v) for v in a.firmware.split('.'))
    d, t = a.caldate.split()
    y, mo, dd = (int(v) for v in d.split('/'))
    hh, mi = (int(v) for v in t.split(':'))
    offset = a.offset

    def gauge(s):
        """Profile psi at s seconds after start."""
        for (t0, p0), (t1, p1) in zip(points, points[1:]):
            if s < t1:
                return p0 if s < t0 else p0 + (p1 - p0) * (s - t0) / (t1 - t0)
        return points[-1][1]

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(a.link):
        os.remove(a.link)
    os.symlink(os.ttyname(slave), a.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    start = time.time()
    inbuf, pending = b'', []
    try:
        next_send = time.time()
        while True:
            r, _, _ = select.select([master], [], [], max(0, next_send - time.time()))
            if r:
                inbuf += os.read(master, 256)
                # requests: 62, 7, opcode, CRC high, CRC low, 13, 10
                while len(inbuf) >= 7:
                    req, ok = inbuf[:7], inbuf[0] == 62 and inbuf[1] == 7 and inbuf[5:7] == b'\r\n'
                    if ok and struct.unpack('>H', req[3:5])[0] == crc(req[:3]):
                        if req[2] == 23:
                            offset = int(round(gauge(time.time() - start)))
                        elif req[2] not in pending:
                            pending.append(req[2])
                        inbuf = inbuf[7:]
                    else:
                        inbuf = inbuf[1:]
            if time.time() < next_send:
                continue
            next_send = time.time() + a.gap
            # Nobody has read the last frame: the port is closed, so drop what waits for it.
            if struct.unpack('i', fcntl.ioctl(slave, termios.FIONREAD, b'\0\0\0\0'))[0]:
                termios.tcflush(slave, termios.TCIFLUSH)
            op = pending.pop(0) if pending else 10
            if op == 16:
                out = frame(16, [major, minor])
            elif op == 18:
                out = frame(18, struct.pack('>H', a.serial))
            elif op == 15:
                out = frame(15, [0, y >> 8, y & 255, mo, dd, hh, mi])
            elif op == 24:
                out = frame(24, struct.pack('>h', offset))
            else:
                psi = int(round(gauge(time.time() - start))) - offset
                out = frame(10, bytes([0]) + struct.pack('>h', psi))
            os.write(master, out)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(a.link)


if __name__ == '__main__':
    main()
