// Stand-in for SQL Server, the central DB_VELVALIN database server, which can't be had on these
// machines. It listens on a loopback port and speaks enough of TDS 7.x for System.Data.SqlClient:
// PRELOGIN (no encryption), LOGIN7, RPC calls of stored procedures and sp_executesql, SQL batches
// and attention. The work is done by Engine on SQLite, from the schema file database/DB_VELVALIN.sql.
//   mono build/SqlServer.exe --port 14330 --db PATH --schema database/DB_VELVALIN.sql
// It prints "SqlServer listening on 127.0.0.1:PORT" when ready, and stops on a line on stdin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    class Program
    {
        static Engine engine;
        static int spid = 50;

        static int Main(string[] args)
        {
            const string usage = "usage: SqlServer.exe --port N --db PATH --schema FILE";
            int port = 14330;
            string dbPath = "DB_VELVALIN.db", schema = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--db") dbPath = args[i + 1];
                else if (args[i] == "--schema") schema = args[i + 1];
                else { Console.Error.WriteLine(usage); return 2; }
            }
            if (schema == null) { Console.Error.WriteLine(usage); return 2; }
            engine = new Engine(dbPath, schema);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("SqlServer listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // A line on stdin stops the server; a closed stdin (started in the background) does not.
            if (Console.In.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            listener.Stop();
            return 0;
        }

        static void Serve(TcpClient client)
        {
            var session = new Session(client.GetStream(), Interlocked.Increment(ref spid));
            try { session.Run(); }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { client.Close(); }
        }

        class Session
        {
            readonly Stream stream;
            readonly int id;
            int packetSize = 4096;

            public Session(Stream s, int spid) { stream = s; id = spid; }

            public void Run()
            {
                while (true)
                {
                    var msg = ReadMessage(out byte type);
                    if (msg == null) return;
                    var b = new Buf();
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(b); break;
                            case 0x10: Login(b, msg); break;
                            case 0x01: Batch(b, msg); break;
                            case 0x03: Rpc(b, msg); break;
                            // An attention gets a DONE with the attention bit, but each request
                            // has already run to completion before the next message is read. So
                            // nothing is cancelled, unlike SQL Server, which stops the running
                            // request.
                            case 0x06: Done(b, 0xFD, 0x20, 0, 0); break;
                            default: throw new SqlError(8016, $"Request type 0x{type:X2} is not supported.");
                        }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        b = new Buf();
                        Error(b, e as SqlError ?? new SqlError(50000, e.Message), "");
                        Done(b, 0xFD, 0x02, 0, 0);
                    }
                    Send(b.ToArray());
                }
            }

            byte[] ReadMessage(out byte type)
            {
                var ms = new MemoryStream();
                type = 0;
                while (true)
                {
                    var h = ReadFully(8);
                    if (h == null) return null;
                    type = h[0];
                    var body = ReadFully((h[2] << 8 | h[3]) - 8);
                    if (body == null) return null;
                    ms.Write(body, 0, body.Length);
                    if ((h[1] & 1) != 0) return ms.ToArray();
                }
            }

            byte[] ReadFully(int n)
            {
                var b = new byte[n];
                for (int got = 0, r; got < n; got += r)
                    if ((r = stream.Read(b, got, n - got)) <= 0) return null;
                return b;
            }

            void Send(byte[] payload)
            {
                int off = 0, max = packetSize - 8;
                byte packet = 1;
                do
                {
                    int n = Math.Min(max, payload.Length - off);
                    bool last = off + n >= payload.Length;
                    var h = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(id >> 8), (byte)id, packet++, 0 };
                    stream.Write(h, 0, 8);
                    stream.Write(payload, off, n);
                    off += n;
                } while (off < payload.Length);
                stream.Flush();
            }

            /// <summary>
            /// Encryption is always answered as not supported, so the connection never switches to
            /// TLS, whereas SQL Server can offer it.
            /// </summary>
            static void PreLogin(Buf b)
            {
                // VERSION, ENCRYPTION (2 = not supported), INSTOPT, MARS; 4 options * 5 bytes + terminator.
                byte[][] data = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
                int off = data.Length * 5 + 1;
                for (int i = 0; i < data.Length; i++)
                {
                    b.U8(i == 3 ? 4 : i);
                    b.U8(off >> 8); b.U8(off); b.U8(0); b.U8(data[i].Length);
                    off += data[i].Length;
                }
                b.U8(0xFF);
                foreach (var d in data) b.Bytes(d);
            }

            /// <summary>
            /// Any user name and password are accepted without being checked, unlike SQL Server.
            /// The requested database name is only echoed back in the database ENVCHANGE, and every
            /// session uses the one Engine database.
            /// </summary>
            void Login(Buf b, byte[] msg)
            {
                var r = new Rd(msg);
                int requested = BitConverter.ToInt32(msg, 8);
                if (requested >= 512 && requested <= 32767) packetSize = requested;
                r.P = 68;
                int dbOff = r.U16(), dbLen = r.U16();
                var database = dbLen > 0 ? Encoding.Unicode.GetString(msg, dbOff, dbLen * 2) : "master";
                EnvChange(b, 1, database, "master");
                var env = new Buf();
                env.U8(7); env.U8(5); env.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); env.U8(0);
                b.U8(0xE3); b.U16((int)env.S.Length); b.Bytes(env.ToArray());
                var ack = new Buf();
                ack.U8(1);
                ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                ack.BVarChar("SqlServer stand-in");
                ack.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
                b.U8(0xAD); b.U16((int)ack.S.Length); b.Bytes(ack.ToArray());
                EnvChange(b, 4, packetSize.ToString(), "4096");
                Done(b, 0xFD, 0, 0, 0);
            }

            static void EnvChange(Buf b, int type, string now, string old)
            {
                var e = new Buf();
                e.U8(type); e.BVarChar(now); e.BVarChar(old);
                b.U8(0xE3); b.U16((int)e.S.Length); b.Bytes(e.ToArray());
            }

            static int SkipHeaders(byte[] msg) => BitConverter.ToInt32(msg, 0);

            static void Batch(Buf b, byte[] msg)
            {
                int p = SkipHeaders(msg);
                var results = new List<Result>();
                SqlError error = null;
                // This lock runs one request at a time across all sessions, where SQL Server runs
                // sessions concurrently, so a long batch holds up every other connection.
                lock (engine)
                {
                    try { engine.RunBatch(Encoding.Unicode.GetString(msg, p, msg.Length - p), results); }
                    catch (SqlError e) { error = e; }
                }
                foreach (var r in results) WriteResult(b, r, 0xFD);
                if (error != null) Error(b, error, "");
                Done(b, 0xFD, error != null ? 0x02 : 0, 0, 0);
            }

            static void Rpc(Buf b, byte[] msg)
            {
                var r = new Rd(msg, SkipHeaders(msg));
                while (r.More)
                {
                    int len = r.U16();
                    // Of the special procedure ids, only 10 (sp_executesql) is recognised. Any
                    // other id, such as the prepare and execute procedures SQL Server supports,
                    // becomes a name that Engine.Call rejects with error 2812.
                    string name = len == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "(special procedure)") : r.Ucs2(len);
                    r.U16();
                    var args = new List<Arg>();
                    while (r.More && r.B[r.P] != 0x80 && r.B[r.P] != 0xFF && r.B[r.P] != 0xFE)
                    {
                        var a = new Arg { Name = r.BVarChar() };
                        byte status = r.U8();
                        a.Output = (status & 1) != 0;
                        a.Default = (status & 2) != 0;
                        a.Type = TdsType.Read(r);
                        a.Value = a.Type.ReadValue(r);
                        args.Add(a);
                    }
                    if (r.More) r.P++;
                    var results = new List<Result>();
                    List<Output> outs = null;
                    SqlError error = null;
                    lock (engine)
                    {
                        try { outs = engine.Call(name, args, results); }
                        catch (SqlError e) { error = e; }
                    }
                    foreach (var res in results) WriteResult(b, res, 0xFF);
                    if (error != null)
                    {
                        Error(b, error, name);
                        Done(b, 0xFE, 0x02 | (r.More ? 1 : 0), 0xE0, 0);
                        continue;
                    }
                    b.U8(0x79); b.I32(0);
                    foreach (var o in outs)
                    {
                        b.U8(0xAC); b.U16(o.Ordinal); b.BVarChar(o.Name); b.U8(1); b.I32(0); b.U16(1);
                        o.Type.WriteInfo(b);
                        o.Type.WriteValue(b, o.Value);
                    }
                    Done(b, 0xFE, r.More ? 1 : 0, 0xE0, 0);
                }
            }

            static void WriteResult(Buf b, Result r, byte doneToken)
            {
                if (r.Columns != null)
                {
                    b.U8(0x81); b.U16(r.Columns.Count);
                    foreach (var c in r.Columns)
                    {
                        b.I32(0); b.U16(1);
                        c.Type.WriteInfo(b);
                        b.BVarChar(c.Name);
                    }
                    foreach (var row in r.Rows)
                    {
                        b.U8(0xD1);
                        for (int i = 0; i < row.Length; i++) r.Columns[i].Type.WriteValue(b, row[i]);
                    }
                }
                Done(b, doneToken, r.CurCmd != 0 ? 0x11 : 0x01, r.CurCmd, r.Count);
            }

            static void Done(Buf b, byte token, int status, int curCmd, long count)
            {
                b.U8(token); b.U16(status); b.U16(curCmd); b.I64(count);
            }

            static void Error(Buf b, SqlError e, string proc)
            {
                Console.Error.WriteLine($"error {e.Number} ({proc}): {e.Message}");
                var t = new Buf();
                // Severity is always 16, and state and line are always 1, where SQL Server reports
                // the real values for the error.
                t.I32(e.Number); t.U8(1); t.U8(16);
                t.UsVarChar(e.Message); t.BVarChar("SqlServer"); t.BVarChar(proc); t.I32(1);
                b.U8(0xAA); b.U16((int)t.S.Length); b.Bytes(t.ToArray());
            }
        }
    }
}
