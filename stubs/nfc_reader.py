#!/usr/bin/env python3
"""Stand-in for a serial NFC reader (the "SP" reader that MyComR and MyNFC talk to, 115200 8N1)
with a tag lying on it. It opens a pseudo-terminal and answers the reader protocol from the tag
it keeps; nothing is canned.

Frames both ways: 3A c1 c2 n payload[n] cs 0D 0A, cs = (c1+c2+n+sum(payload)) & 0xFF. Requests
may be followed by a port byte, which is skipped (bytes before a 3A are dropped). Key = the
8 bytes 00 00 00 00 A5 5A 45 67.
  A9 01 key                 -> AA 01 reader name, ending in "Fw Vx.y"
  A9 02 key                 -> AA 02 the tag's 8-byte uid (inventory)
  A9 03 uid addr(2) count   -> AA 03 uid addr data[count]     tag memory, byte address
  A7 03 uid addr(2) data    -> A8 03 uid addr status          status 00 = written, 01 = out of range
  A9 05 / A7 05             the same on the tag's configuration registers (mailbox mode: reg 13)
  A9 06 / A7 06             the same on its dynamic registers, 0 at start; bit 0 of reg 13
                            (mailbox on) would come from a driver wired to the tag, none here,
                            so MyNFC takes it as a plain memory tag
The reboot command 3A A7 01 01 01 AA 0D 0A (PortNfc.reboot) gets no answer: the reader goes into
its bootloader (bootloader.py: device id --boot-id, version --boot-version, the image kept in the
file --fw, TAG.fw by default) until that is told to run.
A request for another uid or with a wrong key, and a read out of range, get no answer.

With several TAG files the first lies on the reader; each SIGUSR1 takes it off and puts the next
one on (after the last, none: inventory answers no uid). Tag i has the uid --uid + i.

The tag memory is the file TAG (written back after every block write, before the answer). A
missing TAG is created: 512 bytes starting with an A3 01 frame whose 29-byte payload is the first
29 bytes of driver.py's, from its first values (driver.json), but for the model id (bytes 4-5,
--model) and the driver version (byte 16, --drv). With --registry DIR the pty is listed in
Mono's file registry under DIR (HKLM\\Hardware\\DeviceMap\\SerialComm, for MONO_REGISTRY_PATH).
It prints the pty's path once ready and runs until --timeout seconds pass or its parent ends.

Usage: nfc_reader.py TAG [TAG...] [--uid HEX16] [--registry DIR] [--timeout S] [--drv N]
                     [--model N] [--fw FILE] [--boot-id HEX] [--boot-version N]
"""
import argparse, json, os, select, signal, time, tty
from bootloader import Bootloader

KEY = bytes.fromhex("00000000A55A4567")
NAME = b"NFC stand-in reader Fw V1.2"


def frame(c1, c2, payload):
    body = bytes([c1, c2, len(payload)]) + bytes(payload)
    return b"\x3a" + body + bytes([sum(body) & 0xFF]) + b"\r\n"


def frames(buf):
    """Takes every whole, valid frame off the front of buf (a bytearray)."""
    while True:
        start = buf.find(b"\x3a")
        del buf[:start if start >= 0 else len(buf)]
        if len(buf) < 4 or len(buf) < buf[3] + 7:
            return
        f = bytes(buf[:buf[3] + 7])
        if f[-2:] == b"\r\n" and f[-3] == sum(f[1:-3]) & 0xFF:
            del buf[:len(f)]
            yield f[1], f[2], f[4:-3]
        else:
            del buf[:1]


