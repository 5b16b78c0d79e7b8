#!/usr/bin/env python3
# Stand-in for the encoder device: serves the TELTANOR (default) or Quadro (--quadro)
# serial protocol on a pseudo-terminal, computing every answer from in-memory state.
# Usage: python3 stubs/encoder_standin.py [--quadro] [--rpm N] [path]   (path default /dev/ttyUSB0)
import functools, math, operator, os, pty, random, select, signal, struct, sys, time, tty

T0 = time.time()
RPM = 25.0     # steady rotation: a full turn in each 3 s validation window; --rpm 0 holds the shaft still
IMU_HZ = 416

def angle():
    """Shaft angle in degrees: steady rotation plus a little noise."""
    return (30.0 + RPM * 6.0 * (time.time() - T0) + random.gauss(0, 0.001)) % 360.0

def temperature():
    """Degrees C, drifting slowly around 31."""
    return 31.0 + 1.5 * math.sin((time.time() - T0) / 120.0)

def sincos(periods, centre, amp, off_s, off_c):
    """Raw sine/cosine: built-in centre + amplitude*sin/cos - offset parameter, as int16."""
    a = math.radians(angle() * periods)
    return tuple(max(-32768, min(32767, round(c + amp * f(a) - o + random.gauss(0, 3))))
                 for f, c, o in ((math.sin, centre[0], off_s), (math.cos, centre[1], off_c)))

def s32(v):
    return (v & 0xFFFFFFFF) - ((v & 0x80000000) << 1)

def crc16(b):
    """CRC-16/CCITT-FALSE: poly 0x1021, init 0xFFFF, no reflection, no final xor."""
    c = 0xFFFF
    for x in b:
        c ^= x << 8
        for _ in range(8):
            c = ((c << 1) ^ 0x1021 if c & 0x8000 else c << 1) & 0xFFFF
    return c

def xor(b):
    return functools.reduce(operator.xor, b, 0)

def words(text, n):
    """ASCII text NUL-padded on the left into n big-endian 32-bit words."""
    return list(struct.unpack('>%dI' % n, text.encode().rjust(4 * n, b'\0')))

def log(*a):
    print('standin:', *a, file=sys.stderr, flush=True)

