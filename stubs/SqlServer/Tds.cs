// Stand-in for SQL Server's wire format: the TDS (7.x) data types as SqlClient sends them in RPC
// parameters and reads them in result sets and output parameters, with the byte buffers for both.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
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
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DateTimeN = 0x6F, NVarChar = 0xE7, VarBinary = 0xA5;
        static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly Dictionary<byte, int> fixedSizes = new Dictionary<byte, int>
        {
            { 0x1F, 0 }, { 0x30, 1 }, { 0x32, 1 }, { 0x34, 2 }, { 0x38, 4 }, { 0x7F, 8 }, { 0x3B, 4 }, { 0x3E, 8 },
            { 0x3D, 8 }, { 0x3A, 4 }, { 0x3C, 8 }, { 0x7A, 4 },
        };
        static readonly DateTime day0 = new DateTime(1900, 1, 1);

        public byte Id;
        public int Size;
        public int Chars = -1;
        public byte Scale;
        public bool Untyped;

        public TdsType(byte id, int size) { Id = id; Size = size; }

        bool IsString => Id == NVarChar || Id == 0xEF || Id == 0xA7 || Id == 0xAF || Id == 0x63 || Id == 0x23;
        bool IsBinary => Id == VarBinary || Id == 0xAD || Id == 0x22;

        /// <summary>The type a T-SQL type name declares (a schema column, parameter or variable).</summary>
        public static TdsType Parse(string name)
        {
            var m = Regex.Match(name ?? "", @"^\s*(\w*)\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*\d+\s*)?\))?", RegexOptions.IgnoreCase);
            string t = m.Groups[1].Value.ToLowerInvariant(), len = m.Groups[2].Value.ToLowerInvariant();
            switch (t)
            {
                case "tinyint": return new TdsType(IntN, 1);
                case "smallint": return new TdsType(IntN, 2);
                case "int": case "integer": return new TdsType(IntN, 4);
                case "bigint": return new TdsType(IntN, 8);
                case "bit": return new TdsType(BitN, 1);
                case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney": return new TdsType(FltN, 8);
                case "datetime": case "datetime2": case "smalldatetime": case "date": case "datetimeoffset":
                    return new TdsType(DateTimeN, 8);
                case "varbinary": case "binary": case "image": case "blob":
                    return new TdsType(VarBinary, len == "max" || len == "-1" || t == "image" ? -1 : 8000);
            }
            int n = len == "" ? (t == "nvarchar" || t == "varchar" || t == "nchar" || t == "char" ? 4000 : -1)
                : len == "max" || len == "-1" ? -1 : int.Parse(len);
            if (t == "" || t == "text" && len == "") n = 4000;
            return new TdsType(NVarChar, n < 0 || n > 4000 ? -1 : n * 2) { Chars = n, Untyped = t == "" };
        }

        /// <summary>Reads a TYPE_INFO as SqlClient writes it for an RPC parameter.</summary>
        public static TdsType Read(Rd r)
        {
            byte id = r.U8();
            if (fixedSizes.TryGetValue(id, out int fixedSize)) return new TdsType(id, fixedSize) { Chars = -2 };
            switch (id)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: return new TdsType(id, r.U8());
                case 0x6A: case 0x6C: { var t = new TdsType(id, r.U8()); r.U8(); t.Scale = r.U8(); return t; }
                case 0x28: return new TdsType(id, 3);
                case 0x29: case 0x2A: case 0x2B: return new TdsType(id, 0) { Scale = r.U8() };
                case 0xE7: case 0xA7: case 0xEF: case 0xAF:
                    { int n = r.U16(); r.Bytes(5); return new TdsType(id, n == 0xFFFF ? -1 : n) { Chars = n == 0xFFFF ? -1 : id == 0xE7 || id == 0xEF ? n / 2 : n }; }
                case 0xA5: case 0xAD: { int n = r.U16(); return new TdsType(id, n == 0xFFFF ? -1 : n); }
                case 0x63: case 0x23: { var t = new TdsType(id, r.I32()); r.Bytes(5); return t; }
                case 0x22: return new TdsType(id, r.I32());
            }
            throw new SqlError(8016, $"The incoming TDS protocol stream is incorrect: type 0x{id:X2} is not supported.");
        }

        /// <summary>Reads a value of this type (TYPE_VARBYTE) from an RPC parameter.</summary>
        public object ReadValue(Rd r)
        {
            int len;
            if (Chars == -2) len = Size;
            else if (IsString || IsBinary)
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
                    int n = Id == 0x63 || Id == 0x23 || Id == 0x22 ? r.I32() : r.U16();
                    if (n == 0xFFFF && Id != 0x63 && Id != 0x23 && Id != 0x22 || n == -1) return null;
                    data = r.Bytes(n);
                }
                if (IsBinary) return data;
                return (Id == NVarChar || Id == 0xEF || Id == 0x63 ? Encoding.Unicode : Encoding.GetEncoding(28591)).GetString(data);
            }
            else len = r.U8();
            if (len == 0) return null;
            var b = r.Bytes(len);
            switch (Id)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case 0x32: case 0x68: return b[0] != 0;
                case 0x3B: case 0x3E: case 0x6D: return len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case 0x3C: case 0x7A: case 0x6E:
                    return len == 4 ? BitConverter.ToInt32(b, 0) / 10000m
                        : (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case 0x3D: case 0x3A: case 0x6F:
                    return len == 4 ? day0.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : day0.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                case 0x24: return new Guid(b);
                case 0x6A: case 0x6C:
                    var mag = new BigInteger(b.Skip(1).Concat(new byte[] { 0 }).ToArray());
                    var d = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                    return b[0] == 1 ? d : -d;
                case 0x28: return Date(b, 0);
                case 0x29: return Time(b, len);
                case 0x2A: return Date(b, len - 3).Add(Time(b, len - 3));
                case 0x2B:
                    var utc = Date(b, len - 5).Add(Time(b, len - 5));
                    var off = TimeSpan.FromMinutes(BitConverter.ToInt16(b, len - 2));
                    return new DateTimeOffset(utc.Add(off).Ticks, off);
            }
            return null;
        }

        static DateTime Date(byte[] b, int at) => new DateTime(1, 1, 1).AddDays(b[at] | b[at + 1] << 8 | b[at + 2] << 16);

        TimeSpan Time(byte[] b, int n)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = v << 8 | b[i];
            for (int s = Scale; s < 7; s++) v *= 10;
            return TimeSpan.FromTicks(v);
        }

        /// <summary>The nearest type this stand-in writes back (int, bit, float, datetime, nvarchar, varbinary).</summary>
        public TdsType Writable()
        {
            switch (Id)
            {
                case 0x30: return new TdsType(IntN, 1);
                case 0x34: return new TdsType(IntN, 2);
                case 0x38: return new TdsType(IntN, 4);
                case 0x7F: return new TdsType(IntN, 8);
                case 0x32: return new TdsType(BitN, 1);
                case 0x3B: return new TdsType(FltN, 4);
                case 0x3E: case 0x3C: case 0x7A: case 0x6E: case 0x6A: case 0x6C: return new TdsType(FltN, 8);
                case 0x3D: case 0x3A: case 0x28: case 0x29: case 0x2A: case 0x2B: return new TdsType(DateTimeN, 8);
                case 0x6F: return new TdsType(DateTimeN, 8);
                case IntN: case BitN: case FltN: case NVarChar: case VarBinary: return this;
            }
            return IsBinary ? new TdsType(VarBinary, -1) : new TdsType(NVarChar, Size > 0 && Size <= 8000 && Id != 0x63 && Id != 0x23 ? Size : -1);
        }

        /// <summary>Widens a result column's type to hold every value it returns.</summary>
        public TdsType Fit(IEnumerable<object> values)
        {
            var vs = values.Where(v => v != null).ToList();
            if (vs.Count == 0) return this;
            if (Id == IntN && vs.All(v => v is long))
                return vs.Any(v => (long)v < int.MinValue || (long)v > int.MaxValue) ? new TdsType(IntN, 8)
                    : Size == 1 && vs.Any(v => (long)v < 0 || (long)v > 255) || Size == 2 && vs.Any(v => (long)v < short.MinValue || (long)v > short.MaxValue) ? new TdsType(IntN, 4) : this;
            if (Id == IntN || Id == BitN) return vs.All(v => v is long) ? this : vs.All(v => v is long || v is double) ? new TdsType(FltN, 8) : new TdsType(NVarChar, 8000);
            if (Id == VarBinary && !vs.All(v => v is byte[])) return new TdsType(NVarChar, 8000).Fit(vs);
            if (Untyped && vs.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$")))
                return new TdsType(DateTimeN, 8);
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
                switch (Writable().Id)
                {
                    case IntN:
                        long l = v is string s ? long.Parse(s.Trim(), inv) : Convert.ToInt64(v, inv);
                        long max = Size == 1 ? 255 : Size == 2 ? short.MaxValue : Size == 4 ? int.MaxValue : long.MaxValue;
                        long min = Size == 1 ? 0 : Size == 2 ? short.MinValue : Size == 4 ? int.MinValue : long.MinValue;
                        if (l < min || l > max) throw new SqlError(220, $"Arithmetic overflow error for data type {Name}, value = {l}.");
                        return l;
                    case BitN: return v is string b ? (b.Trim() == "1" || b.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v, inv) != 0;
                    case FltN: return Convert.ToDouble(v, inv);
                    case DateTimeN: return v is DateTime ? v : v is DateTimeOffset o ? o.DateTime : DateTime.Parse(v.ToString(), inv);
                    case VarBinary: return v is byte[] ? v : Encoding.Unicode.GetBytes(v.ToString());
                }
                var str = v is DateTime t ? t.ToString("yyyy-MM-dd HH:mm:ss.fff", inv) : v is byte[] ? Convert.ToBase64String((byte[])v) : Convert.ToString(v, inv);
                return Chars > 0 && str.Length > Chars ? str.Substring(0, Chars) : str;
            }
            catch (FormatException) { throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {Name}."); }
            catch (InvalidCastException) { throw new SqlError(8114, $"Error converting data type to {Name}."); }
            catch (OverflowException) { throw new SqlError(8115, $"Arithmetic overflow error converting value to data type {Name}."); }
        }

        string Name => Id == IntN ? (Size == 1 ? "tinyint" : Size == 2 ? "smallint" : Size == 4 ? "int" : "bigint")
            : Id == BitN ? "bit" : Id == FltN ? "float" : Id == DateTimeN ? "datetime" : Id == VarBinary ? "varbinary" : "nvarchar";

        /// <summary>Writes TYPE_INFO (only for the writable types).</summary>
        public void WriteInfo(Buf b)
        {
            b.U8(Id);
            if (Id == NVarChar) { b.U16(Size == -1 ? 0xFFFF : Size); b.Bytes(collation); }
            else if (Id == VarBinary) b.U16(Size == -1 ? 0xFFFF : Size);
            else b.U8(Size);
        }

        /// <summary>Writes a value (as in ROW and RETURNVALUE) converted to this type.</summary>
        public void WriteValue(Buf b, object v)
        {
            if (Id == NVarChar || Id == VarBinary)
            {
                byte[] data = v == null ? null : Id == VarBinary ? (byte[])Coerce(v)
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
                case BitN: b.U8((bool)c ? 1 : 0); break;
                case FltN: b.Bytes(Size == 4 ? BitConverter.GetBytes((float)(double)c) : BitConverter.GetBytes((double)c)); break;
                case DateTimeN:
                    var t = (DateTime)c;
                    b.I32((int)(t.Date - day0).TotalDays);
                    b.I32((int)Math.Round((t - t.Date).TotalMilliseconds * 0.3));
                    break;
            }
        }
    }
}
