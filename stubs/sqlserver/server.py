#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, which these machines cannot have.

A small TDS server on 127.0.0.1:1433 that hands each statement on to SQLite, with one database
file per database name in DATA_DIR. When it creates a database file, it runs SCHEMA_SQL (T-SQL)
into it. Logins with integrated security go through SPNEGO/NTLM, and any credential is taken.
It serves SQL batches, sp_executesql with Int, VarChar, NVarChar, DateTime and Bit parameters,
and local transactions, translating the T-SQL only as far as SQLite needs.

usage: server.py DATA_DIR SCHEMA_SQL
"""
import datetime
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading
import time

HOST, PORT = '127.0.0.1', 1433
PACKET_SIZE = 4096
COLLATION = b'\x09\x04\xd0\x00\x34'
EPOCH = datetime.datetime(1900, 1, 1)


# ---- T-SQL to SQLite ---------------------------------------------------------------------

LITERAL = re.compile(r"('(?:[^']|'')*'|--[^\n]*)")
SEPARATOR = re.compile(r';|\n\s*\n|^[ \t]*GO[ \t]*\r?$', re.M | re.I)
TRANSLATIONS = [
    (re.compile(r'(\[dbo\]|\bdbo)\.', re.I), ''),
    (re.compile(r'\bSCOPE_IDENTITY\(\)', re.I), 'last_insert_rowid()'),
    (re.compile(r'\bCONVERT\(\s*(\w+)\s*,\s*([^()]*(?:\([^()]*\))?[^()]*)\)', re.I), r'CAST(\2 AS \1)'),
    (re.compile(r'\bint\s+IDENTITY\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?(?:\s+NOT\s+NULL)?\s+PRIMARY\s+KEY', re.I),
     'INTEGER PRIMARY KEY AUTOINCREMENT'),
]


def split_batch(sql):
    """Translates a batch outside its string literals and comments and splits it into statements
    at semicolons, blank lines and GO lines."""
    statements, current = [], ''
    for n, part in enumerate(LITERAL.split(sql)):
        if n % 2:
            current += part
            continue
        for pattern, replacement in TRANSLATIONS:
            part = pattern.sub(replacement, part)
        pieces = SEPARATOR.split(part)
        current += pieces[0]
        for piece in pieces[1:]:
            statements.append(current)
            current = piece
    statements.append(current)
    return [statement for statement in statements if statement.strip()]


# ---- values --------------------------------------------------------------------------------

def datetime_text(data):
    """A TDS datetime (days since 1900, 1/300 s ticks) as the text that SQLite stores."""
    days, ticks = struct.unpack('<iI', data)
    moment = EPOCH + datetime.timedelta(days=days, milliseconds=(ticks * 10 + 1) // 3)
    return moment.strftime('%Y-%m-%d %H:%M:%S.') + '%03d' % (moment.microsecond // 1000)


def datetime_bytes(text):
    year, month, day, hour, minute, second, fraction = re.match(
        r'(\d{4})-(\d\d)-(\d\d)(?:[ T](\d\d):(\d\d)(?::(\d\d)(\.\d+)?)?)?', text).groups()
    days = (datetime.datetime(int(year), int(month), int(day)) - EPOCH).days
    seconds = int(hour or 0) * 3600 + int(minute or 0) * 60 + int(second or 0)
    return struct.pack('<iI', days, seconds * 300 + round(float(fraction or 0) * 300))


def read_value(payload, i):
    """Reads one RPC parameter's TYPE_INFO and value at i; returns the value and the next offset."""
    kind = payload[i]
    if kind in (0x26, 0x68, 0x6F):  # INTN, BITN, DATETIMN: max length, length, value
        length = payload[i + 2]
        data = payload[i + 3:i + 3 + length]
        i += 3 + length
        if not length:
            return None, i
        if kind == 0x6F:
            return datetime_text(data), i
        return int.from_bytes(data, 'little', signed=kind == 0x26), i
    if kind in (0xA7, 0xE7):  # BIGVARCHAR, NVARCHAR: max length, collation, value
        max_length = struct.unpack_from('<H', payload, i + 1)[0]
        i += 8
        if max_length == 0xFFFF:  # PLP: total length, then chunks up to a zero-length one
            total = struct.unpack_from('<Q', payload, i)[0]
            i += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, i
            data = b''
            while True:
                length = struct.unpack_from('<I', payload, i)[0]
                data += payload[i + 4:i + 4 + length]
                i += 4 + length
                if not length:
                    break
        else:
            length = struct.unpack_from('<H', payload, i)[0]
            i += 2
            if length == 0xFFFF:
                return None, i
            data = payload[i:i + length]
            i += length
        return data.decode('utf-16-le' if kind == 0xE7 else 'cp1252'), i
    raise ValueError('parameter type 0x%02X is not served' % kind)


