#!/usr/bin/env python3
"""Stand-in for EASEL ES920LR / ES920LR2 / ES920LR3 LoRa modules (hardware not available here).

Each module lives on a pseudo-terminal linked to /dev/ttyUSB<n> and speaks the modules' serial protocol
as the program uses it (INIT / terminal / processor / operation modes, show, save, reset,
radio between stand-in modules of this process).  Control lines (stdin and the FIFO
$ES920_STUB_DIR/control, default dir /tmp/es920_stub):
  plug LR|LR2|LR3   unplug <port>   reset <port>   list   quit
Args plug modules at start:  es920_module.py LR LR2 LR3
$ES920_STUB_DIR/devices lists plugged modules: "<port> <series> <serial>" (read by the FTDI stand-in).
"""
import os, sys, tty, termios, select, signal, errno, time

DIR = os.environ.get('ES920_STUB_DIR', '/tmp/es920_stub')
CTRL, DEVS = os.path.join(DIR, 'control'), os.path.join(DIR, 'devices')
ONOFF = {1: 'ON', 2: 'OFF'}
BW = {3: '62.5kHz', 4: '125kHz', 5: '250kHz', 6: '500kHz'}
RATE = {1: '50kbps', 2: '100kbps', 3: '150kbps', 4: '200kbps', 5: '250kbps'}
BAUD = {1: '9600', 2: '19200', 3: '38400', 4: '57600', 5: '115200', 6: '230400'}
PROTO = {1: 'Private LoRa', 2: 'Private LoRa with Static Routing', 3: 'FSK with Static Routing'}
SLEEP1 = {1: 'No Sleep', 2: 'Timer Wakeup', 3: 'INT Wakeup'}
SLEEP2 = {1: 'No Sleep', 2: 'Timer Wakeup', 3: 'INT Wakeup (Tx continue)', 4: 'INT Wakeup (One time Tx)', 5: 'UART Wakeup'}
SLEEPC = {'INT Wakeup (Tx continue)': 'INT Wakeup Mode (Tx continue)', 'INT Wakeup (One time Tx)': 'INT Wakeup (One time Tx) Mode'}
MCU = {1: 'STOP Mode', 2: 'STOP Mode, UART clock keeped ON', 3: 'SLEEP Mode'}
RFLP = {1: 'Sleep with Cold start', 2: 'Sleep with Warm start', 3: 'Active'}  # show prints these with a lower-case s
SEL = '  select number > '
ID4 = lambda lo, hi: lambda v: len(v) == 4 and all(c in '0123456789abcdefABCDEF' for c in v) and lo <= int(v, 16) <= hi
INT = lambda lo, hi: lambda v: v.lstrip('-').isdigit() and lo <= int(v) <= hi

def defaults(series):
    p = dict(node=2, bw=4, sf=7, channel=1, panid='0001', ownid='0001', dstid='0000', ack=1, retry=3,
             transmode=1, rcvid=2, rssi=2, operation=1, baudrate=5, sleep=1, sleeptime=50, power=13,
             format=1, sendtime=0, senddata='', aeskey='0' * 32)
    if series != 'LR':
        p.update(protocol=1, rate=1, hopcount=1, route1='0000', route2='0000', route3='0000',
                 endid='0000', mculpmode=1, rflpmode=1, rfmode=1, rxboost=2)
    return p

