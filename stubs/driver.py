#!/usr/bin/env python3
"""Stand-in for an LED driver on its serial link (PortCom, 9600 8N1), on a pseudo-terminal. It
keeps a memory of what is written to it and answers reads from that memory, sized as
MyCmd.command() parses each reply; its first values come from a data file (driver.json).

Frames both ways: 3A c1 c2 n payload[n] cs 0D 0A (framing shared with nfc_reader.py). The link
is a single wire: every byte the program sends comes back to it first (the echo that PortCom's
driver probe expects and its receive path drops), then the driver's answer.
  A0 xx payload  -> A1 xx 55     stores the payload, see Driver.write
  A2 xx          -> A3 xx data   the stored payload of xx (01: the driver information)
  3A xx          -> 3B xx data   live readings (NB)
  35 0B          -> 36 0B data   info code
  3C 00 level    -> 3D 00 55     NB dim level, read back by 3A 05
Anything else gets no answer. Each frame taken is printed as "rx c1 c2 payload" (hex).

Data file: "info" holds the fields of the A3 01 payload (INFO, big-endian numbers), "regs" the
other A3 payloads and "nb" the 3B and 36 ones (keyed by the request, e.g. "3A05"), in hex.
With --registry DIR the pty is listed in Mono's file registry under DIR as DRV0. It prints the pty's path once ready and runs until --timeout
seconds pass or its parent ends.
With --boot IMAGE the driver starts held in its bootloader (bootloader.py, at 4800 on its line,
with the echo), which keeps the image written in IMAGE; after the run command it is the driver.

Usage: driver.py [--data FILE] [--registry DIR] [--timeout S] [--boot IMAGE [--boot-id HEX]
                 [--boot-version N]]
"""
import argparse, json, os
from bootloader import Bootloader
from nfc_reader import frame, open_port, serve

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "driver.json")

# The A3 01 payload as command() reads it, and the two writes that set its fields (set_para,
# set_ratio in FormMain.3.cs).
INFO = [("ratio", 2), ("dimtype", 1), ("mask", 1), ("model", 2), ("gtin", 6), ("vout", 2),
        ("iout", 2), ("fw", 1), ("mode", 1), ("life", 1), ("ipwm", 1), ("npot", 1),
        ("power", 2), ("adcdiv", 1), ("adp", 1), ("dsn", 4), ("pin", 2), ("nout", 1)]
WRITES = {0x00: [("ratio", 2), ("dimtype", 1), ("mask", 1), ("model", 2), ("gtin", 6),
                 ("imax", 2), ("vmax", 2), ("dtc", 1), ("power", 2), ("life", 1), ("ipwm", 1),
                 ("npot", 1), ("adcdiv", 1), ("dsn", 4)],
          0x01: [("ratio", 2), ("dimtype", 1), ("mask", 1), ("power", 2)]}
# Calibration tables (Vout, Iout, 0-10 V, Pin, PF, Vin): the first payload byte is a step
# 0..9 the driver runs at (nothing kept), or 10, followed by the table to keep.
TABLES = (0x02, 0x03, 0x07, 0x19, 0x1A, 0x1B)
RUN_MODES = (64, 128)  # A0 10 A5 5A 00 mode: MTO, USER; other masks (erase data) kept as written


def fields(layout, payload):
    out, i = {}, 0
    for name, size in layout:
        if i + size <= len(payload):
            out[name] = bytes(payload[i:i + size])
        i += size
    return out


class Driver:
    """The driver running its program: answer() takes one request and returns the reply."""

    def __init__(self, data):
        self.info = {name: data["info"].get(name, 0).to_bytes(size, "big") for name, size in INFO}
        self.regs = {int(k, 16): bytearray.fromhex(v) for k, v in data["regs"].items()}
        self.nb = {int(k, 16): bytearray.fromhex(v) for k, v in data["nb"].items()}

    def write(self, c2, p):
        if c2 in WRITES:
            self.info.update(fields(WRITES[c2], p))
        elif c2 in TABLES:
            if p[:1] == b"\x0a":
                self.regs[c2] = bytearray(p[1:])
        elif c2 == 0x10 and p[:2] == b"\xa5\x5a" and len(p) == 4 and p[3] in RUN_MODES:
            self.info["mode"] = p[3:4]
        else:
            reg = self.regs.setdefault(c2, bytearray())
            reg[:len(p)] = p

    def read(self, c2):
        if c2 == 0x01:
            return b"".join(self.info[name] for name, _ in INFO)
        return self.regs.get(c2)

    def answer(self, c1, c2, p):
        print("rx %02X %02X %s" % (c1, c2, p.hex().upper()), flush=True)
        if c1 == 0xA0:
            self.write(c2, p)
            return frame(0xA1, c2, b"\x55")
        if c1 == 0xA2 and not p and self.read(c2) is not None:
            return frame(0xA3, c2, self.read(c2))
        if c1 == 0x3C and c2 == 0x00 and len(p) == 1:
            self.nb[0x3A05] = bytearray(p)
            return frame(0x3D, 0x00, b"\x55")
        data = self.nb.get(c1 << 8 | c2) if c1 in (0x3A, 0x35) and not p else None
        return None if data is None else frame(c1 + 1, c2, data)


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--data", default=DATA)
    ap.add_argument("--registry")
    ap.add_argument("--timeout", type=float, default=600)
    ap.add_argument("--boot")
    ap.add_argument("--boot-id", type=lambda s: int(s, 16), default=0x00B05720)
    ap.add_argument("--boot-version", type=lambda s: int(s, 0), default=0x11)
    a = ap.parse_args()
    boot = Bootloader(a.boot, a.boot_id, a.boot_version, True) if a.boot else None
    with open(a.data) as f:
        device = Driver(json.load(f))
    serve(open_port(a.registry, "DRV0"), device.answer, a.timeout, boot, True)


if __name__ == "__main__":
    main()
