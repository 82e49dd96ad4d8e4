#!/usr/bin/env python3
# Stand-in for the physical temperature-measuring device on the serial port.
# Opens a pseudo-terminal, links its slave side at LINK and answers the device
# protocol until killed. Machine id, serial code, live temperatures and stored
# sessions come from the JSON file given on the command line (see sessions.json);
# its optional "replies" map overrides the reply to a request (null: none).
#
#   usage: python3 device.py LINK SESSIONSFILE
#
# Memory: 256-byte pages. Each session starts on a fresh page (its "page" from
# the file, or the first free page after the previous session). First page:
# 00, interval (one byte, seconds), yy MM dd HH mm ss (BCD), then 4-byte
# readings, then FF FF FF FF. Unused bytes are FF.
import datetime
import json
import os
import signal
import sys
import tty

PAGE = 256
END = b"\xff\xff\xff\xff"


def encode_temp(t):
    """4 bytes that TemperatureFactory.ByteToTemperature decodes back to t.
    High nibble of byte 0 is always 1. Positive: the low 28 bits hold
    round(t*25600). Negative: the low 28 bits hold the bitwise inverse of
    round(-t*25600) (so bit 27, the decoder's sign bit, is set)."""
    m = int(round(abs(t) * 25600))
    if m >= 0x8000000:
        raise ValueError("temperature out of range: %r" % t)
    raw = m if t >= 0 else (~m) & 0x0FFFFFFF
    return (0x10000000 | raw).to_bytes(4, "big")


def bcd(n):
    return (n // 10) * 16 + n % 10


def build_memory(sessions):
    """Returns (memory bytes, list of start pages)."""
    mem = bytearray()
    starts = []
    for s in sessions:
        page = s.get("page", len(mem) // PAGE)
        if page * PAGE < len(mem):
            raise ValueError("session at page %d overlaps the previous one" % page)
        mem += b"\xff" * (page * PAGE - len(mem))
        d = datetime.datetime.strptime(s["start"], "%Y-%m-%d %H:%M:%S")
        data = bytes([0x00, s["interval"], bcd(d.year % 100), bcd(d.month),
                      bcd(d.day), bcd(d.hour), bcd(d.minute), bcd(d.second)])
        data += b"".join(encode_temp(t) for t in s["temps"]) + END
        data += b"\xff" * (-len(data) % PAGE)
        starts.append(page)
        mem += data
    return bytes(mem), starts


class Device:
    def __init__(self, conf):
        self.ident = conf.get("id", "MX-1001")
        self.serial = conf.get("serial", "SN-1")
        self.live = conf.get("live", [])
        self.live_next = 0
        self.mem, self.starts = build_memory(conf.get("sessions", []))
        self.clock_offset = datetime.timedelta(0)
        # Request -> reply text (a newline is added), or None for no reply.
        self.replies = conf.get("replies", {})

    def answer(self, req):
        """Reply bytes for one request line, or None for no reply."""
        if req in self.replies:
            reply = self.replies[req]
            return None if reply is None else (reply + "\n").encode()
        if req == "ID":
            return (self.ident + "\n").encode()
        if req == "SC":
            return (self.serial + "\n").encode()
        if req == "TV0":
            if not self.live:
                return None
            t = self.live[self.live_next % len(self.live)]
            self.live_next += 1
            return ("%.3f\n" % t).encode()
        if req == "0A":
            return b"\n"
        if req == "RT":
            now = datetime.datetime.now() + self.clock_offset
            return (now.strftime("%d,%m,%y,%H,%M,%S") + "\n").encode()
        if req.startswith("RT"):
            try:
                t = datetime.datetime.strptime(req[2:], "%d,%m,%y,%H,%M,%S")
            except ValueError:
                return None
            self.clock_offset = t - datetime.datetime.now()
            return b"OK\n"
        if req == "LS":
            return ("%d\n" % len(self.starts)).encode()
        if req.startswith("LS") and req[2:].isdigit():
            n = int(req[2:])
            if 1 <= n <= len(self.starts):
                return ("%d\n" % self.starts[n - 1]).encode()
            return None
        if req.startswith("FR") and req[2:].isdigit():
            p = int(req[2:]) * PAGE
            return self.mem[p:p + PAGE].ljust(PAGE, b"\xff")
        return None


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: device.py LINK SESSIONSFILE")
    link, conf_path = sys.argv[1], sys.argv[2]
    with open(conf_path) as f:
        dev = Device(json.load(f))

    master, slave = os.openpty()
    tty.setraw(slave)
    slave_path = os.ttyname(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(slave_path, link)

    def remove_link():
        if os.path.islink(link) and os.readlink(link) == slave_path:
            os.remove(link)

    def stop(*_):
        remove_link()
        os._exit(0)
    for sig in (signal.SIGTERM, signal.SIGINT, signal.SIGHUP):
        signal.signal(sig, stop)

    print("device ready at " + link, flush=True)
    buf = b""
    try:
        while True:
            # The slave stays open here too, so the master never sees EOF
            # between clients.
            buf += os.read(master, 4096)
            while b"\n" in buf:
                line, buf = buf.split(b"\n", 1)
                req = line.decode("ascii", "replace").strip()
                reply = dev.answer(req)
                if reply is not None:
                    os.write(master, reply)
    finally:
        remove_link()


if __name__ == "__main__":
    main()