class Module:
    def __init__(self, series, port, serial):
        self.series, self.port, self.serial = series, port, serial
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        os.set_blocking(self.master, False)
        self.saved = defaults(series)
        self.reset()

    def reset(self):
        self.p, self.buf, self.pending = dict(self.saved), b'', None
        self.mode = 'OPER' if self.p['operation'] == 2 else 'INIT'

    def out(self, s):
        b = s.encode('latin-1')
        for i in range(0, len(b), 16):  # the UART (115200 baud) hands the host 16 bytes about every 1.4 ms
            if i:
                time.sleep(0.0014)
            try:
                os.write(self.master, b[i:i + 16])
            except OSError:
                pass  # host not reading / buffer full: bytes are lost, like on a real UART

    # ---- parameter table: name -> (TERM prompt, validator, confirmation(value)) ----
    def spec(self, name):
        lr, p = self.series == 'LR', self.p
        fsk = not lr and p['protocol'] == 3
        pick = lambda d: (SEL, lambda v: v.isdigit() and int(v) in d, d)
        ch = {3: 38, 4: 38, 5: 19, 6: 12}[p['bw']] if not fsk else {1: 38, 2: 19, 3: 19, 4: 12, 5: 12}[p['rate']]
        t = {
            'node': pick({1: 'Coordinator', 2: 'EndDevice'} if lr else {1: 'Coordinator', 2: 'EndDevice', 3: 'Router'}),
            'bw': pick({k: v for k, v in BW.items() if not (self.series == 'LR3' and k == 6)}),
            'sf': (' please set Spreading Factor (%d - 12) > ' % (7 if lr else 5), INT(7 if lr else 5, 12), None),
            'channel': ('  please set channel (1 - %d) > ' % ch, INT(1, ch), None),
            'panid': ('  please set PAN ID (0001 - FFFE) > ', ID4(1, 0xFFFE), None),
            'dstid': ('  please set Destination ID (0000 - FFFF) > ', ID4(0, 0xFFFF), None),
            'ownid': ('  please set Own Node ID (0000 - FFFE) > ', ID4(0, 0xFFFE), None),
            'ack': pick(ONOFF), 'transmode': pick({1: 'Payload', 2: 'Frame'}),
            'rcvid': pick(ONOFF), 'rssi': pick(ONOFF), 'operation': pick({1: 'Configuration', 2: 'Operation'}),
            'retry': ('  please set retry count (0 - 10) > ', INT(0, 10), None),
            'baudrate': pick(BAUD), 'sleep': pick(SLEEP1 if lr else SLEEP2),
            'sleeptime': ('  please set sleep time (1 - 864000) > ', INT(1, 864000), None),
            'power': ('  please set output power (-4 - 13) > ', INT(-4, 13), None),
            'format': pick({1: 'ASCII', 2: 'BINARY'}),
            'sendtime': ('  please set send time (0 - 86400) > ', INT(0, 86400), None),
            'senddata': ('  please set send data > ', lambda v: len(v) <= 50, None),
            'aeskey': ('  please set AES Key (16byte%s) > ' % ('' if lr else 's Hex'),
                       lambda v: 0 < len(v) <= 32 and all(c in '0123456789abcdefABCDEF' for c in v), None),
        }
        if not lr:
            t.update({
                'protocol': pick(PROTO), 'rate': pick({k: v for k, v in RATE.items() if not (self.series == 'LR3' and k > 3)}),
                'hopcount': ('  please set hop count (1 - %d) > ' % (4 if fsk else 3), INT(1, 4 if fsk else 3), None),
                'endid': ('  please set End ID (0000 - FFFE) > ', ID4(0, 0xFFFE), None),
                'mculpmode': pick(MCU), 'rflpmode': pick(RFLP), 'rfmode': pick({1: 'TxRx', 2: 'Tx Only'}),
                'rxboost': pick(ONOFF)})
            for i in (1, 2, 3):
                t['route%d' % i] = ('  please set Router%d ID (0001 - FFFE) > ' % i, ID4(0, 0xFFFE), None)
        return t.get(name)

    def set(self, name, v):
        """Validate and store; returns the TERM confirmation text or None if invalid."""
        s = self.spec(name)
        if s is None or not s[1](v):
            return None
        p = self.p
        if name == 'aeskey':
            v = v.rjust(32, '0')
        p[name] = int(v) if s[2] is not None or name in ('sf', 'channel', 'retry', 'sleeptime', 'power', 'sendtime', 'hopcount') else v
        v = p[name]
        c = {'sf': 'spreading factor is %s', 'channel': 'channel is %s', 'panid': 'PAN ID is 0x%s',
             'dstid': 'Destination ID is 0x%s', 'ownid': 'Own Node ID is 0x%s', 'retry': 'retry count is %s',
             'sleeptime': 'sleep time is %s', 'power': 'output power is %s', 'sendtime': 'send time is %s',
             'senddata': 'send data is %s', 'aeskey': 'AES Key is %s', 'hopcount': 'hop count is %s',
             'endid': 'End ID is 0x%s', 'route1': 'Router1 ID is 0x%s', 'route2': 'Router2 ID is 0x%s',
             'route3': 'Router3 ID is 0x%s'}.get(name)
        if c:
            return '  ' + c % v
        t = s[2][v]
        if name == 'bw':
            bps = round(p['sf'] * {3: 62500, 4: 125000, 5: 250000, 6: 500000}[v] / 2 ** p['sf'] * 4 / 5)
            return '  %s is selected.  Effective Bitrate is %dbps' % (t, bps)
        if name in ('ack', 'rcvid', 'rssi', 'rxboost'):
            return '  %s is %s' % ({'ack': 'Acknowledge', 'rcvid': 'Receive Node ID information',
                                    'rssi': 'RSSI information', 'rxboost': 'Rx Boosted'}[name], t)
        t = {'baudrate': t + ' baud', 'sleep': SLEEPC.get(t, t + ' Mode'), 'format': t + ' format',
             'transmode': t + ' Mode', 'rfmode': t + ' Mode', 'rflpmode': t.replace(' start', ' Start')}.get(name, t)
        return ('  ' if name != 'node' or self.series == 'LR' else ' ') + t + ' is selected.'

    def show(self):
        p, lr = self.p, self.series == 'LR'
        kv = ([] if lr else [('Protocol Type', PROTO[p['protocol']])]) + [
            ('Node', {1: 'Coordinator', 2: 'EndDevice', 3: 'Router'}[p['node']]),
            ('Band Width', BW[p['bw']]), ('Spreading Factor', p['sf'])]
        kv += [] if lr else [('Data Rate', RATE[p['rate']])]
        kv += [('Channel', p['channel']), ('PAN ID', p['panid']), ('Own Node ID', p['ownid']), ('Destination ID', p['dstid'])]
        kv += [] if lr else [('Hop Count', p['hopcount']), ('End ID', p['endid']), ('1st Route ID', p['route1']),
                             ('2nd Route ID', p['route2']), ('3rd Route ID', p['route3'])]
        kv += [('Acknowledge', ONOFF[p['ack']]), ('Retry count', p['retry']),
               ('Transfer Mode', {1: 'Payload', 2: 'Frame'}[p['transmode']]),
               ('Receive Node ID information', ONOFF[p['rcvid']]), ('RSSI information', ONOFF[p['rssi']]),
               ('Config/Operation', {1: 'Configuration', 2: 'Operation'}[p['operation']]),
               ('UART baudrate', BAUD[p['baudrate']]), ('Sleep Mode', (SLEEP1 if lr else SLEEP2)[p['sleep']]),
               ('Sleep Time', p['sleeptime']), ('Output Power', '%ddBm' % p['power']),
               ('Format', {1: 'ASCII', 2: 'BINARY'}[p['format']]), ('Send Time', p['sendtime']),
               ('Send Data', p['senddata']), ('AES Key', p['aeskey'])]
        kv += [] if lr else [('MCU Low Power Mode', MCU[p['mculpmode']]), ('RF Low Power Mode', RFLP[p['rflpmode']]),
                             ('RF Mode', {1: 'TxRx', 2: 'Tx Only'}[p['rfmode']]), ('Rx Boosted', ONOFF[p['rxboost']])]
        return ['%-28s: %s' % (k, v) for k, v in kv]

    def prompt(self):
        return 'FSK > ' if self.series != 'LR' and self.p['protocol'] == 3 else 'LORA > '

    def term(self, lines):
        self.out('\r\n' + ''.join(l + '\r\n' for l in lines) + '\r\n' + self.prompt())

    def feed(self, data):
        self.buf += data
        while b'\n' in self.buf:
            line, self.buf = self.buf.split(b'\n', 1)
            self.line(line.rstrip(b'\r').decode('latin-1'))

    def line(self, l):
        m = self.mode
        if m == 'INIT':
            if l.strip() == '1':
                self.mode = 'TERM'
                if self.series == 'LR':
                    self.term([])  # LR2/LR3 print no menu on entering terminal mode
            elif l.strip() == '2':
                self.mode = 'PROC'
                self.out('OK\r\n')
            else:
                self.out('NG 002\r\n')
        elif m == 'TERM':
            if self.pending:
                name, self.pending = self.pending, None
                c = self.set(name, l if name == 'senddata' else l.strip())
                return self.term([c if c else '  invalid value'])
            cmd = l.strip()
            if cmd == '':
                self.term([])
            elif cmd == 'show':
                self.term(self.show())
            elif cmd == 'version':
                self.term(['Ver 1.%d0' % {'LR': 0, 'LR2': 1, 'LR3': 2}[self.series]])
            elif cmd == 'save':
                self.saved = dict(self.p)
                self.term(['  save parameter ... Done'])
            elif cmd == 'load':
                self.p = defaults(self.series)
                self.term(['  load default parameter ... Done'])
            elif cmd == 'start':
                self.mode = 'OPER'
                self.out('\r\n ----- operation mode is ready ----- \r\n')
            elif self.spec(cmd):
                self.pending = cmd
                self.out('\r\n' + self.spec(cmd)[0])
            else:
                self.term(['  invalid command'])
        elif m == 'PROC':
            cmd, _, arg = l.strip(' ').partition(' ')
            if cmd == '':
                self.out('NG 001\r\n')
            elif cmd == 'show':
                self.out(''.join(x + '\r\n' for x in self.show()))
            elif cmd == 'version':
                self.out('Ver 1.%d0\r\nOK\r\n' % {'LR': 0, 'LR2': 1, 'LR3': 2}[self.series])
            elif cmd in ('save', 'load', 'start'):
                if cmd == 'save':
                    self.saved = dict(self.p)
                elif cmd == 'load':
                    self.p = defaults(self.series)
                else:
                    self.mode = 'OPER'
                self.out('OK\r\n')
            elif self.spec(cmd):
                self.out('OK\r\n' if self.set(cmd, arg if cmd == 'senddata' else arg.strip()) else 'NG 002\r\n')
            else:
                self.out('NG 001\r\n')
        elif l.strip() == 'config':
            self.mode = 'INIT'
        elif l:
            self.send(l)

    def radio(self):
        p = self.p
        phy = ('FSK', p['rate']) if self.series != 'LR' and p['protocol'] == 3 else \
              ('LoRa', self.series != 'LR' and p['protocol'], p['bw'], p['sf'])
        return phy + (p['channel'], int(p['panid'], 16))

    def send(self, data):
        p = self.p
        dst = p['dstid']
        if p['transmode'] == 2:  # Frame mode: first 4 characters are the destination id
            dst, data = data[:4], data[4:]
        try:
            dst = int(dst, 16)
        except ValueError:
            return self.out('NG 002\r\n')
        rssi = max(-120, p['power'] - 88)  # 13 dBm -> -75 dBm (FFB5)
        got = False
        for r in list(MODULES.values()):
            rp = r.p
            if r is self or r.mode != 'OPER' or r.radio() != self.radio() or rp.get('rfmode', 1) == 2:
                continue
            if dst != 0xFFFF and int(rp['ownid'], 16) != dst:
                continue
            got = True
            head = ('%04X' % (rssi & 0xFFFF) if rp['rssi'] == 1 else '') + \
                   (p['panid'].upper() + p['ownid'].upper() if rp['rcvid'] == 1 else '')
            r.out(head + data + '\r\n')
        self.out('NG 103\r\n' if p['ack'] == 1 and not got else 'OK\r\n')

