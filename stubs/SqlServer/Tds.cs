// Stand-in for SQL Server (a plain stand-in, holds no data): TDS token writing and the data types of parameters and columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStub
{
    class TdsWriter
    {
        readonly MemoryStream _ms = new MemoryStream();
        readonly BinaryWriter _w;
        public TdsWriter() { _w = new BinaryWriter(_ms); }
        public int Length => (int)_ms.Length;
        public byte[] ToArray() => _ms.ToArray();
        public void Byte(int b) => _w.Write((byte)b);
        public void U16(int v) => _w.Write((ushort)v);
        public void I32(int v) => _w.Write(v);
        public void I64(long v) => _w.Write(v);
        public void Bytes(byte[] b) => _w.Write(b);
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string now, string before)
        {
            var e = new TdsWriter(); e.Byte(type); e.BVarChar(now); e.BVarChar(before);
            Byte(0xE3); U16(e.Length); Bytes(e.ToArray());
        }

        // begin (8), commit (9), rollback (10) of a transaction: 8-byte descriptors, 0 = none
        public void TranEnvChange(int type, long now, long before)
        {
            Byte(0xE3); U16(1 + (now != 0 ? 9 : 1) + (before != 0 ? 9 : 1)); Byte(type);
            if (now != 0) { Byte(8); I64(now); } else Byte(0);
            if (before != 0) { Byte(8); I64(before); } else Byte(0);
        }

        public void Done(int token, int status, int curCmd, long count) { Byte(token); U16(status); U16(curCmd); I64(count); }

        public void Error(string message)
        {
            var e = new TdsWriter();
            e.I32(50000); e.Byte(1); e.Byte(16); e.UsVarChar(message); e.BVarChar("SqlServerStub"); e.BVarChar(""); e.I32(1);
            Byte(0xAA); U16(e.Length); Bytes(e.ToArray());
        }
    }

    // TYPE_INFO of a parameter or column, with reading and writing of its values.
    class TypeInfo
    {
        // Chinese_PRC_CI_AS (LCID 0x0804, code page 936)
        public static readonly byte[] DefaultCollation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public byte Type; public int Len; public byte Prec, Scale; public byte[] Coll;

        bool IsShortVar => Type == 0xA7 || Type == 0xAF || Type == 0xE7 || Type == 0xEF || Type == 0xA5 || Type == 0xAD;
        public bool IsLongText => Type == 0x23 || Type == 0x63 || Type == 0x22;

        public static TypeInfo Of(string spec)
        {
            spec = spec.Trim().ToLowerInvariant();
            string size = spec.Contains("(") ? spec.Substring(spec.IndexOf('(') + 1).TrimEnd(')') : null;
            // Only the type names listed here can be used in a rule, and any other name throws.
            // SQL Server accepts many more, such as time, real or varbinary.
            switch (spec.Split('(')[0].Trim())
            {
                case "int": return new TypeInfo { Type = 0x26, Len = 4 };
                case "bigint": return new TypeInfo { Type = 0x26, Len = 8 };
                case "smallint": return new TypeInfo { Type = 0x26, Len = 2 };
                case "tinyint": return new TypeInfo { Type = 0x26, Len = 1 };
                case "bit": return new TypeInfo { Type = 0x68, Len = 1 };
                case "float": return new TypeInfo { Type = 0x6D, Len = 8 };
                case "money": return new TypeInfo { Type = 0x6E, Len = 8 };
                case "datetime": return new TypeInfo { Type = 0x6F, Len = 8 };
                case "datetime2": return new TypeInfo { Type = 0x2A, Scale = size == null ? (byte)7 : byte.Parse(size) };
                case "date": return new TypeInfo { Type = 0x28 };
                case "uniqueidentifier": return new TypeInfo { Type = 0x24, Len = 16 };
                case "decimal":
                case "numeric":
                    var ps = size?.Split(',');
                    // Precision is always reported as 38, and a precision given in the spec is
                    // dropped; only the scale is kept. SQL Server reports the column's declared
                    // precision.
                    return new TypeInfo { Type = 0x6A, Len = 17, Prec = 38, Scale = ps == null ? (byte)255 : ps.Length > 1 ? byte.Parse(ps[1]) : (byte)0 };
                // A varchar or nvarchar of any size other than max is reported with length 8000
                // rather than its declared length, which is what SQL Server reports.
                case "varchar": return new TypeInfo { Type = 0xA7, Len = size == "max" ? 0xFFFF : 8000, Coll = DefaultCollation };
                case "nvarchar": return new TypeInfo { Type = 0xE7, Len = size == "max" ? 0xFFFF : 8000, Coll = DefaultCollation };
                case "ntext": return new TypeInfo { Type = 0x63, Len = int.MaxValue - 1, Coll = DefaultCollation };
                default: throw new NotSupportedException("column type " + spec);
            }
        }

        // decimal without (p,s): the largest scale of the values; strings longer than 8000 bytes: (max)
        public void Fit(IEnumerable<object> values)
        {
            var vs = values.Where(v => v != null).ToList();
            if (Type == 0x6A && Scale == 255)
                Scale = (byte)vs.Select(v => (decimal.GetBits(Convert.ToDecimal(v, Inv))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
            if (IsShortVar && vs.Any(v => Encode(v).Length > 8000)) Len = 0xFFFF;
        }

        public static TypeInfo Read(BinaryReader r)
        {
            var t = new TypeInfo { Type = r.ReadByte() };
            switch (t.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = r.ReadByte(); break;
                case 0x6A: case 0x6C: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: t.Len = r.ReadUInt16(); t.Coll = r.ReadBytes(5); break;
                case 0xA5: case 0xAD: t.Len = r.ReadUInt16(); break;
                case 0x23: case 0x63: t.Len = r.ReadInt32(); t.Coll = r.ReadBytes(5); break;
                case 0x22: t.Len = r.ReadInt32(); break;
                case 0xF3: Str(r, r.ReadByte()); Str(r, r.ReadByte()); Str(r, r.ReadByte()); break; // table-valued: db, schema, type name
                default: throw new NotSupportedException("TDS data type 0x" + t.Type.ToString("X2"));
            }
            return t;
        }

        public void WriteInfo(TdsWriter w)
        {
            w.Byte(Type);
            switch (Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: w.Byte(Len); break;
                case 0x6A: case 0x6C: w.Byte(17); w.Byte(Prec); w.Byte(Scale); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: w.Byte(Scale); break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: w.U16(Len); w.Bytes(Coll); break;
                case 0xA5: case 0xAD: w.U16(Len); break;
                case 0x63: w.I32(Len); w.Bytes(Coll); w.Byte(1); w.UsVarChar(""); break; // one-part table name, left blank
                default: throw new NotSupportedException("returning TDS data type 0x" + Type.ToString("X2"));
            }
        }

        // a parameter's value, or a row's (inRow: text/ntext come after a text pointer, none when NULL)
        public object ReadValue(BinaryReader r, bool inRow = false)
        {
            byte[] d;
            if (Type == 0xF3) return ReadTable(r);
            if (IsShortVar) d = Len == 0xFFFF ? ReadPlp(r) : ReadBytes(r, r.ReadUInt16(), 0xFFFF);
            else if (IsLongText && inRow)
            {
                int ptr = r.ReadByte();
                if (ptr == 0) return null;
                r.ReadBytes(ptr + 8); // text pointer, timestamp
                d = r.ReadBytes(r.ReadInt32());
            }
            else if (IsLongText) d = ReadBytes(r, r.ReadInt32(), -1);
            else d = ReadBytes(r, r.ReadByte(), 0);
            return d == null ? null : Decode(d);
        }

        static byte[] ReadBytes(BinaryReader r, int n, int nullLen) => n == nullLen ? null : r.ReadBytes(n);

        static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(n), 0, n);
            return ms.ToArray();
        }

        static string Str(BinaryReader r, int chars) => Encoding.Unicode.GetString(r.ReadBytes(chars * 2));

        // table-valued parameter: column metadata, optional order tokens, rows
        static List<object[]> ReadTable(BinaryReader r)
        {
            int n = r.ReadUInt16();
            var cols = new List<TypeInfo>(); var isDefault = new List<bool>();
            for (int i = 0; n != 0xFFFF && i < n; i++)
            {
                r.ReadUInt32(); int flags = r.ReadUInt16();
                cols.Add(Read(r)); isDefault.Add((flags & 0x200) != 0);
                Str(r, r.ReadByte());
            }
            for (byte t; (t = r.ReadByte()) != 0;) r.ReadBytes(r.ReadUInt16() * (t == 0x10 ? 3 : 2));
            var rows = new List<object[]>();
            while (r.ReadByte() == 0x01)
                rows.Add(cols.Select((c, i) => isDefault[i] ? null : c.ReadValue(r)).ToArray());
            return rows;
        }

        object Decode(byte[] d)
        {
            switch (Type)
            {
                case 0x26: return d.Length == 1 ? d[0] : d.Length == 2 ? BitConverter.ToInt16(d, 0) : d.Length == 4 ? BitConverter.ToInt32(d, 0) : (object)BitConverter.ToInt64(d, 0);
                case 0x68: return d[0] != 0;
                case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case 0x6E: return (d.Length == 4 ? BitConverter.ToInt32(d, 0) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
                case 0x6F:
                    return d.Length == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) / 0.3));
                case 0x6A: case 0x6C:
                    return new decimal(BitConverter.ToInt32(d, 1), d.Length > 5 ? BitConverter.ToInt32(d, 5) : 0, d.Length > 9 ? BitConverter.ToInt32(d, 9) : 0, d[0] == 0, Scale);
                case 0x24: return new Guid(d);
                case 0x28: return DateTime.MinValue.AddDays(d[0] | d[1] << 8 | d[2] << 16);
                case 0x29: case 0x2A: case 0x2B:
                    int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = timeLen - 1; i >= 0; i--) units = units << 8 | d[i];
                    var time = new TimeSpan(units * (long)Math.Pow(10, 7 - Scale));
                    if (Type == 0x29) return time;
                    return DateTime.MinValue.AddDays(d[timeLen] | d[timeLen + 1] << 8 | d[timeLen + 2] << 16) + time;
                case 0xA7: case 0xAF: case 0x23: return EncodingOf(Coll).GetString(d);
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(d);
                default: return d;
            }
        }

        public void WriteValue(TdsWriter w, object v)
        {
            if (v == null || v is DBNull)
            {
                if (IsShortVar && Len == 0xFFFF) w.I64(-1);
                else if (IsShortVar) w.U16(0xFFFF);
                else w.Byte(0);
                return;
            }
            // For text and ntext values, the 16-byte text pointer and the timestamp written below
            // are plain zero bytes, where SQL Server sends a pointer for the stored value.
            var d = Encode(v);
            if (IsShortVar && Len == 0xFFFF) { w.I64(d.Length); if (d.Length > 0) { w.I32(d.Length); w.Bytes(d); } w.I32(0); }
            else if (IsShortVar) { w.U16(d.Length); w.Bytes(d); }
            else if (IsLongText) { w.Byte(16); w.Bytes(new byte[24]); w.I32(d.Length); w.Bytes(d); } // text pointer, timestamp
            else { w.Byte(d.Length); w.Bytes(d); }
        }

        byte[] Encode(object v)
        {
            switch (Type)
            {
                case 0x26:
                    long x = Convert.ToInt64(v, Inv);
                    return Len == 1 ? new[] { (byte)x } : Len == 2 ? BitConverter.GetBytes((short)x) : Len == 4 ? BitConverter.GetBytes((int)x) : BitConverter.GetBytes(x);
                case 0x68: return new[] { (byte)(v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToBoolean(v, Inv) ? 1 : 0) };
                case 0x6D: return Len == 4 ? BitConverter.GetBytes((float)Convert.ToDouble(v, Inv)) : BitConverter.GetBytes(Convert.ToDouble(v, Inv));
                case 0x6E:
                    long m = (long)Math.Round(Convert.ToDecimal(v, Inv) * 10000);
                    return Len == 4 ? BitConverter.GetBytes((int)m) : BitConverter.GetBytes((int)(m >> 32)).Concat(BitConverter.GetBytes((int)m)).ToArray();
                case 0x6F:
                    var t = ToDate(v);
                    int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                    return Len == 4
                        ? BitConverter.GetBytes((ushort)days).Concat(BitConverter.GetBytes((ushort)t.TimeOfDay.TotalMinutes)).ToArray()
                        : BitConverter.GetBytes(days).Concat(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3))).ToArray();
                case 0x6A: case 0x6C:
                    decimal dv = Math.Round(Convert.ToDecimal(v, Inv), Scale, MidpointRounding.AwayFromZero);
                    decimal mag = Math.Abs(dv);
                    for (int i = 0; i < Scale; i++) mag *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(mag));
                    return new[] { (byte)(dv < 0 ? 0 : 1) }.Concat(bits.Take(3).SelectMany(BitConverter.GetBytes)).Concat(new byte[4]).ToArray();
                case 0x24: return (v is Guid g ? g : Guid.Parse(Convert.ToString(v, Inv))).ToByteArray();
                case 0x28: return BitConverter.GetBytes((ToDate(v).Date - DateTime.MinValue).Days).Take(3).ToArray();
                case 0x29: case 0x2A: case 0x2B:
                    var dt = ToDate(v);
                    var units = BitConverter.GetBytes(dt.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale)).Take(Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5);
                    if (Type == 0x29) return units.ToArray();
                    var date = BitConverter.GetBytes((dt.Date - DateTime.MinValue).Days).Take(3);
                    return units.Concat(date).Concat(Type == 0x2B ? new byte[2] : new byte[0]).ToArray();
                case 0xA7: case 0xAF: return EncodingOf(Coll).GetBytes(Text(v));
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetBytes(Text(v));
                case 0xA5: case 0xAD:
                    if (v is byte[] b) return b;
                    if (v is object[] a) return a.Select(o => Convert.ToByte(o, Inv)).ToArray();
                    var hex = Convert.ToString(v, Inv); if (hex.StartsWith("0x")) hex = hex.Substring(2);
                    return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                default: throw new NotSupportedException("returning TDS data type 0x" + Type.ToString("X2"));
            }
        }

        static DateTime ToDate(object v) =>
            v is DateTime t ? (t.Kind == DateTimeKind.Utc ? t.ToLocalTime() : t) : DateTime.Parse(Convert.ToString(v, Inv), Inv);

        static string Text(object v) => v is DateTime t ? t.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) : Convert.ToString(v, Inv);

        static Encoding EncodingOf(byte[] coll)
        {
            try { return Encoding.GetEncoding(CultureInfo.GetCultureInfo(coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16).TextInfo.ANSICodePage); }
            catch (Exception) { return Encoding.GetEncoding(1252); }
        }

        // a value as the log shows it
        public static string Show(object v)
        {
            switch (v)
            {
                case null: return "NULL";
                case string s: return "'" + s + "'";
                case DateTime t: return "'" + t.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) + "'";
                case Guid g: return "'" + g + "'";
                case bool b: return b ? "1" : "0";
                case byte[] bs: return "0x" + BitConverter.ToString(bs).Replace("-", "");
                case List<object[]> rows: return "TABLE[" + string.Join(", ", rows.Select(r => "(" + string.Join(", ", r.Select(Show)) + ")")) + "]";
                default: return Convert.ToString(v, Inv);
            }
        }
    }
}
