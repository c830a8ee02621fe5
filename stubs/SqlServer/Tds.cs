// Stand-in for SQL Server's wire format: the TDS (7.x) data types that Log, Start, the kiosk and the
// tests send in RPC parameters and read in result sets and output parameters (int, tinyint, bigint,
// float, datetime, nvarchar, and ntext for a long sp_executesql statement), with the byte buffers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>Outgoing bytes, little-endian as TDS wants them.</summary>
    public class Buf
    {
        public readonly MemoryStream S = new MemoryStream();
        public void U8(int v) => S.WriteByte((byte)v);
        public void Bytes(byte[] b) => S.Write(b, 0, b.Length);
        public void U16(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void I64(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => S.ToArray();
    }

    /// <summary>Incoming bytes of one TDS message.</summary>
    public class Rd
    {
        public readonly byte[] B;
        public int P;
        public Rd(byte[] b, int p = 0) { B = b; P = p; }
        public bool More => P < B.Length;
        public byte U8() => B[P++];
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(B, P, r, 0, n); P += n; return r; }
        public ushort U16() { P += 2; return BitConverter.ToUInt16(B, P - 2); }
        public int I32() { P += 4; return BitConverter.ToInt32(B, P - 4); }
        public ulong U64() { P += 8; return BitConverter.ToUInt64(B, P - 8); }
        public string Ucs2(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public string BVarChar() => Ucs2(U8());
    }

    /// <summary>A TDS data type: Id is the TDS type byte, Size its length (-1 for MAX).</summary>
    public class TdsType
    {
        public const byte IntN = 0x26, FltN = 0x6D, DateTimeN = 0x6F, NVarChar = 0xE7, NText = 0x63;
        static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime day0 = new DateTime(1900, 1, 1);

        public byte Id;
        public int Size;
        public int Chars = -1;

        public TdsType(byte id, int size) { Id = id; Size = size; }

        /// <summary>
        /// The type a T-SQL type name declares (a procedure parameter, or a column as SQLite names
        /// it: without its length, "INTEGER"/"REAL"/"TEXT" for an expression).
        /// </summary>
        public static TdsType Parse(string name)
        {
            var m = Regex.Match(name ?? "", @"^\s*(\w*)\s*(?:\(\s*(\d+|max)\s*\))?", RegexOptions.IgnoreCase);
            string t = m.Groups[1].Value.ToLowerInvariant(), len = m.Groups[2].Value.ToLowerInvariant();
            switch (t)
            {
                case "tinyint": return new TdsType(IntN, 1);
                case "int": case "integer": return new TdsType(IntN, 4);
                case "bigint": return new TdsType(IntN, 8);
                case "float": case "real": return new TdsType(FltN, 8);
                case "datetime": return new TdsType(DateTimeN, 8);
            }
            int n = len == "" ? 4000 : len == "max" ? -1 : int.Parse(len);
            return new TdsType(NVarChar, n < 0 || n > 4000 ? -1 : n * 2) { Chars = n };
        }

        /// <summary>
        /// Reads a TYPE_INFO as SqlClient writes it for an RPC parameter: int, tinyint and bigint,
        /// datetime, nvarchar, and ntext (sp_executesql's statement when longer than 4000 chars).
        /// </summary>
        public static TdsType Read(Rd r)
        {
            byte id = r.U8();
            switch (id)
            {
                case IntN: case DateTimeN: return new TdsType(id, r.U8());
                case NVarChar: { int n = r.U16(); r.Bytes(5); return new TdsType(id, n == 0xFFFF ? -1 : n) { Chars = n == 0xFFFF ? -1 : n / 2 }; }
                case NText: { var t = new TdsType(id, r.I32()); r.Bytes(5); return t; }
            }
            throw new SqlError(8016, $"The incoming TDS protocol stream is incorrect: type 0x{id:X2} is not supported.");
        }

        /// <summary>Reads a value of this type (TYPE_VARBYTE) from an RPC parameter.</summary>
        public object ReadValue(Rd r)
        {
            if (Id == NVarChar || Id == NText)
            {
                byte[] data;
                if (Size == -1)
                {
                    ulong total = r.U64();
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (int n; (n = r.I32()) != 0;) ms.Write(r.Bytes(n), 0, n);
                    data = ms.ToArray();
                }
                else
                {
                    int n = Id == NText ? r.I32() : r.U16();
                    if (Id == NText ? n == -1 : n == 0xFFFF) return null;
                    data = r.Bytes(n);
                }
                return Encoding.Unicode.GetString(data);
            }
            int len = r.U8();
            if (len == 0) return null;
            var b = r.Bytes(len);
            if (Id == IntN)
                return len == 1 ? b[0] : len == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
            return day0.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
        }

        /// <summary>Widens a result column's type to hold every value it returns.</summary>
        public TdsType Fit(IEnumerable<object> values)
        {
            var vs = values.Where(v => v != null).ToList();
            if (vs.Count == 0) return this;
            if (Id == IntN && vs.All(v => v is long))
                return vs.Any(v => (long)v < int.MinValue || (long)v > int.MaxValue) ? new TdsType(IntN, 8)
                    : Size == 1 && vs.Any(v => (long)v < 0 || (long)v > 255) ? new TdsType(IntN, 4) : this;
            if (Id == IntN) return vs.All(v => v is long || v is double) ? new TdsType(FltN, 8) : new TdsType(NVarChar, 8000);
            if (Id == NVarChar && Size != -1 && vs.Any(v => Convert.ToString(v, CultureInfo.InvariantCulture).Length > 4000)) return new TdsType(NVarChar, -1);
            if (Id == FltN && !vs.All(v => v is long || v is double)) return new TdsType(NVarChar, 8000);
            if (Id == DateTimeN && !vs.All(v => v is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)))
                return new TdsType(NVarChar, 8000);
            return this;
        }

        /// <summary>Converts a value to this (declared) type as SQL Server converts parameters and SET values.</summary>
        public object Coerce(object v)
        {
            if (v == null) return null;
            var inv = CultureInfo.InvariantCulture;
            try
            {
                switch (Id)
                {
                    case IntN:
                        long l = v is string s ? long.Parse(s.Trim(), inv) : Convert.ToInt64(v, inv);
                        long max = Size == 1 ? 255 : Size == 4 ? int.MaxValue : long.MaxValue;
                        long min = Size == 1 ? 0 : Size == 4 ? int.MinValue : long.MinValue;
                        if (l < min || l > max) throw new SqlError(220, $"Arithmetic overflow error for data type {Name}, value = {l}.");
                        return l;
                    case FltN: return Convert.ToDouble(v, inv);
                    case DateTimeN: return v is DateTime ? v : DateTime.Parse(v.ToString(), inv);
                }
                var str = v is DateTime t ? t.ToString("yyyy-MM-dd HH:mm:ss.fff", inv) : Convert.ToString(v, inv);
                return Chars > 0 && str.Length > Chars ? str.Substring(0, Chars) : str;
            }
            catch (FormatException) { throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {Name}."); }
            catch (InvalidCastException) { throw new SqlError(8114, $"Error converting data type to {Name}."); }
            catch (OverflowException) { throw new SqlError(8115, $"Arithmetic overflow error converting value to data type {Name}."); }
        }

        string Name => Id == IntN ? (Size == 1 ? "tinyint" : Size == 4 ? "int" : "bigint")
            : Id == FltN ? "float" : Id == DateTimeN ? "datetime" : "nvarchar";

        /// <summary>Writes TYPE_INFO (of a type Parse or Fit gives).</summary>
        public void WriteInfo(Buf b)
        {
            b.U8(Id);
            if (Id == NVarChar) { b.U16(Size == -1 ? 0xFFFF : Size); b.Bytes(collation); }
            else b.U8(Size);
        }

        /// <summary>Writes a value (as in ROW and RETURNVALUE) converted to this type.</summary>
        public void WriteValue(Buf b, object v)
        {
            if (Id == NVarChar)
            {
                byte[] data = v == null ? null
                    : Encoding.Unicode.GetBytes(v is double dv ? dv.ToString("R", CultureInfo.InvariantCulture) : (string)new TdsType(NVarChar, -1).Coerce(v));
                if (Size != -1) { b.U16(data == null ? 0xFFFF : data.Length); if (data != null) b.Bytes(data); return; }
                if (data == null) { b.I64(-1); return; }
                b.I64(data.Length);
                if (data.Length > 0) { b.I32(data.Length); b.Bytes(data); }
                b.I32(0);
                return;
            }
            if (v == null) { b.U8(0); return; }
            var c = Coerce(v);
            b.U8(Size);
            switch (Id)
            {
                case IntN:
                    var bytes = BitConverter.GetBytes((long)c);
                    b.S.Write(bytes, 0, Size);
                    break;
                case FltN: b.Bytes(BitConverter.GetBytes((double)c)); break;
                case DateTimeN:
                    var t = (DateTime)c;
                    b.I32((int)(t.Date - day0).TotalDays);
                    b.I32((int)Math.Round((t - t.Date).TotalMilliseconds * 0.3));
                    break;
            }
        }
    }
}