MODULES = {}  # port -> Module
_count = [0]

def write_devices():
    with open(DEVS + '.tmp', 'w') as f:
        f.writelines('%s %s %s\n' % (m.port, m.series, m.serial) for m in MODULES.values())
    os.replace(DEVS + '.tmp', DEVS)

def plug(series):
    if series not in ('LR', 'LR2', 'LR3'):
        return 'error: series must be LR, LR2 or LR3'
    n = 0
    while os.path.lexists('/dev/ttyUSB%d' % n):
        n += 1
    _count[0] += 1
    port = '/dev/ttyUSB%d' % n
    m = Module(series, port, 'E%s%05d' % (series.ljust(3, '1')[1:], _count[0]))
    os.symlink(os.ttyname(m.slave), port)
    MODULES[port] = m
    write_devices()
    return port

def unplug(port):
    m = MODULES.pop(port, None)
    if not m:
        return 'error: no module on ' + port
    try:
        os.unlink(port)
    except OSError:
        pass
    os.close(m.master)
    os.close(m.slave)
    write_devices()

def control(l):
    a = l.split()
    if not a:
        return
    c = a[0]
    r = None
    if c == 'plug' and len(a) == 2:
        r = plug(a[1])
    elif c == 'unplug' and len(a) == 2:
        r = unplug(a[1])
    elif c == 'reset' and len(a) == 2:
        if a[1] in MODULES:
            MODULES[a[1]].reset()
            if MODULES[a[1]].series == 'LR':
                MODULES[a[1]].out('\xfc')  # LR bootloader's reset ACK, awaited by hc08sprg (firmware writing)
        else:
            r = 'error: no module on ' + a[1]
    elif c == 'list':
        r = '\n'.join('%s %s %s %s' % (m.port, m.series, m.serial, m.mode) for m in MODULES.values()) or '(none)'
    elif c == 'quit':
        raise SystemExit
    else:
        r = 'error: plug LR|LR2|LR3 | unplug <port> | reset <port> | list | quit'
    if r:
        print(r, flush=True)

