# Stand-in for SQL Server: speaks enough TDS 7.4 for System.Data.SqlClient and runs each batch in one in-memory sqlite3 database.
import socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
lock = threading.Lock()
COLLATION = b"\x09\x04\xd0\x00\x34"


def name(s, count="<B"):
    return struct.pack(count, len(s)) + s.encode("utf-16-le")


def token(kind, body):
    return struct.pack("<BH", kind, len(body)) + body


def done(status=0, count=None):
    return struct.pack("<BHHQ", 0xFD, status | (count is not None) * 0x10, 0, count or 0)


LOGIN = token(0xAD, b"\x01\x74\x00\x00\x04" + name("") + b"\0\0\0\0") + done()


def error(message):
    return token(0xAA, struct.pack("<IBB", 50000, 1, 16) + name(message, "<H") + name("") + name("") + b"\0\0\0\0") + done(2)


def column_type(values):
    if any(isinstance(v, str) for v in values) or all(v is None for v in values):
        return str
    return float if any(isinstance(v, float) for v in values) else int


def value(kind, v):
    if kind is str:
        if v is None:
            return b"\xff" * 8
        data = str(v).encode("utf-16-le")
        return struct.pack("<Q", len(data)) + (struct.pack("<I", len(data)) + data if data else b"") + b"\0\0\0\0"
    if v is None:
        return b"\0"
    return b"\x08" + struct.pack("<q" if kind is int else "<d", v)


def result(names, rows):
    kinds = [column_type(c) for c in zip(*rows)] if rows else [str] * len(names)
    out = struct.pack("<BH", 0x81, len(names))
    for n, kind in zip(names, kinds):
        info = {int: b"\x26\x08", float: b"\x6d\x08", str: b"\xe7\xff\xff" + COLLATION}[kind]
        out += struct.pack("<IH", 0, 1) + info + name(n)
    for row in rows:
        out += b"\xd1" + b"".join(value(k, v) for k, v in zip(kinds, row))
    return out + done()


def batch(sql):
    dml = (sql.split() or [""])[0].lower() in ("insert", "update", "delete", "replace", "with")
    with lock:
        try:
            before = db.total_changes
            cur = db.execute(sql)
            if cur.description:
                return result([d[0] for d in cur.description], cur.fetchall())
            return done(count=db.total_changes - before if dml else None)
        except sqlite3.Error as e:
            return error(str(e))


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            data = b""
            while True:
                head = self.rfile.read(8)
                if len(head) < 8:
                    return
                kind, status, length = struct.unpack(">BBH", head[:4])
                data += self.rfile.read(length - 8)
                if status & 1:
                    break
            if kind == 18:
                self.send(b"\x01\x00\x06\x00\x01\xff\x02")
            elif kind == 16:
                self.send(LOGIN)
            elif kind == 1:
                self.send(batch(data[struct.unpack("<I", data[:4])[0]:].decode("utf-16-le")))

    def send(self, data):
        for i in range(0, len(data), 4088):
            part = data[i:i + 4088]
            last = i + 4088 >= len(data)
            self.wfile.write(struct.pack(">BBHHBB", 4, last, len(part) + 8, 0, i // 4088 + 1 & 255, 0) + part)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer.daemon_threads = True
socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