class Tag:
    def __init__(self, path, uid, drv, model):
        self.path, self.uid = path, uid
        if not os.path.exists(path):
            import driver  # here, as driver.py imports this file
            with open(driver.DATA) as f:
                first = driver.Driver(json.load(f))
            first.info.update(model=model.to_bytes(2, "big"), fw=bytes([drv]))
            mem = frame(0xA3, 0x01, first.read(0x01)[:29])
            self.save(mem + bytes(512 - len(mem)))
        with open(path, "rb") as f:
            self.mem = bytearray(f.read())
        self.regs = {0x05: bytearray(256), 0x06: bytearray(256)}

    def save(self, data):
        with open(self.path + ".new", "wb") as f:
            f.write(data)
        os.replace(self.path + ".new", self.path)

    def answer(self, c1, c2, p):
        if c1 not in (0xA9, 0xA7) or len(p) < 11 or p[:8] != self.uid:
            return None
        mem = self.mem if c2 == 0x03 else self.regs.get(c2)
        addr, data = int.from_bytes(p[8:10], "big"), p[10:]
        if mem is None:
            return None
        if c1 == 0xA9:
            if len(data) != 1 or addr + data[0] > len(mem):
                return None
            return frame(0xAA, c2, p[:10] + mem[addr:addr + data[0]])
        if addr + len(data) > len(mem):
            return frame(0xA8, c2, p[:10] + b"\x01")
        mem[addr:addr + len(data)] = data
        if mem is self.mem:
            self.save(self.mem)
        return frame(0xA8, c2, p[:10] + b"\x00")


def answer(tag, c1, c2, p):
    """The reader's answer to a request, with tag (or None) on it."""
    if c1 == 0xA9 and c2 in (0x01, 0x02):
        if p != KEY:
            return None
        return frame(0xAA, 0x01, NAME) if c2 == 0x01 else frame(0xAA, 0x02, tag.uid if tag else b"")
    return tag.answer(c1, c2, p) if tag else None


def open_port(registry, name):
    """Opens the pty, lists it as name in Mono's file registry under registry (when given) and
    prints its path; returns the master side."""
    master, slave = os.openpty()  # the slave stays open here too, so the master never sees EIO
    tty.setraw(slave)
    path = os.ttyname(slave)
    if registry:
        d = os.path.join(registry, "LocalMachine", "hardware", "devicemap", "serialcomm")
        os.makedirs(d, exist_ok=True)
        with open(os.path.join(d, "values.xml"), "w") as f:
            f.write('<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' % (name, path))
    print(path, flush=True)
    return master


def serve(master, answer, timeout, boot=None, echo=False):
    """Runs the line until timeout seconds pass or the parent ends: each frame that comes in goes
    to answer(c1, c2, p) and its reply goes out; a Bootloader as reply, like boot, takes every
    byte while it runs. With echo every byte comes back first (a driver's single wire)."""
    parent, end, buf = os.getppid(), time.monotonic() + timeout, bytearray()
    while time.monotonic() < end and os.getppid() == parent:
        if not select.select([master], [], [], 0.5)[0]:
            continue
        data = os.read(master, 4096)
        if boot and boot.running:
            os.write(master, boot.feed(data))
            continue
        if echo:
            os.write(master, data)
        buf += data
        for c1, c2, p in frames(buf):
            reply = answer(c1, c2, p)
            if isinstance(reply, Bootloader):
                boot = reply
                buf.clear()
                break
            if reply:
                os.write(master, reply)


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("tags", nargs="+")
    ap.add_argument("--uid", default="E0040150A1B2C3D4")
    ap.add_argument("--registry")
    ap.add_argument("--timeout", type=float, default=600)
    ap.add_argument("--drv", type=lambda s: int(s, 0), default=0x25)
    ap.add_argument("--model", type=lambda s: int(s, 0), default=0x0102)
    ap.add_argument("--fw")
    ap.add_argument("--boot-id", type=lambda s: int(s, 16), default=0xA55A0103)
    ap.add_argument("--boot-version", type=lambda s: int(s, 0), default=0x10)
    a = ap.parse_args()
    uid = int(a.uid, 16)
    tags = [Tag(t, (uid + i).to_bytes(8, "big"), a.drv, a.model) for i, t in enumerate(a.tags)]
    tags.append(None)
    signal.signal(signal.SIGUSR1, lambda *_: tags.pop(0) if tags[0] else None)

    def reply(c1, c2, p):
        if (c1, c2, p) == (0xA7, 0x01, b"\x01"):
            return Bootloader(a.fw or a.tags[0] + ".fw", a.boot_id, a.boot_version, False)
        return answer(tags[0], c1, c2, p)

    serve(open_port(a.registry, "NFC0"), reply, a.timeout)


if __name__ == "__main__":
    main()