def main():
    os.makedirs(DIR, exist_ok=True)
    if os.path.lexists(CTRL):
        os.unlink(CTRL)
    os.mkfifo(CTRL)
    fifo = os.open(CTRL, os.O_RDWR | os.O_NONBLOCK)  # RDWR: never sees EOF
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    bufs = {fifo: b'', 0: b''}
    try:
        write_devices()
        for s in sys.argv[1:]:
            control('plug ' + s)
        while True:
            fds = list(bufs) + [m.master for m in MODULES.values()]
            for fd in select.select(fds, [], [])[0]:
                if fd in bufs:
                    d = os.read(fd, 4096)
                    if not d:  # stdin closed: keep running on the FIFO
                        del bufs[fd]
                        continue
                    bufs[fd] += d
                    while b'\n' in bufs[fd]:
                        l, bufs[fd] = bufs[fd].split(b'\n', 1)
                        control(l.decode())
                    continue
                m = next((m for m in MODULES.values() if m.master == fd), None)
                if m:
                    try:
                        m.feed(os.read(fd, 4096))
                    except OSError as e:
                        if e.errno not in (errno.EIO, errno.EAGAIN):
                            raise
    except (SystemExit, KeyboardInterrupt):
        pass
    finally:
        for port in list(MODULES):
            unplug(port)
        for f in (CTRL, DEVS):
            try:
                os.unlink(f)
            except OSError:
                pass

if __name__ == '__main__':
    main()
