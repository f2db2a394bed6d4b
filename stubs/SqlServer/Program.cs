// Stand-in for SQL Server: a plain TDS 7.4 server on 127.0.0.1 for System.Data.SqlClient. It holds no data:
// it logs every batch and procedure call (one line each) and answers from seed rules, else with one empty result set;
// a bulk copy (SqlBulkCopy) takes its destination's columns from a rule and logs each row it loads.
// Usage: mono SqlServerStub.exe --port 14330 --log sql.log --rules rules.json
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    static class Program
    {
        static StreamWriter _log;
        static readonly object _logGate = new object();

        static void Main(string[] args)
        {
            int port = 14330; string log = "sql.log", rules = "rules.json";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--log": log = args[i + 1]; break;
                    case "--rules": rules = args[i + 1]; break;
                }
            _log = new StreamWriter(new FileStream(log, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete), new UTF8Encoding(false)) { AutoFlush = true };
            Rules.FilePath = rules;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServerStub listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        public static void Log(string line)
        {
            line = line.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            lock (_logGate) _log.WriteLine(line);
        }
    }

    // One client connection: TDS messages in, token streams out.
    class Session
    {
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        const ushort CmdSelect = 0xC1;
        static readonly string[] ProcIds = { "", "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec",
            "sp_cursorunprepare", "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql", "sp_prepare", "sp_execute",
            "sp_prepexec", "sp_prepexecrpc", "sp_unprepare" };
        const string BulkTarget = "select @@trancount; SET FMTONLY ON select * from ";
        static long _lastTran;

        readonly TcpClient _client;
        NetworkStream _net;
        int _packetSize = 4096, _nextPacketSize;
        long _tran;
        string _bulkTable;

        public Session(TcpClient client) { _client = client; }

        public void Run()
        {
            try
            {
                using (_client)
                {
                    _net = _client.GetStream();
                    byte type; byte[] msg;
                    // the RESETCONNECTION status bit needs nothing here: the stand-in keeps no session state to reset
                    while ((msg = ReadMessage(out type)) != null)
                    {
                        var w = new TdsWriter();
                        try { Handle(type, msg, w); }
                        catch (Exception e) // a request it cannot read or answer: an error to the client, the connection goes on
                        {
                            Program.Log("ERROR " + e.Message);
                            w = new TdsWriter();
                            w.Error(e.Message);
                            w.Done(0xFD, DoneError, 0, 0);
                        }
                        Send(w.ToArray());
                        if (_nextPacketSize >= 512) { _packetSize = _nextPacketSize; _nextPacketSize = 0; }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream(); var head = new byte[8]; type = 0;
            while (true)
            {
                if (!ReadFull(head)) return null;
                type = head[0];
                var part = new byte[((head[2] << 8) | head[3]) - 8];
                if (!ReadFull(part)) return null;
                body.Write(part, 0, part.Length);
                if ((head[1] & 0x01) != 0) return body.ToArray();
            }
        }

        bool ReadFull(byte[] buf)
        {
            for (int got = 0, n; got < buf.Length; got += n)
                if ((n = _net.Read(buf, got, buf.Length - got)) <= 0) return false;
            return true;
        }

        void Send(byte[] data)
        {
            int max = _packetSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = 0x04; p[1] = (byte)(off + n >= data.Length ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                _net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
        }

        void Handle(byte type, byte[] msg, TdsWriter w)
        {
            var r = new BinaryReader(new MemoryStream(msg), Encoding.Unicode);
            switch (type)
            {
                case 0x12: PreLogin(w); break;
                case 0x10: Login(msg, w); break;
                case 0x01:
                    r.BaseStream.Position = r.ReadUInt32(); // ALL_HEADERS
                    var sql = Encoding.Unicode.GetString(msg, (int)r.BaseStream.Position, msg.Length - (int)r.BaseStream.Position);
                    Program.Log("BATCH " + sql);
                    // No batch is parsed or run here: its text is only matched against the seed
                    // rules, and a batch no rule matches gets one empty result set with a single
                    // unnamed int column. SQL Server runs each statement and returns that
                    // statement's own results, or an error.
                    if (sql.StartsWith(BulkTarget, StringComparison.OrdinalIgnoreCase)) Answer(w, BulkTargetAnswer(sql), 0xFD, false);
                    else if (sql.StartsWith("insert bulk ", StringComparison.OrdinalIgnoreCase))
                    {
                        _bulkTable = sql.Substring(12, sql.IndexOf(" (", StringComparison.Ordinal) - 12);
                        w.Done(0xFD, 0, 0, 0);
                    }
                    else Answer(w, Rules.Find(sql), 0xFD, false);
                    break;
                case 0x07: BulkLoad(r, w); break;
                case 0x03: Rpc(r, w); break;
                case 0x0E: Tran(r, w); break;
                case 0x06: w.Done(0xFD, DoneAttn, 0, 0); break;
                default: throw new NotSupportedException("TDS message type 0x" + type.ToString("X2"));
            }
        }

        void PreLogin(TdsWriter w)
        {
            // options VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, MARS (off); 4 * 5 bytes + terminator = 21
            w.Bytes(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                14, 0, 0x0C, 0x1C, 0, 0, 2, 0, 0 });
        }

        void Login(byte[] msg, TdsWriter w)
        {
            // Any login is accepted here: the user name and password are never read, and the
            // database name is taken without a check. SQL Server authenticates the login and
            // refuses a database that does not exist.
            int packetSize = BitConverter.ToInt32(msg, 8);
            string db = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
            if (db == "") db = "master";
            w.EnvChange(1, db, "master");
            w.EnvChange(2, "us_english", "");
            var env = new TdsWriter(); env.Byte(7); env.Byte(5); env.Bytes(TypeInfo.DefaultCollation); env.Byte(0);
            w.Byte(0xE3); w.U16(env.Length); w.Bytes(env.ToArray());
            if (packetSize >= 512) w.EnvChange(4, packetSize.ToString(), _packetSize.ToString());
            var ack = new TdsWriter();
            ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(new byte[] { 14, 0, 0x0C, 0x1C });
            w.Byte(0xAD); w.U16(ack.Length); w.Bytes(ack.ToArray());
            w.Done(0xFD, 0, 0, 0);
            _nextPacketSize = packetSize;
        }

        void Rpc(BinaryReader r, TdsWriter w)
        {
            r.BaseStream.Position = r.ReadUInt32(); // ALL_HEADERS
            var len = r.BaseStream.Length;
            while (true)
            {
                int nameLen = r.ReadUInt16();
                string name = nameLen == 0xFFFF ? ProcIds[r.ReadUInt16()] : new string(r.ReadChars(nameLen));
                r.ReadUInt16(); // option flags
                var ps = new List<Param>();
                while (r.BaseStream.Position < len && PeekByte(r) != 0xFF)
                {
                    var p = new Param { Name = new string(r.ReadChars(r.ReadByte())), Status = r.ReadByte() };
                    p.Type = TypeInfo.Read(r);
                    p.Value = p.Type.ReadValue(r);
                    ps.Add(p);
                }
                bool more = r.BaseStream.Position < len;
                string text = name;
                IEnumerable<Param> shown = ps;
                if (name == "sp_executesql" && ps.Count > 0)
                {
                    text = Convert.ToString(ps[0].Value);
                    shown = ps.Skip(2);
                    Program.Log("EXEC sp_executesql " + text + " | " + string.Join(", ", shown));
                }
                else Program.Log(("RPC " + name + " " + string.Join(", ", shown)).TrimEnd());
                // The procedure is not executed here. Its result sets, return status and output
                // values come from the matching rule, and with no rule the return status is 0 and
                // every output parameter comes back NULL. SQL Server runs the procedure and
                // returns what it produces.
                var rule = Rules.Find(text);
                Answer(w, rule, 0xFF, true);
                w.Byte(0x79); w.I32(rule?.Return ?? 0);
                for (int i = 0; i < ps.Count; i++)
                {
                    if ((ps[i].Status & 1) == 0) continue;
                    w.Byte(0xAC); w.U16(i); w.BVarChar(ps[i].Name); w.Byte(1); w.I32(0); w.U16(0);
                    ps[i].Type.WriteInfo(w);
                    ps[i].Type.WriteValue(w, rule?.Output(ps[i].Name));
                }
                w.Done(0xFE, more ? DoneMore : (ushort)0, 0, 0);
                if (!more) return;
                r.ReadByte(); // batch separator
            }
        }

        static int PeekByte(BinaryReader r) { int b = r.ReadByte(); r.BaseStream.Position--; return b; }

        // One result set (the rule's, or an empty one) and its DONE token, then the rule's further sets ("then").
        void Answer(TdsWriter w, Rule rule, byte doneToken, bool more)
        {
            var cols = rule?.Columns ?? new List<Column> { new Column { Name = "", Type = TypeInfo.Of("int") } };
            var rows = rule?.Rows ?? new List<object[]>();
            w.Byte(0x81); w.U16(cols.Count);
            foreach (var c in cols) { w.I32(0); w.U16(1); c.Type.WriteInfo(w); w.BVarChar(c.Name); }
            foreach (var row in rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < cols.Count; i++) cols[i].Type.WriteValue(w, i < row.Length ? row[i] : null);
            }
            w.Done(doneToken, (ushort)(DoneCount | (more || rule?.Then != null ? DoneMore : 0)), rule?.RowCount == null ? CmdSelect : (ushort)0, rule?.RowCount ?? rows.Count);
            if (rule?.Then != null) Answer(w, rule.Then, doneToken, more);
        }

        // SqlBulkCopy's first batch: "select @@trancount; SET FMTONLY ON select * from <table> SET FMTONLY OFF exec ..sp_tablecollations_100 N'<table>'";
        // answers @@trancount, the destination's columns (a rule's, no rows) and one row per column of sp_tablecollations_100 (collation NULL)
        Rule BulkTargetAnswer(string sql)
        {
            string table = sql.Substring(BulkTarget.Length, sql.IndexOf(" SET FMTONLY OFF", StringComparison.OrdinalIgnoreCase) - BulkTarget.Length);
            var cols = Rules.Find(sql)?.Columns ?? throw new InvalidDataException("no seed rule gives the columns of " + table);
            return new Rule
            {
                Columns = new List<Column> { Column.Of(":int") }, Rows = new List<object[]> { new object[] { _tran != 0 ? 1 : 0 } },
                Then = new Rule
                {
                    Columns = cols, Rows = new List<object[]>(),
                    Then = new Rule
                    {
                        Columns = new[] { "colid:int", "name:nvarchar", "tds_collation:nvarchar", "collation_name:nvarchar" }.Select(Column.Of).ToList(),
                        Rows = cols.Select((c, i) => new object[] { i + 1, c.Name, null, null }).ToList(),
                    },
                },
            };
        }

        // BULK LOAD after "insert bulk <table> (...)": COLMETADATA, ROW tokens, DONE; one log line per row
        void BulkLoad(BinaryReader r, TdsWriter w)
        {
            r.ReadByte(); // COLMETADATA
            var cols = new List<Column>();
            for (int n = r.ReadUInt16(); cols.Count < n;)
            {
                r.ReadUInt32(); r.ReadUInt16(); // user type, flags
                var t = TypeInfo.Read(r);
                if (t.IsLongText) r.ReadChars(r.ReadUInt16()); // table name
                cols.Add(new Column { Type = t, Name = new string(r.ReadChars(r.ReadByte())) });
            }
            long rows = 0;
            // Loaded rows are only written to the log and kept nowhere, so a later query does not
            // see them. SQL Server inserts them into the destination table.
            for (; r.ReadByte() == 0xD1; rows++)
                Program.Log("BULK " + _bulkTable + " " + string.Join(", ", cols.Select(c => c.Name + "=" + TypeInfo.Show(c.Type.ReadValue(r, true)))));
            w.Done(0xFD, DoneCount, 0, rows);
        }

        void Tran(BinaryReader r, TdsWriter w)
        {
            r.BaseStream.Position = r.ReadUInt32(); // ALL_HEADERS
            int kind = r.ReadUInt16();
            string name = "";
            if (kind == 5) { r.ReadByte(); name = new string(r.ReadChars(r.ReadByte())); }
            else if (kind == 7 || kind == 8 || kind == 9) name = new string(r.ReadChars(r.ReadByte()));
            string what = kind == 5 ? "BEGIN" : kind == 7 ? "COMMIT" : kind == 8 ? "ROLLBACK" : kind == 9 ? "SAVE" : "REQUEST " + kind;
            Program.Log("TRAN " + what + (name == "" ? "" : " " + name));
            if (kind == 5)
            {
                _tran = Interlocked.Increment(ref _lastTran);
                w.TranEnvChange(8, _tran, 0);
            }
            else if ((kind == 7 || kind == 8 && name == "") && _tran != 0)
            {
                w.TranEnvChange((byte)(kind == 7 ? 9 : 10), 0, _tran);
                _tran = 0;
            }
            w.Done(0xFD, 0, 0, 0);
        }
    }

    class Param
    {
        public string Name; public byte Status; public TypeInfo Type; public object Value;
        public override string ToString() => Name + "=" + TypeInfo.Show(Value) + ((Status & 1) != 0 ? " OUTPUT" : "");
    }
}
