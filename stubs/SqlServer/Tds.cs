/*
 * Serves one TCP client over TDS. A background thread reads whole messages into a queue and flags
 * an attention on the current Session at once, while Run answers the queued messages in order.
 * Each answer is a token stream built by TdsWriter and split into packets by Send. Login opens the
 * Session that later batches and RPCs run against, and TdsReader decodes RPC parameters into the
 * values that Session consumes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    // One client connection: TDS packets in, token streams out.
    class Tds
    {
        readonly TcpClient client;
        readonly Stream net;
        int packetSize = 4096;
        volatile Session ses;

        public Tds(TcpClient c) { client = c; net = c.GetStream(); }

        public void Run()
        {
            var queue = new System.Collections.Concurrent.BlockingCollection<(byte, byte, byte[])>();
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var m = ReadMessage();
                        if (m.Item3 == null) break;
                        if (m.Item1 == 0x06 && ses != null) ses.Cancelled = true;
                        queue.Add(m);
                    }
                }
                catch (Exception) { }
                queue.CompleteAdding();
            }) { IsBackground = true }.Start();
            try
            {
                foreach (var (type, status, data) in queue.GetConsumingEnumerable())
                {
                    var w = new TdsWriter();
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: if (!Login(data, w)) { Send(w); return; } break;
                        case 0x11: continue; // SSPI continuation: the login is already acknowledged
                        case 0x06: if (ses != null) ses.Cancelled = false; w.Done(0xFD, 0x20, 0, 0); break;
                        case 0x01:
                        case 0x03:
                            if (ses == null) return;
                            if ((status & 0x18) != 0) { ses.Reset(); w.EnvChange(18, "", ""); }
                            ses.Out = w;
                            if (type == 0x01) ses.RunBatch(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data)));
                            else Rpc(data);
                            if (ses.Cancelled) continue; // the attention that follows answers this request
                            break;
                        default:
                            w.Error(ErrInfo.Make(0, "Request type " + type + " is not supported by this server.")); w.Done(0xFD, 2, 0, 0); break;
                    }
                    Send(w);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { ses?.Dispose(); client.Close(); }
        }

        static int SkipHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

        (byte, byte, byte[]) ReadMessage()
        {
            var ms = new MemoryStream(); byte type = 0, status0 = 0; bool first = true;
            var h = new byte[8];
            while (true)
            {
                if (!ReadFull(h, 8)) return (0, 0, null);
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return (0, 0, null);
                if (first) { type = h[0]; status0 = h[1]; first = false; }
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return (type, status0, ms.ToArray());
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            int o = 0;
            while (o < n) { int r = net.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }

        void Send(TdsWriter w)
        {
            var data = w.ToArray(); int max = packetSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = 4; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                // Every outgoing packet header carries the fixed session id 51, whereas SQL Server
                // puts the real SPID of the connection here.
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[4] = 0; p[5] = 51; p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            net.Flush();
        }

        void PreLogin(TdsWriter w)
        {
            // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS
            var opts = new (byte tok, byte[] val)[] {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[] { 0, 0, 0, 0 }), (4, new byte[] { 0 }) };
            int off = opts.Length * 5 + 1;
            foreach (var (tok, val) in opts) { w.Byte(tok); w.BEShort(off); w.BEShort(val.Length); off += val.Length; }
            w.Byte(0xFF);
            foreach (var (_, val) in opts) w.Bytes(val);
        }

        bool Login(byte[] d, TdsWriter w)
        {
            int reqSize = BitConverter.ToInt32(d, 8);
            string Str(int at) { int o = BitConverter.ToUInt16(d, at), l = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, l * 2); }
            string user = Str(40), app = Str(48), db = Str(68);
            bool integrated = (d[25] & 0x80) != 0;
            // Integrated login runs no SSPI exchange here: the user becomes the account this
            // server process runs under, unlike SQL Server, which authenticates the client. A SQL
            // login's password is never read either, so a login fails only when the database
            // cannot be opened.
            if (integrated) user = Environment.UserName;
            if (db == "") db = "master";
            ses = new Session();
            var err = ses.Open(db);
            if (err != null)
            {
                w.Error(err); w.Error(ErrInfo.Make(18456, $"Login failed for user '{user}'.", 14, 1));
                w.Done(0xFD, 2, 0, 0); ses.Dispose(); ses = null; return false;
            }
            ses.LoginDb = ses.Db;
            if (reqSize >= 512 && reqSize <= 32767) packetSize = reqSize;
            w.EnvChange(1, ses.Db, "master");
            w.Info(5701, $"Changed database context to '{ses.Db}'.");
            w.EnvChange(2, "us_english", "");
            w.EnvCollation();
            w.EnvChange(4, packetSize.ToString(), "4096");
            // LOGINACK
            var name = "Microsoft SQL Server";
            w.Byte(0xAD); w.Short(1 + 4 + 1 + name.Length * 2 + 4); w.Byte(1);
            w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar(name); w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        void Rpc(byte[] d)
        {
            var r = new TdsReader(d, SkipHeaders(d));
            int nl = r.UShort(); string proc;
            if (nl == 0xFFFF)
            {
                int id = r.UShort();
                // Only procedure id 10 is recognised, and any other id gives error 2812. SQL
                // Server also accepts its other well-known procedure ids, such as the cursor and
                // prepare procedures.
                proc = id == 10 ? "sp_executesql" : null;
                if (proc == null) { ses.Out.Error(ErrInfo.Make(2812, $"Could not find stored procedure with id {id}.")); ses.Out.Done(0xFE, 2, 0, 0); return; }
            }
            else proc = r.UStr(nl);
            r.UShort();
            var ps = new List<Param>();
            try
            {
                while (r.Pos < d.Length && d[r.Pos] != 0x80 && d[r.Pos] != 0xFF && d[r.Pos] != 0xFE)
                {
                    string pn = r.UStr(r.Byte()); byte flags = r.Byte();
                    var (ty, val) = r.TypedValue();
                    ps.Add(new Param { Name = pn, Type = ty, Value = val, Output = (flags & 1) != 0 });
                }
            }
            catch (NotSupportedException e)
            {
                ses.Out.Error(ErrInfo.Make(8016, e.Message)); ses.Out.Done(0xFE, 2, 0, 0); return;
            }
            ses.RunRpc(proc, ps);
        }
    }

    class Param { public string Name; public Ty Type; public object Value; public bool Output; }

    class TdsReader
    {
        readonly byte[] d; public int Pos;
        public TdsReader(byte[] data, int pos) { d = data; Pos = pos; }
        public byte Byte() => d[Pos++];
        public int UShort() { int v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(d, Pos, b, 0, n); Pos += n; return b; }
        public string UStr(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }

        byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true) { int n = Int(); if (n == 0) break; ms.Write(d, Pos, n); Pos += n; }
            return ms.ToArray();
        }

        // TYPE_INFO followed by the value; the value comes back in its SQLite form.
        public (Ty, object) TypedValue()
        {
            byte t = Byte();
            switch (t)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    {
                        int len = t == 0x26 ? Byte() : t == 0x30 ? 1 : t == 0x34 ? 2 : t == 0x38 ? 4 : 8;
                        int n = t == 0x26 ? Byte() : len;
                        var ty = len == 8 ? Ty.BigInt : Ty.Int;
                        if (n == 0) return (ty, null);
                        long v = n == 1 ? Byte() : n == 2 ? (short)UShort() : n == 4 ? Int() : Long();
                        return (ty, v);
                    }
                case 0x68: case 0x32:
                    { if (t == 0x68) Byte(); int n = t == 0x68 ? Byte() : 1; return (Ty.Bit, n == 0 ? null : (object)(long)(Byte() != 0 ? 1 : 0)); }
                case 0x6A: case 0x6C:
                    {
                        Byte(); byte p = Byte(), s = Byte(); int n = Byte();
                        var ty = Ty.Dec(p, s);
                        if (n == 0) return (ty, null);
                        bool pos = Byte() == 1; var mag = new BigInteger(Bytes(n - 1), true, false);
                        decimal v = (decimal)mag / (decimal)BigInteger.Pow(10, s);
                        // A decimal or numeric parameter becomes a double, which can drop digits
                        // that SQL Server keeps exactly.
                        return (ty, (double)(pos ? v : -v));
                    }
                case 0x6D: case 0x3B: case 0x3E:
                    {
                        int n = t == 0x6D ? Byte() : t == 0x3B ? 4 : 8; if (t == 0x6D) n = Byte();
                        if (n == 0) return (Ty.Float, null);
                        return (Ty.Float, n == 4 ? (double)BitConverter.ToSingle(Bytes(4)) : BitConverter.ToDouble(Bytes(8)));
                    }
                case 0x6E: case 0x3C: case 0x7A:
                    {
                        int n = t == 0x6E ? Byte() : t == 0x7A ? 4 : 8; if (t == 0x6E) n = Byte();
                        if (n == 0) return (Ty.Dec(19, 4), null);
                        long v = n == 4 ? Int() : ((long)Int() << 32) | (uint)Int();
                        return (Ty.Dec(19, 4), v / 10000.0);
                    }
                case 0x6F: case 0x3D: case 0x3A:
                    {
                        int n = t == 0x6F ? Byte() : t == 0x3D ? 8 : 4; if (t == 0x6F) n = Byte();
                        if (n == 0) return (Ty.DateTime, null);
                        DateTime dt = n == 8
                            ? new DateTime(1900, 1, 1).AddDays(Int()).AddMilliseconds((uint)Int() / 0.3)
                            : new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                        return (Ty.DateTime, Conv.DtStr(dt));
                    }
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = t == 0x28 ? 0 : Byte(); int n = Byte();
                        if (n == 0) return (Ty.DateTime, null);
                        long ticks = 0;
                        if (t != 0x28)
                        {
                            int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5; var tb = Bytes(tl); long tv = 0;
                            for (int i = tl - 1; i >= 0; i--) tv = (tv << 8) | tb[i];
                            ticks = tv * (long)Math.Pow(10, 7 - scale);
                        }
                        // A time parameter keeps only whole seconds as text, whereas SQL Server
                        // keeps its fractional digits.
                        if (t == 0x29) return (Ty.Str, new TimeSpan(ticks).ToString(@"hh\:mm\:ss"));
                        var db = Bytes(3); int days = db[0] | db[1] << 8 | db[2] << 16;
                        // The datetimeoffset offset is read and thrown away, so only the stored
                        // UTC date and time remain, while SQL Server keeps the offset.
                        if (t == 0x2B) UShort();
                        return (Ty.DateTime, Conv.DtStr(new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks)));
                    }
                case 0x24:
                    { Byte(); int n = Byte(); return (Ty.Str, n == 0 ? null : new Guid(Bytes(16)).ToString().ToUpperInvariant()); }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        int max = UShort(); var coll = Bytes(5);
                        byte[] b = max == 0xFFFF ? Plp() : ReadShortLen();
                        if (b == null) return (Ty.Str, null);
                        return (Ty.Str, t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(b) : Conv.Ansi.GetString(b));
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        return (Ty.Bin, max == 0xFFFF ? Plp() : ReadShortLen());
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        Int(); if (t != 0x22) Bytes(5);
                        int n = Int(); if (n == -1) return (t == 0x22 ? Ty.Bin : Ty.Str, null);
                        var b = Bytes(n);
                        if (t == 0x22) return (Ty.Bin, b);
                        return (Ty.Str, t == 0x63 ? Encoding.Unicode.GetString(b) : Conv.Ansi.GetString(b));
                    }
            }
            throw new NotSupportedException($"The parameter type 0x{t:X2} is not supported by this server.");
        }

        byte[] ReadShortLen() { int n = UShort(); return n == 0xFFFF ? null : Bytes(n); }
    }

    class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        int lastDone = -1;
        public int LastDoneToken => lastDone < 0 ? 0 : ms.GetBuffer()[lastDone];
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte[] ToArray() => ms.ToArray();
        public long Length => ms.Length;
        public void Byte(int b) => ms.WriteByte((byte)b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void Short(int v) { Byte(v); Byte(v >> 8); }
        public void BEShort(int v) { Byte(v >> 8); Byte(v); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { Short(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string nv, string ov)
        {
            Byte(0xE3); Short(3 + nv.Length * 2 + ov.Length * 2); Byte(type); BVarChar(nv); BVarChar(ov);
        }
        public void EnvCollation() { Byte(0xE3); Short(8); Byte(7); Byte(5); Bytes(Collation); Byte(0); }

        public void Error(ErrInfo e) => Message(0xAA, e);
        public void Info(int number, string msg) => Message(0xAB, ErrInfo.Make(number, msg, 0, 1));
        void Message(int tok, ErrInfo e)
        {
            // Every error and info message names the same fixed server, rather than the instance
            // name SQL Server reports.
            string srv = "SQLSTANDIN", proc = e.Proc ?? "";
            Byte(tok); Short(4 + 1 + 1 + 2 + e.Message.Length * 2 + 1 + srv.Length * 2 + 1 + proc.Length * 2 + 4);
            Int(e.Number); Byte(e.State); Byte(e.Class); UsVarChar(e.Message); BVarChar(srv); BVarChar(proc); Int(e.Line);
        }

        public void Done(int token, int status, int cmd, long count)
        {
            lastDone = (int)ms.Length;
            Byte(token); Short(status); Short(cmd); Long(count);
        }
        // DONE tokens carry MORE until the last one of the response.
        public void DoneMore(int token, int status, int cmd, long count) => Done(token, status | 1, cmd, count);
        public bool EndsWithDone => lastDone >= 0 && lastDone + 13 == ms.Length;
        public void ClearLastMore()
        {
            var b = ms.GetBuffer(); b[lastDone + 1] &= 0xFE;
        }
        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public void ReturnValue(int ordinal, string name, Ty t, object v)
        {
            Byte(0xAC); Short(ordinal); BVarChar(name.StartsWith("@") ? name : "@" + name); Byte(1); Int(0); Short(0);
            TypeInfo(t, true); Value(t, true, v);
        }

        public void ColMetadata(List<Col> cols, bool[] max)
        {
            Byte(0x81); Short(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                // Each column is declared nullable with user type 0 whatever its real nullability,
                // where SQL Server reports each column's own.
                Int(0); Short(0x09); TypeInfo(cols[i].Type, max[i]); BVarChar(cols[i].Name ?? "");
            }
        }

        void TypeInfo(Ty t, bool max)
        {
            switch (t.K)
            {
                case K.Int: Byte(0x26); Byte(4); break;
                case K.BigInt: Byte(0x26); Byte(8); break;
                case K.Bit: Byte(0x68); Byte(1); break;
                // Decimals always declare length 17, the widest form, while SQL Server sizes this
                // by precision as 5, 9, 13 or 17.
                case K.Dec: Byte(0x6A); Byte(17); Byte(t.P); Byte(t.S); break;
                case K.Float: Byte(0x6D); Byte(8); break;
                case K.DateTime: Byte(0x6F); Byte(8); break;
                case K.Bin: Byte(0xA5); Short(max ? 0xFFFF : 8000); break;
                default: Byte(0xE7); Short(max ? 0xFFFF : 8000); Bytes(Collation); break;
            }
        }

        public void Row(List<Col> cols, bool[] max, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, max[i], row[i]);
        }

        void Value(Ty t, bool max, object v)
        {
            if (v == null || v is DBNull)
            {
                if (t.K == K.Str || t.K == K.Bin || t.K == K.Unknown) { if (max) Long(-1); else Short(0xFFFF); }
                else Byte(0);
                return;
            }
            switch (t.K)
            {
                case K.Int: Byte(4); Int(checked((int)Conv.ToLong(v))); return;
                case K.BigInt: Byte(8); Long(Conv.ToLong(v)); return;
                case K.Bit: Byte(1); Byte(Conv.ToLong(v) != 0 ? 1 : 0); return;
                case K.Float: Byte(8); Bytes(BitConverter.GetBytes(Conv.ToDouble(v))); return;
                case K.Dec:
                    {
                        decimal d = Math.Round(Conv.ToDecimal(v), t.S, MidpointRounding.AwayFromZero);
                        var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF;
                        var mag = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                        mag *= BigInteger.Pow(10, t.S - sc);
                        var mb = mag.ToByteArray(true, false);
                        Byte(17); Byte(d < 0 ? 0 : 1); var b16 = new byte[16]; Buffer.BlockCopy(mb, 0, b16, 0, Math.Min(16, mb.Length)); Bytes(b16);
                        return;
                    }
                case K.DateTime:
                    {
                        var dt = Conv.ParseDt(v) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long tk = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (tk >= 25920000) { days++; tk = 0; }
                        Byte(8); Int(days); Int((int)tk); return;
                    }
                case K.Bin:
                    {
                        var b = v as byte[] ?? Encoding.Unicode.GetBytes(Conv.ToStr(v));
                        if (max) { Long(b.Length); if (b.Length > 0) { Int(b.Length); Bytes(b); } Int(0); }
                        else { Short(b.Length); Bytes(b); }
                        return;
                    }
                default:
                    {
                        var b = Encoding.Unicode.GetBytes(Conv.ToStr(v));
                        if (max) { Long(b.Length); if (b.Length > 0) { Int(b.Length); Bytes(b); } Int(0); }
                        else { Short(b.Length); Bytes(b); }
                        return;
                    }
            }
        }
    }

    class ErrInfo
    {
        public int Number, Line = 1; public byte State = 1, Class = 16; public string Message, Proc;
        public static ErrInfo Make(int n, string m, byte cls = 16, byte state = 1) => new ErrInfo { Number = n, Message = m, Class = cls, State = state };
    }

    class SqlError : Exception
    {
        public int Number; public byte Class; public string Proc;
        public SqlError(int n, string m, byte cls = 16) : base(m) { Number = n; Class = cls; }
    }
}
