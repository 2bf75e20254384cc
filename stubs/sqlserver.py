# Stand-in for SQL Server: answers System.Data.SqlClient over TDS 7.4 on 127.0.0.1:1433 for the one
# stored procedure the site calls, GetListByPage, computed from the SQLite file named on the command line.
import socketserver, sqlite3, struct, sys

COLL = b'\x09\x04\xd0\x00\x34'  # SQL_Latin1_General_CP1_CI_AS, code page 1252
DONE = struct.pack('<BHHQ', 0xFD, 0, 0, 0)

def name(s):
    return bytes([len(s)]) + s.encode('utf-16-le')

def params(d):
    i = struct.unpack_from('<I', d)[0]  # past ALL_HEADERS
    n = struct.unpack_from('<H', d, i)[0]
    assert d[i + 2:i + 2 + 2 * n].decode('utf-16-le') == 'GetListByPage'
    i += 4 + 2 * n
    p = {}
    while i < len(d):
        n = d[i]
        key = d[i + 3:i + 1 + 2 * n].decode('utf-16-le')  # without '@'
        i += 2 + 2 * n
        if d[i] == 0xA7:  # VarChar: type, max length, collation, length, bytes
            n = struct.unpack_from('<H', d, i + 8)[0]
            p[key] = None if n == 0xFFFF else d[i + 10:i + 10 + n].decode('cp1252')
            i += 10 + n % 0xFFFF
        else:  # IntN: type, max length, length, bytes
            n = d[i + 2]
            p[key] = int.from_bytes(d[i + 3:i + 3 + n], 'little', signed=True) if n else None
            i += 3 + n
    return p

def result(cur):
    rows = cur.fetchall()
    cols = [c[0] for c in cur.description]
    ints = [isinstance(next((r[j] for r in rows if r[j] is not None), ''), int) for j in range(len(cols))]
    out = struct.pack('<BH', 0x81, len(cols))
    for c, isint in zip(cols, ints):
        out += struct.pack('<IH', 0, 1) + (b'\x26\x08' if isint else b'\xe7\x40\x1f' + COLL) + name(c)
    for r in rows:
        out += b'\xd1'
        for v, isint in zip(r, ints):
            if v is None:
                out += b'\x00' if isint else b'\xff\xff'
            elif isint:
                out += b'\x08' + struct.pack('<q', v)
            else:
                v = str(v).encode('utf-16-le')
                out += struct.pack('<H', len(v)) + v
    return out + struct.pack('<BHHQ', 0xFF, 0x11, 0xC1, len(rows))

def page(p):
    db = sqlite3.connect(sys.argv[1])
    where = ' WHERE ' + p['Where'] if p['Where'] else ''
    out = b''
    if p['IsCount'] == 1:
        out += result(db.execute('SELECT COUNT(*) FROM ' + p['Table'] + where))
    sql = 'SELECT ' + p['Field'] + ' FROM ' + p['Table'] + where
    if p['GroupBy']:
        sql += ' GROUP BY ' + p['GroupBy']
    sql += ' ORDER BY ' + (p['OrderBy'] or p['PrimaryKeyField']) + ' LIMIT ? OFFSET ?'
    out += result(db.execute(sql, (p['PageSize'], (p['PageIndex'] - 1) * p['PageSize'])))
    db.close()
    return out + struct.pack('<BHHQ', 0xFE, 0, 0, 0)

class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            data = b''
            while True:
                head = self.rfile.read(8)
                if len(head) < 8:
                    return
                kind, status, n = struct.unpack('>BBH', head[:4])
                data += self.rfile.read(n - 8)
                if status & 1:
                    break
            if kind == 0x12:  # PRELOGIN: version, ENCRYPTION = not supported
                out = b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff\x0f\x00\x00\x00\x00\x00\x02'
            elif kind == 0x10:  # LOGIN7
                ack = b'\x01\x74\x00\x00\x04' + name('stub') + bytes(4)
                out = b'\xe3\x08\x00\x07\x05' + COLL + b'\x00' + b'\xad' + struct.pack('<H', len(ack)) + ack + DONE
            else:  # RPC
                out = page(params(data))
            for i in range(0, len(out), 4000):
                part = out[i:i + 4000]
                self.wfile.write(struct.pack('>BBHHBB', 4, i + 4000 >= len(out), len(part) + 8, 0, 1, 0) + part)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
