#!/usr/bin/env python3
"""Stand-in for the vendor's server (update, licence, model catalogue and file server).

MyUtil posts a record's JSON to the address in the program's "server" setting; the record's
"tag" is the request code (enum_const CODE_SW 2, CODE_MODEL 3, CODE_PART 4). Answers come from
the data folder:
  sw.txt            smid,ver,file per line: CODE_SW answers the newest record for the smid,
                    with url files/<file> and the md5 of that file
  models-<uid>.txt  Models.getstring() lines: CODE_MODEL answers the lines of the group in "uid"
  files/            served by GET /files/<name>
The licence server always refuses: CODE_PART answers the record with sta 2.
Usage: vendor_server.py [--data DIR] [--port N]   (listens on 127.0.0.1 only)
"""
import argparse, hashlib, json, os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

CODE_SW, CODE_MODEL, CODE_PART = 2, 3, 4


def read_lines(path):
    if not os.path.exists(path):
        return []
    with open(path, encoding="utf-8") as f:
        return [l.strip() for l in f if l.strip() and not l.startswith("#")]


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype="application/json"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        name = os.path.basename(self.path.split("?")[0])
        path = os.path.join(self.server.data, "files", name)
        if not self.path.startswith("/files/") or not os.path.isfile(path):
            return self.reply(404, b"", "text/plain")
        with open(path, "rb") as f:
            self.reply(200, f.read(), "application/octet-stream")

    def do_POST(self):
        req = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        tag = req.get("tag")
        if tag == CODE_SW:
            return self.reply(200, json.dumps(self.software(req.get("smid"))).encode())
        if tag == CODE_MODEL:
            lines = read_lines(os.path.join(self.server.data, "models-%d.txt" % req.get("uid", 0)))
            return self.reply(200, "\n".join(lines).encode(), "text/plain")
        if tag == CODE_PART:
            req["sta"] = 2
            return self.reply(200, json.dumps(req).encode())
        self.reply(400, b"{}")

    def software(self, smid):
        best = {"tag": CODE_SW, "smid": smid, "ver": 0, "url": None, "md5": None}
        for line in read_lines(os.path.join(self.server.data, "sw.txt")):
            sid, ver, name = line.split(",")
            path = os.path.join(self.server.data, "files", name)
            if sid == smid and int(ver) > best["ver"] and os.path.isfile(path):
                with open(path, "rb") as f:
                    md5 = hashlib.md5(f.read()).hexdigest()
                best.update(ver=int(ver), url="files/" + name, md5=md5)
        return best

    def log_message(self, *args):
        pass


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "server"))
    ap.add_argument("--port", type=int, default=8765)
    a = ap.parse_args()
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.data = a.data
    print("vendor server on port %d, data %s" % (srv.server_address[1], a.data), flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