class Teltanor:
    """Frames AA AA lenH lenL id data.. crcH crcL; len counts id, data and CRC."""
    CENTRE = {True: (1850, -1420), False: (-930, 2210)}   # fine, coarse
    OFFS = {True: (0x0226, 0x0227), False: (0x02BC, 0x02BD)}

    def __init__(self):
        p = {0x01FE: 240117, 0x01FF: 19, 0x0200: 7, 0x0204: 0,
             0x0202: struct.unpack('>I', struct.pack('>f', 12.5))[0]}
        p.update(enumerate(words('TLN-19B-F64', 6), 0x0206))
        self.p, self.flash = p, dict(p)
        self.fine, self.pot, self.buf, self.stream = True, [128, 128], b'', None

    def frame(self, rid, data):
        f = b'\xaa\xaa' + struct.pack('>HB', len(data) + 3, rid) + data
        return f + struct.pack('>H', crc16(f))

    def parse(self):
        """Yields (id, data) of frames with a good CRC; resyncs on garbage."""
        while True:
            i = self.buf.find(b'\xaa\xaa')
            if i < 0:
                self.buf = b'\xaa' if self.buf.endswith(b'\xaa') else b''
                return
            self.buf = self.buf[i:]
            if len(self.buf) < 4:
                return
            n = struct.unpack('>H', self.buf[2:4])[0]
            if 3 <= n <= 4096 and len(self.buf) < 4 + n:
                return
            f = self.buf[:4 + n]
            if n < 3 or n > 4096 or crc16(f[:-2]) != struct.unpack('>H', f[-2:])[0]:
                log('bad frame', f[:16].hex())
                self.buf = self.buf[1:]
                continue
            self.buf = self.buf[4 + n:]
            yield f[4], f[5:-2]

    def reply(self, rid, d):
        """Data of the reply frame, or None for no reply."""
        if self.stream is not None and not (rid == 4 and d[:1] == b'\x14'):
            log('streaming, ignored request', rid)
        elif rid == 0x01:                                # version: major, minor
            return bytes([2, 5])
        elif rid in (0x02, 0x03) and len(d) >= 4:
            a, n = struct.unpack('>HH', d[:4])
            if rid == 0x02:                              # read: n big-endian words
                return b''.join(struct.pack('>I', self.p.get(a + i, 0)) for i in range(n))
            k = min(n, (len(d) - 4) // 4)                # write: stored, status 0
            self.p.update(enumerate(struct.unpack('>%dI' % k, d[4:4 + 4 * k]), a))
            return b'\0'
        elif rid == 0x04 and d:
            return self.execute(d[0])
        elif rid == 0x07:                                # FPGA burn chunk
            return b'\0'
        elif rid == 0x05 and d:
            return self.variable(d[0])
        else:
            log('no answer to request', rid, d.hex())

    def execute(self, c):
        if c in (0x01, 0x02):                            # fine / coarse channel
            self.fine = c == 0x01
        elif c == 0x03:                                  # software reset: reload "flash"
            self.p, self.fine = dict(self.flash), True
        elif c == 0x09:                                  # save to "flash" (memory only)
            self.flash = dict(self.p)
        elif c in (0x0A, 0x0B, 0x0D, 0x0E):              # potentiometer up/down
            ch = 0 if c < 0x0D else 1
            self.pot[ch] = max(0, min(255, self.pot[ch] + (1 if c in (0x0A, 0x0D) else -1)))
        elif c in (0x13, 0x14):                          # IMU stream start/stop, no reply
            self.stream, self.sent = (time.time() if c == 0x13 else None), 0
            return None
        return b'\0'

    def variable(self, v):
        per = 64 if self.fine else 1
        if v == 0x01:                                    # sine high 16, cosine low 16, signed
            o = self.OFFS[self.fine]
            amp = 94 * self.pot[0 if self.fine else 1]
            return struct.pack('>hh', *sincos(per, self.CENTRE[self.fine], amp,
                                              s32(self.p.get(o[0], 0)), s32(self.p.get(o[1], 0))))
        if v == 0x02:                                    # electrical angle, float degrees
            return struct.pack('>f', angle() * per % 360)
        if v == 0x03:                                    # absolute position, float degrees
            r = 2 ** self.p.get(0x01FF, 19)
            return struct.pack('>f', math.floor(angle() / 360 * r) * 360 / r)
        if v == 0x04:                                    # (T - 25) * 256, 16-bit two's complement
            return struct.pack('>I', round((temperature() - 25) * 256) & 0xFFFF)
        if v in (0x05, 0x06):                            # potentiometer fine, coarse
            return struct.pack('>I', self.pot[v - 5])
        if v in (0x0F, 0x10):                            # FPGA major, minor
            return struct.pack('>I', 3 if v == 0x0F else 7)
        log('no answer to variable', v)

    def tick(self, out):
        """Appends due IMU records (six LE int16: gyro x y z, accel x y z) while streaming."""
        t = time.time()
        while self.stream is not None and self.sent < int((t - self.stream) * IMU_HZ):
            ts, a = self.stream + self.sent / IMU_HZ, math.radians(angle())
            g = lambda v, s: round(v + random.gauss(0, s))
            rec = struct.pack('<6h', g(0, 8), g(0, 8), g(RPM * 6 / 250 * 32768, 8),   # +-250 dps
                              g(160 * math.cos(a) + 330 * math.sin(2 * math.pi * 50 * ts), 20),
                              g(160 * math.sin(a), 20), g(16384, 20))             # +-2 g
            if len(out) < 8192:                          # a full link drops whole records
                out += rec
            self.sent += 1

    def feed(self, data, out):
        self.buf += data
        for rid, d in self.parse():
            r = self.reply(rid, d)
            if r is not None:
                out += self.frame(rid, r)

class Quadro:
    """Frames B0 cmd data.. xor; request data lengths are fixed per command (0x0C has a count)."""
    DLEN = {0x01: 0, 0x02: 0, 0x03: 0, 0x05: 0, 0x06: 0, 0x07: 0, 0x09: 1, 0x0A: 6, 0x0B: 1,
            0x0D: 4, 0x0E: 0, 0x0F: 0, 0x10: 1, 0x11: 4, 0x12: 0, 0x13: 4, 0x15: 6, 0x1C: 0,
            0x21: 2, 0x22: 0}
    # mode command: (periods param, sin offset param, cos offset param, pot byte, built-in centre)
    CH = {0x05: (2, 0, 1, 2, (-930, 2210)), 0x06: (5, 3, 4, 0, (1850, -1420)),
          0x07: (43, 40, 41, 1, (640, 1130))}

    def __init__(self):
        p = [0] * 167
        p[2], p[5], p[43], p[6], p[42], p[9] = 1, 64, 8, 1000, 1000, 2
        p[34:38] = words('QD24', 1) + words('0117', 1) + [0, 0]       # serial "QD240117"
        p[70], p[80], p[81] = words('QDR', 1)[0], words('19B', 1)[0], words('F64', 1)[0]
        p[63], p[66], p[69] = 3, 0x808080, 4             # CPLD, pots fine|mid<<8|coarse<<16, FW rev
        self.p, self.mode, self.err, self.buf, self.cal, self.stream = p, 0x06, 0, b'', {}, None

    def parse(self):
        while self.buf:
            c = self.buf[1] if len(self.buf) > 1 else None
            if self.buf[0] != 0xB0 or (c is not None and c not in self.DLEN and c != 0x0C):
                log('unknown or garbage', self.buf.hex())
                self.buf = b''
                return
            if c is None or (c == 0x0C and len(self.buf) < 4):
                return
            n = 7 + 4 * struct.unpack('>H', self.buf[2:4])[0] if c == 0x0C else 3 + self.DLEN[c]
            if len(self.buf) < n:
                return
            f, self.buf = self.buf[:n], self.buf[n:]
            if xor(f):
                log('bad XOR in', f.hex())
                self.err |= 0x10                         # ErrorBits.Checksum
                continue
            yield c, f[2:-1]

    def res(self):
        """Output resolution, as Quadro_NCP computes it from parameters 5, 9 and 65."""
        r = int(math.log2(self.p[5] * 32768 / 2 ** self.p[9]))
        return r + sum(b for m, b in ((64, 1), (128, 2), (256, 4)) if self.p[65] & m)

    def reply(self, c, d):
        """Data after B0 cmd in the reply (b'' for a bare ack)."""
        p = self.p
        if c == 0x01:                                    # absolute position in counts
            return struct.pack('>i', int(angle() / 360 * 2 ** self.res()))
        if c == 0x02:                                    # fine electrical angle, 2^15 per period
            return struct.pack('>H', int(angle() * p[5] % 360 / 360 * 32768))
        if c == 0x03:                                    # sine, cosine: big-endian int16
            per, so, co, pot, centre = self.CH[self.mode]
            return struct.pack('>hh', *sincos(p[per], centre, 94 * (p[66] >> 8 * pot & 0xFF),
                                              s32(p[so]), s32(p[co])))
        if c in (0x05, 0x06, 0x07):                      # coarse / fine / mid channel
            self.mode = c
        elif c == 0x09:                                  # reset
            self.mode, self.err = 0x06, 0
        elif c == 0x0A and d[0] < len(p):                # write one: id, value, status
            p[d[0]] = s32(struct.unpack('>I', d[1:5])[0])
        elif c == 0x0B:                                  # read one
            return struct.pack('>I', p[d[0]] & 0xFFFFFFFF if d[0] < len(p) else 0)
        elif c == 0x0C:                                  # write many: count, start, values
            n, a = struct.unpack('>HH', d[:4])
            p[a:a + n] = [s32(v) for v in struct.unpack('>%dI' % n, d[4:])][:max(0, len(p) - a)]
        elif c == 0x0D:                                  # read many: start, count
            a, n = struct.unpack('>HH', d)
            return b''.join(struct.pack('>I', p[i] & 0xFFFFFFFF if i < len(p) else 0)
                            for i in range(a, a + n))
        elif c == 0x0E:                                  # error flags, 24 bits big-endian
            return struct.pack('>I', self.err)[1:]
        elif c == 0x0F:
            self.err = 0
        elif c == 0x12:                                  # firmware version
            return struct.pack('>i', 210)
        elif c == 0x15:                                  # calibration step: 01 step status
            return bytes([1, d[5], self.calibrate(d[5])])
        elif c == 0x21 and d[0] < 3 and d[1] < 2:        # potentiometer up/down (save: ack)
            v = max(0, min(255, (p[66] >> 8 * d[0] & 0xFF) + (1 if d[1] == 0 else -1)))
            p[66] = p[66] & ~(0xFF << 8 * d[0]) | v << 8 * d[0]
        elif c == 0x22:                                  # temperature, whole deg C, uint16 LE
            return struct.pack('<H', round(temperature()))
        return b''                                       # 0x10, 0x11, 0x13, 0x1C: ack

    def calibrate(self, step):
        """Steps 0 FirstCoarse, 1 FirstFine, 2 Second: in progress (1) for 1.5 s, then
        offsets set to the measured centre and success (2)."""
        if step > 2:
            return 0
        now = time.time()
        t0, last = self.cal.get(step, (now, now))
        if now - last > 1:                               # an abandoned job starts over
            t0 = now
        self.cal[step] = (t0, now)
        if now - t0 < 1.5:
            return 1
        del self.cal[step]
        for m in ((0x05,), (0x06,), (0x05, 0x06))[step]:
            _, so, co, _, centre = self.CH[m]
            self.p[so], self.p[co] = (round(x + random.gauss(0, 2)) for x in centre)
        return 2

    def tick(self, out):
        pass

    def feed(self, data, out):
        self.buf += data
        for c, d in self.parse():
            f = bytes([0xB0, c]) + self.reply(c, d)
            out += f + bytes([xor(f)])

def main():
    global RPM
    args = sys.argv[1:]
    if '--rpm' in args:
        RPM = float(args.pop(args.index('--rpm') + 1))
    quadro, path = '--quadro' in args, ([a for a in args if a != '--rpm' and a != '--quadro'] + ['/dev/ttyUSB0'])[0]
    if os.path.exists(path) and not os.path.islink(path):
        sys.exit('%s exists and is not a symlink' % path)
    m, s = pty.openpty()
    tty.setraw(s)
    if os.path.islink(path):
        os.unlink(path)
    os.symlink(os.ttyname(s), path)
    os.close(s)                                          # no client open: master reads fail (EIO)
    os.set_blocking(m, False)
    for sig in (signal.SIGINT, signal.SIGTERM, signal.SIGHUP):    # exit through finally
        signal.signal(sig, lambda *_: sys.exit(0))
    dev, out, last = (Quadro() if quadro else Teltanor()), bytearray(), 0.0
    log('%s mode on %s -> %s' % ('Quadro' if quadro else 'TELTANOR', path, os.readlink(path)))
    try:
        while True:
            wait = 0.005 if dev.stream is not None else 0.2
            r, _, _ = select.select([m], [m] if out else [], [], wait)
            if r:
                try:
                    data = os.read(m, 4096)
                except BlockingIOError:
                    data = b''
                except OSError:                          # no client: drop state and wait
                    if dev.stream is not None:
                        log('client gone, IMU stream stopped')
                    dev.buf, dev.stream, out[:] = b'', None, b''
                    time.sleep(0.05)
                    continue
                if data:
                    if time.time() - last > 0.5:         # drop a stale partial frame
                        dev.buf = b''
                    last = time.time()
                    dev.feed(data, out)
            dev.tick(out)
            if out:
                # Quadro replies leave a byte every 4 ms, so a reply reaches the port in pieces.
                try:
                    del out[:os.write(m, out[:1] if quadro else out)]
                except OSError:
                    pass
                if quadro:
                    time.sleep(0.004)
    finally:
        if os.path.islink(path):
            os.unlink(path)

if __name__ == '__main__':
    main()