# ---- tokens --------------------------------------------------------------------------------

def b_varchar(text):
    data = text.encode('utf-16-le')
    return bytes([len(data) // 2]) + data


def us_length(data):
    """Data after its USHORT length in bytes."""
    return struct.pack('<H', len(data)) + data


def token(code, body):
    return bytes([code]) + struct.pack('<H', len(body)) + body


def done(status=0, count=0, curcmd=0, code=0xFD):
    """DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 0x01 more, 0x02 error,
    0x10 count valid, 0x20 attention."""
    return struct.pack('<BHHQ', code, status, curcmd, count)


def error(message):
    text = message.encode('utf-16-le')
    return token(0xAA, struct.pack('<iBBH', 50000, 1, 16, len(text) // 2) + text
                 + b_varchar('sqlserver stand-in') + b_varchar('') + struct.pack('<i', 1))


# Result column kinds: TYPE_INFO, a NULL, and the encoding of a value that is not NULL.
COLUMNS = {
    'int': (b'\x26\x04', b'\x00', lambda value: b'\x04' + struct.pack('<i', int(value))),
    'bit': (b'\x68\x01', b'\x00', lambda value: b'\x01' + bytes([1 if value else 0])),
    'float': (b'\x6d\x08', b'\x00', lambda value: b'\x08' + struct.pack('<d', float(value))),
    'datetime': (b'\x6f\x08', b'\x00', lambda value: b'\x08' + datetime_bytes(str(value))),
    'varchar': (b'\xa7\x40\x1f' + COLLATION, b'\xff\xff',
                lambda value: us_length(str(value).encode('cp1252', 'replace'))),
    'nvarchar': (b'\xe7\x40\x1f' + COLLATION, b'\xff\xff', lambda value: us_length(str(value).encode('utf-16-le'))),
}
DECLARED = [('INT', 'int'), ('NVARCHAR', 'nvarchar'), ('NCHAR', 'nvarchar'), ('CHAR', 'varchar'),
            ('TEXT', 'varchar'), ('DATE', 'datetime'), ('BIT', 'bit'), ('REAL', 'float'),
            ('FLOA', 'float'), ('DOUB', 'float')]


def column_kind(declared, values):
    """The kind of a result column: from the declared type of the table column of that name,
    else from its first value that is not NULL."""
    for word, kind in DECLARED:
        if word in (declared or '').upper():
            return kind
    value = next((value for value in values if value is not None), None)
    return {int: 'int', float: 'float'}.get(type(value), 'nvarchar')


def result_set(names, rows, declared):
    kinds = [column_kind(declared.get(name.upper()), [row[n] for row in rows]) for n, name in enumerate(names)]
    out = b'\x81' + struct.pack('<H', len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack('<IH', 0, 1) + COLUMNS[kind][0] + b_varchar(name)  # flags: nullable
    for row in rows:
        out += b'\xd1' + b''.join(COLUMNS[kind][1] if value is None else COLUMNS[kind][2](value)
                                  for kind, value in zip(kinds, row))
    return out


# ---- NTLM in SPNEGO ------------------------------------------------------------------------

def der(tag, body):
    length = len(body)
    if length < 128:
        size = bytes([length])
    elif length < 256:
        size = bytes([0x81, length])
    else:
        size = b'\x82' + struct.pack('>H', length)
    return bytes([tag]) + size + body


def ntlm_challenge(negotiate):
    """A NegTokenResp holding an NTLM CHALLENGE that answers the client's NEGOTIATE."""
    start = negotiate.find(b'NTLMSSP\x00')
    client_flags = struct.unpack_from('<I', negotiate, start + 12)[0]
    target = 'WORKGROUP'.encode('utf-16-le')
    info = b''
    for av_id, text in ((2, 'WORKGROUP'), (1, 'LOCALHOST'), (4, 'workgroup'), (3, 'localhost')):
        data = text.encode('utf-16-le')
        info += struct.pack('<HH', av_id, len(data)) + data
    filetime = int((time.time() + 11644473600) * 10000000)
    info += struct.pack('<HHQ', 7, 8, filetime) + struct.pack('<HH', 0, 0)
    challenge = (b'NTLMSSP\x00' + struct.pack('<IHHI', 2, len(target), len(target), 56)
                 + struct.pack('<I', (client_flags & 0xE2088235) | 0x00810201) + os.urandom(8) + bytes(8)
                 + struct.pack('<HHI', len(info), len(info), 56 + len(target))
                 + b'\x0a\x00\x63\x45\x00\x00\x00\x0f' + target + info)
    mechanism = der(0xA1, b'\x06\x0a\x2b\x06\x01\x04\x01\x82\x37\x02\x02\x0a')
    return der(0xA1, der(0x30, der(0xA0, b'\x0a\x01\x01') + mechanism + der(0xA2, der(0x04, challenge))))


# ---- sessions ------------------------------------------------------------------------------

class Session(socketserver.BaseRequestHandler):
    """One client connection, with its own SQLite connection to the database it logged in to."""

    def handle(self):
        self.db = None
        self.transactions = 0
        while True:
            kind, payload = self.receive()
            if kind is None:
                break
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.login(payload)
            elif kind == 0x11:
                self.send(self.login_ack())
            elif kind == 0x01:
                sql = payload[struct.unpack_from('<I', payload)[0]:].decode('utf-16-le')
                self.send(self.execute(sql, {}, False))
            elif kind == 0x03:
                self.send(self.rpc(payload))
            elif kind == 0x0E:
                self.send(self.transaction(payload))
            elif kind == 0x06:
                self.send(done(0x20))
        if self.db:
            self.db.close()

    def receive(self):
        """One client message, put together from its packets; (None, None) at end of stream."""
        message = b''
        while True:
            header = self.receive_exactly(8)
            if header is None:
                return None, None
            message += self.receive_exactly(struct.unpack('>H', header[2:4])[0] - 8) or b''
            if header[1] & 1:
                return header[0], message

    def receive_exactly(self, count):
        data = b''
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, message):
        size = PACKET_SIZE - 8
        chunks = [message[i:i + size] for i in range(0, len(message), size)] or [b'']
        for n, chunk in enumerate(chunks, 1):
            status = 1 if n == len(chunks) else 0
            self.request.sendall(struct.pack('>BBHHBB', 4, status, len(chunk) + 8, 0, n % 256, 0) + chunk)

    def prelogin(self):
        options = [(0, b'\x0f\x00\x07\xd0\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        offset = 5 * len(options) + 1
        head, data = b'', b''
        for option, value in options:
            head += struct.pack('>BHH', option, offset + len(data), len(value))
            data += value
        return head + b'\xff' + data

    def login(self, payload):
        offset, length = struct.unpack_from('<HH', payload, 68)
        self.database = payload[offset:offset + 2 * length].decode('utf-16-le') or 'master'
        offset, length = struct.unpack_from('<HH', payload, 78)
        if length:
            self.send(token(0xED, ntlm_challenge(payload[offset:offset + length])))
        else:
            self.send(self.login_ack())

    def login_ack(self):
        self.db = self.server.open(self.database)
        return (token(0xAD, b'\x01\x74\x00\x00\x04' + b_varchar('sqlserver stand-in') + b'\x0f\x00\x07\xd0')
                + token(0xE3, b'\x01' + b_varchar(self.database) + b_varchar(''))
                + token(0xE3, b'\x07\x05' + COLLATION + b'\x00')
                + token(0xE3, b'\x02' + b_varchar('us_english') + b_varchar(''))
                + token(0xE3, b'\x04' + b_varchar(str(PACKET_SIZE)) + b_varchar(str(PACKET_SIZE)))
                + done())

    def rpc(self, payload):
        """sp_executesql: the statement, its parameter list, then the parameters by name."""
        i = struct.unpack_from('<I', payload)[0]
        length = struct.unpack_from('<H', payload, i)[0]
        if length == 0xFFFF:
            procedure = struct.unpack_from('<H', payload, i + 2)[0]
            i += 4
        else:
            procedure = payload[i + 2:i + 2 + 2 * length].decode('utf-16-le')
            i += 2 + 2 * length
        if procedure not in (10, 'sp_executesql'):
            return error('procedure %s is not served' % procedure) + done(0x02, code=0xFE)
        i += 2  # option flags
        values, names = [], []
        try:
            while i < len(payload):
                name = payload[i + 1:i + 1 + 2 * payload[i]].decode('utf-16-le')
                value, i = read_value(payload, i + 2 + 2 * payload[i])
                names.append(name.lstrip('@'))
                values.append(value)
        except ValueError as e:
            return error(str(e)) + done(0x02, code=0xFE)
        return self.execute(values[0], dict(zip(names[2:], values[2:])), True)

    def execute(self, sql, parameters, in_procedure):
        """Runs each statement of a batch; in a procedure, each ends in DONEINPROC and the whole in
        RETURNSTATUS and DONEPROC."""
        code = 0xFF if in_procedure else 0xFD
        statements = split_batch(sql)
        out = b''
        for n, statement in enumerate(statements):
            more = 0x01 if in_procedure or n < len(statements) - 1 else 0
            try:
                cursor = self.db.execute(statement, parameters)
                if cursor.description:
                    rows = cursor.fetchall()
                    declared = dict(self.db.execute(
                        "SELECT upper(p.name), p.type FROM sqlite_master AS m, pragma_table_info(m.name) AS p"
                        " WHERE m.type = 'table'").fetchall())
                    out += result_set([column[0] for column in cursor.description], rows, declared)
                    out += done(0x10 | more, len(rows), 0xC1, code)
                else:
                    out += done((0x10 if cursor.rowcount >= 0 else 0) | more, max(cursor.rowcount, 0), 0, code)
            except Exception as e:
                print('error: %s\n  in: %s' % (e, statement), file=sys.stderr, flush=True)
                return out + error(str(e)) + done(0x02, code=0xFE if in_procedure else code)
        if in_procedure:
            return out + b'\x79' + struct.pack('<i', 0) + done(code=0xFE)
        return out or done()

    def transaction(self, payload):
        """Transaction manager requests: begin (5), commit (7) and rollback (8)."""
        request = struct.unpack_from('<H', payload, struct.unpack_from('<I', payload)[0])[0]
        try:
            if request == 5:
                self.db.execute('BEGIN')
                self.transactions += 1
            elif request == 7:
                self.db.execute('COMMIT')
            elif request == 8 and self.db.in_transaction:
                self.db.execute('ROLLBACK')
            elif request != 8:
                return error('transaction request %d is not served' % request) + done(0x02)
        except sqlite3.Error as e:
            return error(str(e)) + done(0x02)
        descriptor = struct.pack('<Q', self.transactions)
        change = {5: b'\x08\x08' + descriptor + b'\x00', 7: b'\x09\x00\x08' + descriptor, 8: b'\x0a\x00\x08' + descriptor}
        return token(0xE3, change[request]) + done()


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def __init__(self, data_dir, schema):
        super().__init__((HOST, PORT), Session)
        self.data_dir, self.schema = data_dir, schema
        self.lock = threading.Lock()

    def open(self, database):
        """A connection to the database's file; a new file gets the schema script first."""
        path = os.path.join(self.data_dir, database + '.sqlite3')
        with self.lock:
            new = not os.path.exists(path)
            db = sqlite3.connect(path, timeout=30, isolation_level=None)
            db.execute('PRAGMA foreign_keys = ON')
            if new:
                with open(self.schema, encoding='utf-8') as script:
                    for statement in split_batch(script.read()):
                        db.execute(statement)
        return db


def main():
    data_dir, schema = sys.argv[1:3]
    os.makedirs(data_dir, exist_ok=True)
    server = Server(data_dir, schema)
    print('listening on %s:%d' % (HOST, PORT), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
