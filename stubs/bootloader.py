#!/usr/bin/env python3
"""Stand-in for the bootloader of the LED drivers and of the serial NFC reader: the device side
of MyDlfw's protocol. A device stand-in switches into it: nfc_reader.py after the reboot command
PortNfc.reboot sends, driver.py when started held in its bootloader (--boot).
It answers from its own state (device id, version, config words, packet index, image); nothing
is canned.

A request is 64 bytes: command word, packet index, payload, zero padding (words little-endian);
bytes before a frame's 5A A5 start are dropped. Command words end in A55A; their top byte:
  AE connect       -> device id           A4 sync          payload: packet index
  A6 version       -> version (1 byte)    B1 device id     -> device id
  A2 read config   -> config words 0, 1   A1 write config  payload: words 0, 1 -> stored words
  A3 erase         image and config erased (FF)
  A0 program       payload: start address, total length, then the first image bytes
  A7 program on    payload: the next image bytes, up to the total length
  FF resend        -> plain reply         AB run           no reply; the bootloader ends
A reply is 16 bytes: the sum of the request's 64 bytes (2 bytes), 2 zero bytes, the packet
index (the synced one plus one, counting on by two each request), 8 data bytes. With --echo
the request's 64 bytes come back first, 80 bytes in all, as on a driver's line (MyDlfw reads
80 bytes from a driver and takes the last 16 as the reply).
The image written is kept in the file IMAGE, written back after each program request, from the
start address on.
"""
import os, struct

ERASED = 0xFFFFFFFF


class Bootloader:
    def __init__(self, image, devid, version, echo):
        self.path, self.devid, self.version, self.echo = image, devid, version, echo
        self.config, self.index, self.image, self.end = [ERASED, ERASED], 0, bytearray(), 0
        self.buf, self.running = bytearray(), True

    def save(self):
        with open(self.path + ".new", "wb") as f:
            f.write(self.image)
        os.replace(self.path + ".new", self.path)

    def feed(self, data):
        """Takes bytes off the line; returns the reply bytes to send."""
        self.buf += data
        out = b""
        while self.running:
            start = self.buf.find(b"\x5a\xa5")
            del self.buf[:start if start >= 0 else max(len(self.buf) - 1, 0)]
            if start < 0 or len(self.buf) < 64:
                break
            req = bytes(self.buf[:64])
            del self.buf[:64]
            out += self.request(req)
        return out

    def request(self, req):
        cmd, p, data = req[3], req[8:], b""
        if cmd == 0xAB:
            self.running = False
            return b""
        if cmd == 0xA4:
            self.index = struct.unpack_from("<I", p)[0]
        elif cmd in (0xAE, 0xB1):
            data = struct.pack("<I", self.devid)
        elif cmd == 0xA6:
            data = bytes([self.version])
        elif cmd in (0xA1, 0xA2):
            if cmd == 0xA1:
                self.config = list(struct.unpack_from("<II", p))
            data = struct.pack("<II", *self.config)
        elif cmd == 0xA3:
            self.config, self.image = [ERASED, ERASED], bytearray(b"\xff" * len(self.image))
            self.save()
        elif cmd in (0xA0, 0xA7):
            if cmd == 0xA0:
                self.image, self.end, p = bytearray(), struct.unpack_from("<I", p, 4)[0], p[8:]
            n = min(len(p), self.end - len(self.image))
            self.image += p[:n]
            self.save()
        elif cmd != 0xFF:
            return b""
        reply = struct.pack("<HHI", sum(req) & 0xFFFF, 0, (self.index + 1) & ERASED)
        reply += data.ljust(8, b"\0")
        self.index = (self.index + 2) & ERASED
        return (req if self.echo else b"") + reply

