// Stand-in for Microsoft SQL Server (not Microsoft's code): TDS 7.4 protocol — packets, pre-login, login, SQL batch / RPC / transaction requests and result tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
	sealed class TdsConn : IOut
	{
		static int spidSeq = 51;
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		readonly TcpClient client; readonly Stream ns;
		readonly Session s = new Session();
		int packetSize = 4096; byte packetId;
		MemoryStream o = new MemoryStream();

		public TdsConn(TcpClient c) { client = c; ns = c.GetStream(); s.Spid = Interlocked.Increment(ref spidSeq); s.Out = this; }

		public void Run()
		{
			try
			{
				while (true)
				{
					var (type, status, data) = Read();
					if (data == null) break;
					if ((status & 0x18) != 0) { s.NoCount = false; s.FmtOnly = false; s.KeyInfo = false; }
					if ((status & 0x08) != 0) Engine.ResetConnection(s);
					switch (type)
					{
						case 0x12: PreLogin(); break;
						case 0x10: Login(data); break;
						case 0x01: { int p = Headers(data); string sql = Encoding.Unicode.GetString(data, p, data.Length - p); Request(() => { Engine.Batch(s, sql); Done(0xFD, 0, 0, 0); }); break; }
						case 0x03: Request(() => Rpc(data)); break;
						case 0x0E: Request(() => Tm(data)); break;
						case 0x06: o = new MemoryStream(); Done(0xFD, 0x20, 0, 0); Flush(); break;
						default: throw new IOException("unexpected packet type " + type);
					}
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			catch (Exception e) { Console.Error.WriteLine("connection " + s.Spid + ": " + e); }
			finally { Engine.Close(s); client.Close(); }
		}

		// ---------------- packets ----------------
		(byte, byte, byte[]) Read()
		{
			var msg = new MemoryStream(); var h = new byte[8]; byte type = 0, status = 0, first = 0;
			while (true)
			{
				if (!Fill(h, 8)) return (0, 0, null);
				type = h[0]; status = h[1]; if (msg.Length == 0) first = status;
				int len = (h[2] << 8) | h[3];
				var body = new byte[len - 8];
				if (!Fill(body, body.Length)) return (0, 0, null);
				msg.Write(body, 0, body.Length);
				if ((status & 1) != 0) return (type, first, msg.ToArray());
			}
		}

		bool Fill(byte[] b, int n)
		{
			int got = 0;
			while (got < n) { int r = ns.Read(b, got, n - got); if (r <= 0) return false; got += r; }
			return true;
		}

		void Flush()
		{
			var data = o.ToArray(); o = new MemoryStream();
			int max = packetSize - 8, off = 0;
			do
			{
				int n = Math.Min(max, data.Length - off);
				var pk = new byte[n + 8];
				pk[0] = 0x04; pk[1] = (byte)(off + n >= data.Length ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = ++packetId;
				Buffer.BlockCopy(data, off, pk, 8, n);
				ns.Write(pk, 0, pk.Length);
				off += n;
			} while (off < data.Length);
			ns.Flush();
		}

		void Request(Action a)
		{
			o = new MemoryStream();
			lock (Engine.Gate)
			{
				// A request waits at most five seconds for another session's open transaction and
				// then runs anyway. SQL Server instead blocks only on conflicting locks and, by
				// default, waits for them without a time limit.
				var until = DateTime.UtcNow.AddSeconds(5);
				while (Engine.TxOwner != null && Engine.TxOwner != s)
				{
					var left = until - DateTime.UtcNow;
					if (left <= TimeSpan.Zero || !Monitor.Wait(Engine.Gate, left)) break;
				}
				try { a(); }
				catch (Exception e)
				{
					Console.Error.WriteLine("request failed: " + e);
					Error(e as SqlError ?? new SqlError(50000, "Internal error in SQL Server stand-in: " + e.Message));
					Done(0xFD, Engine.ERR, 0, 0);
				}
			}
			Flush();
		}

		static int Headers(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) >= 4 && BitConverter.ToInt32(d, 0) <= d.Length && d.Length >= 22 ? BitConverter.ToInt32(d, 0) : 0;

		// ---------------- writers ----------------
		void W(byte b) => o.WriteByte(b);
		void W(byte[] b) => o.Write(b, 0, b.Length);
		void W16(int v) { W((byte)v); W((byte)(v >> 8)); }
		void W32(int v) => W(BitConverter.GetBytes(v));
		void W64(long v) => W(BitConverter.GetBytes(v));
		void BStr(string x) { x ??= ""; W((byte)x.Length); W(Encoding.Unicode.GetBytes(x)); }
		void UsStr(string x) { x ??= ""; W16(x.Length); W(Encoding.Unicode.GetBytes(x)); }

		// writes a token whose body length is a USHORT that follows the token byte
		void Tok(byte t, Action body)
		{
			var outer = o; o = new MemoryStream(); body(); var b = o.ToArray(); o = outer;
			W(t); W16(b.Length); W(b);
		}

		void Env(byte type, string nv, string ov) => Tok(0xE3, () => { W(type); BStr(nv); BStr(ov); });
		void EnvB(byte type, byte[] nv, byte[] ov) => Tok(0xE3, () => { W(type); W((byte)nv.Length); W(nv); W((byte)ov.Length); W(ov); });

		public void Done(byte token, ushort status, ushort cmd, long count) { W(token); W16(status); W16(cmd); W64(count); }

		public void Error(SqlError e, bool info = false)
		{
			Tok(info ? (byte)0xAB : (byte)0xAA, () =>
			{
				W32(e.Number); W(e.State); W(info ? (byte)0 : e.Class); UsStr(e.Message); BStr("localhost"); BStr(e.Proc ?? ""); W32(Math.Max(1, e.Line));
			});
		}

		public void ReturnStatus(int v) { W(0x79); W32(v); }

		public void ReturnValue(int ordinal, string name, SqlType t, object v)
		{
			t ??= SqlType.NVarChar;
			W(0xAC); W16(ordinal); BStr(name); W(1); W32(0); W16(0x01); TypeInfo(t, true); Value(t, true, Conv.Typed(v, t));
		}

		public void Tran(byte type, long newD, long oldD)
		{
			byte[] D(long d) => d == 0 ? new byte[0] : BitConverter.GetBytes(d);
			EnvB(type, D(newD), D(oldD));
		}

		// ---------------- pre-login and login ----------------
		void PreLogin()
		{
			var opts = new (byte tok, byte[] data)[] { (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
			int off = opts.Length * 5 + 1;
			foreach (var (tok, d) in opts) { W(tok); W((byte)(off >> 8)); W((byte)off); W((byte)(d.Length >> 8)); W((byte)d.Length); off += d.Length; }
			W(0xFF);
			foreach (var (_, d) in opts) W(d);
			Flush();
		}

		/// <summary>
		/// Any login is accepted, because the password is never read or checked. SQL Server rejects
		/// bad credentials with error 18456.
		/// </summary>
		void Login(byte[] d)
		{
			string F(int at) { int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2); return off + len * 2 <= d.Length ? Encoding.Unicode.GetString(d, off, len * 2) : ""; }
			int size = BitConverter.ToInt32(d, 8);
			packetSize = size >= 512 && size <= 32767 ? size : 4096;
			s.Host = F(36); s.User = F(40); s.App = F(48);
			// An empty database name falls back to master here, whereas SQL Server uses the
			// login's default database.
			string db = F(68); s.Db = string.IsNullOrEmpty(db) ? "master" : db;
			Env(1, s.Db, "master");
			Error(new SqlError(5701, "Changed database context to '" + s.Db + "'.") { State = 2 }, true);
			EnvB(7, Collation, new byte[0]);
			Env(2, "us_english", "");
			Error(new SqlError(5703, "Changed language setting to us_english.") { State = 1 }, true);
			Tok(0xAD, () => { W(1); W(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BStr("Microsoft SQL Server"); W(new byte[] { 16, 0, 0x07, 0xD0 }); });
			Env(4, packetSize.ToString(), "4096");
			Done(0xFD, 0, 0, 0);
			Flush();
		}

		// ---------------- RPC and transaction manager ----------------
		static readonly Dictionary<int, string> ProcIds = new Dictionary<int, string> { { 10, "sp_executesql" }, { 11, "sp_prepare" }, { 12, "sp_execute" }, { 13, "sp_prepexec" }, { 15, "sp_unprepare" } };

		void Rpc(byte[] d)
		{
			var r = new Reader(d) { P = Headers(d) };
			while (r.P < d.Length)
			{
				int nl = r.U16(); string name;
				if (nl == 0xFFFF) { int id = r.U16(); name = ProcIds.TryGetValue(id, out var pn) ? pn : "proc#" + id; }
				else name = r.Str(nl);
				r.U16();
				var args = new List<ArgV>(); int ordinal = 0;
				while (r.P < d.Length && d[r.P] != 0xFF && d[r.P] != 0x80 && d[r.P] != 0xFE)
				{
					string pname = r.Str(r.U8()); byte st = r.U8();
					var (t, v) = r.Param();
					args.Add(new ArgV { Name = pname.Length == 0 ? null : pname.ToLowerInvariant(), V = v, T = t, Out = (st & 1) != 0, Ordinal = ordinal++, Default = (st & 2) != 0 });
				}
				bool more = r.P < d.Length;
				if (more) r.P++;
				Engine.Rpc(s, name, args);
				Done(0xFE, more ? Engine.MORE : (ushort)0, 0, 0);
			}
		}

		void Tm(byte[] d)
		{
			var r = new Reader(d) { P = Headers(d) };
			int req = r.U16();
			try
			{
				// Only begin, commit and rollback requests take effect. Any other request type,
				// such as save transaction, gets a success DONE and does nothing, unlike SQL
				// Server. The name read for commit or rollback is never passed on, so it cannot
				// pick a savepoint.
				switch (req)
				{
					case 5: Engine.Begin(s); break;
					case 7: Engine.Commit(s); if (r.P < d.Length) { r.Str(r.U8()); if (r.P < d.Length && r.U8() != 0) Engine.Begin(s); } break;
					case 8: Engine.Rollback(s); if (r.P < d.Length) { r.Str(r.U8()); if (r.P < d.Length && r.U8() != 0) Engine.Begin(s); } break;
				}
				Done(0xFD, 0, 0, 0);
			}
			catch (SqlError e) { Error(e); Done(0xFD, Engine.ERR, 0, 0); }
		}

		// ---------------- result sets ----------------
		public void Rows(List<RC> cols, List<object[]> rows, bool keyInfo)
		{
			var vals = rows.Select(r => r.Select((v, i) => Conv.Typed(v, cols[i].T)).ToArray()).ToList();
			for (int i = 0; i < cols.Count; i++)
				if (cols[i].T.K == K.Decimal && vals.Any(r => r[i] is decimal m && Math.Abs(decimal.Truncate(m)) >= Conv.Pow10(cols[i].T.P - cols[i].T.S)))
					cols[i].T = new SqlType(K.Decimal, 0, 38, cols[i].T.S);
			var nn = cols.Select(c => keyInfo && c.Key && c.Table != null).ToArray();
			W(0x81); W16(cols.Count);
			for (int i = 0; i < cols.Count; i++)
			{
				var c = cols[i];
				W32(0); W16((nn[i] ? 0 : 1) | 0x08 | (c.Ident ? 0x10 : 0));
				TypeInfo(c.T, !nn[i]); BStr(c.Name);
			}
			if (keyInfo)
			{
				var tables = cols.Where(c => c.Table != null).Select(c => c.Table).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
				Tok(0xA4, () => { foreach (var t in tables) { W(1); UsStr(t); } });
				Tok(0xA5, () =>
				{
					for (int i = 0; i < cols.Count; i++)
					{
						var c = cols[i]; int tn = c.Table == null ? 0 : tables.FindIndex(x => string.Equals(x, c.Table, StringComparison.OrdinalIgnoreCase)) + 1;
						bool diff = tn > 0 && !string.Equals(c.BaseCol, c.Name, StringComparison.Ordinal);
						W((byte)(i + 1)); W((byte)tn); W((byte)((tn == 0 ? 0x04 : 0) | (c.Key && tn > 0 ? 0x08 : 0) | (diff ? 0x20 : 0)));
						if (diff) BStr(c.BaseCol);
					}
				});
			}
			foreach (var r in vals)
			{
				W(0xD1);
				for (int i = 0; i < cols.Count; i++) Value(cols[i].T, !nn[i], r[i]);
			}
		}

		static int DecLen(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;
		static bool Plp(SqlType t) => t.Len < 0 || (t.IsStr && t.Len > 4000) || (t.IsBin && t.Len > 8000);

		void TypeInfo(SqlType t, bool nullable)
		{
			switch (t.K)
			{
				case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt:
					int n = t.K == K.Int ? 4 : t.K == K.BigInt ? 8 : t.K == K.SmallInt ? 2 : 1;
					if (nullable) { W(0x26); W((byte)n); } else W(n == 4 ? (byte)0x38 : n == 8 ? (byte)0x7F : n == 2 ? (byte)0x34 : (byte)0x30);
					break;
				case K.Bit: if (nullable) { W(0x68); W(1); } else W(0x32); break;
				case K.Float: if (nullable) { W(0x6D); W(8); } else W(0x3E); break;
				case K.Real: if (nullable) { W(0x6D); W(4); } else W(0x3B); break;
				case K.Money: case K.SmallMoney: if (nullable) { W(0x6E); W(8); } else W(0x3C); break;
				case K.Decimal: W(0x6A); W((byte)DecLen(t.P)); W(t.P); W(t.S); break;
				case K.Guid: W(0x24); W(16); break;
				default:
					if (t.IsDate) { if (nullable) { W(0x6F); W(8); } else W(0x3D); }
					else if (t.IsBin) { W(0xA5); W16(Plp(t) ? 0xFFFF : Math.Max(1, t.Len)); }
					else { W(0xE7); W16(Plp(t) ? 0xFFFF : t.Len == 0 ? 8000 : t.Len * 2); W(Collation); }
					break;
			}
		}

		void Value(SqlType t, bool nullable, object v)
		{
			switch (t.K)
			{
				case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt:
					{
						int n = t.K == K.Int ? 4 : t.K == K.BigInt ? 8 : t.K == K.SmallInt ? 2 : 1;
						if (nullable) { if (v == null) { W(0); return; } W((byte)n); }
						long l = v == null ? 0 : Convert.ToInt64(v);
						W(BitConverter.GetBytes(l).Take(n).ToArray()); return;
					}
				case K.Bit: if (nullable) { if (v == null) { W(0); return; } W(1); } W((byte)(v != null && Convert.ToInt64(v) != 0 ? 1 : 0)); return;
				case K.Float: case K.Real:
					{
						int n = t.K == K.Float ? 8 : 4;
						if (nullable) { if (v == null) { W(0); return; } W((byte)n); }
						double dv = v == null ? 0 : Convert.ToDouble(v);
						W(n == 8 ? BitConverter.GetBytes(dv) : BitConverter.GetBytes((float)dv)); return;
					}
				case K.Money: case K.SmallMoney:
					{
						if (nullable) { if (v == null) { W(0); return; } W(8); }
						long m = v == null ? 0 : (long)decimal.Round(Convert.ToDecimal(v) * 10000m);
						W32((int)(m >> 32)); W32((int)(m & 0xFFFFFFFF)); return;
					}
				case K.Decimal:
					{
						if (v == null) { W(0); return; }
						var dv = decimal.Round(Convert.ToDecimal(v), Math.Min((int)t.S, 28), MidpointRounding.AwayFromZero);
						var bits = decimal.GetBits(dv); int sc = (bits[3] >> 16) & 0xFF;
						var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
						mag *= BigInteger.Pow(10, t.S - sc);
						int len = DecLen(t.P);
						var mb = mag.ToByteArray(); var buf = new byte[len - 1]; Array.Copy(mb, buf, Math.Min(mb.Length, buf.Length));
						W((byte)len); W((byte)(dv < 0 ? 0 : 1)); W(buf); return;
					}
				case K.Guid:
					if (v == null) { W(0); return; }
					W(16); W(((Guid)v).ToByteArray()); return;
			}
			if (t.IsDate)
			{
				if (nullable) { if (v == null) { W(0); return; } W(8); }
				var d = v == null ? new DateTime(1900, 1, 1) : (DateTime)v;
				// Earlier dates are silently moved to 1753-01-01. SQL Server cannot hold them in
				// datetime and raises an out-of-range error rather than changing the value.
				if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
				int days = (d.Date - new DateTime(1900, 1, 1)).Days;
				long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
				if (ticks >= 25920000) { days++; ticks = 0; }
				W32(days); W32((int)ticks); return;
			}
			byte[] data = v == null ? null : t.IsBin ? (byte[])v : Encoding.Unicode.GetBytes((string)v);
			if (Plp(t))
			{
				if (data == null) { W64(-1); return; }
				W64(data.Length); if (data.Length > 0) { W32(data.Length); W(data); } W32(0); return;
			}
			if (data == null) { W16(0xFFFF); return; }
			W16(data.Length); W(data);
		}

		// reads RPC parameter values
		sealed class Reader
		{
			readonly byte[] d; public int P;
			public Reader(byte[] data) { d = data; }
			public byte U8() => d[P++];
			public int U16() { int v = BitConverter.ToUInt16(d, P); P += 2; return v; }
			public int I32() { int v = BitConverter.ToInt32(d, P); P += 4; return v; }
			public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(d, P, b, 0, n); P += n; return b; }
			public string Str(int chars) { var s = Encoding.Unicode.GetString(d, P, chars * 2); P += chars * 2; return s; }

			byte[] Plp()
			{
				ulong total = BitConverter.ToUInt64(d, P); P += 8;
				if (total == ulong.MaxValue) return null;
				var ms = new MemoryStream();
				while (true) { int n = I32(); if (n == 0) break; ms.Write(d, P, n); P += n; }
				return ms.ToArray();
			}

			public (SqlType, object) Param()
			{
				byte tt = U8();
				switch (tt)
				{
					case 0x1F: return (SqlType.Int, null);
					case 0x30: return (new SqlType(K.TinyInt), (long)U8());
					case 0x34: { var b = Bytes(2); return (new SqlType(K.SmallInt), (long)BitConverter.ToInt16(b, 0)); }
					case 0x38: return (SqlType.Int, (long)I32());
					case 0x7F: { var b = Bytes(8); return (SqlType.BigInt, BitConverter.ToInt64(b, 0)); }
					case 0x32: return (SqlType.Bit, (long)U8());
					case 0x3B: { var b = Bytes(4); return (new SqlType(K.Real), (double)BitConverter.ToSingle(b, 0)); }
					case 0x3E: { var b = Bytes(8); return (SqlType.Float, BitConverter.ToDouble(b, 0)); }
					case 0x3C: return (SqlType.Money, Money(Bytes(8)));
					case 0x7A: return (new SqlType(K.SmallMoney, 0, 10, 4), (decimal)I32() / 10000m);
					case 0x3D: return (SqlType.DateTime, DateTm(Bytes(8)));
					case 0x3A: return (new SqlType(K.SmallDateTime), DateTm(Bytes(4)));
					case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
						{
							int max = U8(); int len = U8(); var b = len == 0 ? null : Bytes(len);
							SqlType t = tt switch
							{
								0x26 => max == 1 ? new SqlType(K.TinyInt) : max == 2 ? new SqlType(K.SmallInt) : max == 8 ? SqlType.BigInt : SqlType.Int,
								0x68 => SqlType.Bit, 0x6D => max == 4 ? new SqlType(K.Real) : SqlType.Float, 0x6E => max == 4 ? new SqlType(K.SmallMoney, 0, 10, 4) : SqlType.Money,
								0x6F => max == 4 ? new SqlType(K.SmallDateTime) : SqlType.DateTime, _ => SqlType.Guid
							};
							if (b == null) return (t, null);
							object v = tt switch
							{
								0x26 => len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0),
								0x68 => (long)b[0], 0x6D => len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0),
								0x6E => len == 4 ? BitConverter.ToInt32(b, 0) / 10000m : Money(b), 0x6F => DateTm(b), _ => (object)new Guid(b)
							};
							if (tt == 0x26) v = Convert.ToInt64(v); else if (tt == 0x6D) v = Convert.ToDouble(v);
							return (t, v);
						}
					case 0x6A: case 0x6C:
						{
							U8(); int p = U8(), sc = U8(); int len = U8();
							var t = new SqlType(K.Decimal, 0, p, sc);
							if (len == 0) return (t, null);
							int sign = U8(); var mag = new BigInteger(Bytes(len - 1).Concat(new byte[] { 0 }).ToArray());
							var v = (decimal)mag / Conv.Pow10(sc);
							return (t, sign == 0 ? -v : v);
						}
					case 0x28: { int len = U8(); if (len == 0) return (new SqlType(K.Date), null); var b = Bytes(3); return (new SqlType(K.Date), new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16))); }
					case 0x29: case 0x2A: case 0x2B:
						{
							int scale = U8(); int len = U8(); var t = new SqlType(tt == 0x29 ? K.Time : K.DateTime2);
							if (len == 0) return (t, null);
							var b = Bytes(len); int tl = tt == 0x29 ? len : tt == 0x2A ? len - 3 : len - 5;
							long tv = 0; for (int i = tl - 1; i >= 0; i--) tv = (tv << 8) | b[i];
							var time = TimeSpan.FromTicks(tv * (long)Math.Pow(10, 7 - scale));
							if (tt == 0x29) return (t, new DateTime(1900, 1, 1).Add(time));
							int days = b[tl] | (b[tl + 1] << 8) | (b[tl + 2] << 16);
							var dt = new DateTime(1, 1, 1).AddDays(days).Add(time);
							if (tt == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(b, tl + 3));
							return (t, dt);
						}
					case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
						{
							int max = U16(); bool bin = tt == 0xA5 || tt == 0xAD, uni = tt == 0xE7 || tt == 0xEF;
							if (!bin) Bytes(5);
							byte[] b;
							if (max == 0xFFFF) b = Plp();
							else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
							var t = new SqlType(bin ? K.VarBinary : uni ? K.NVarChar : K.VarChar, max == 0xFFFF ? -1 : uni ? max / 2 : max);
							if (b == null) return (t, null);
							// Non-Unicode text is always decoded as Latin-1, whatever the
							// collation bytes skipped above say. SQL Server uses the collation's
							// code page.
							return (t, bin ? b : uni ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b));
						}
				}
				throw new SqlError(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x" + tt.ToString("X2") + " is not supported.");
			}

			static decimal Money(byte[] b) => (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
			static DateTime DateTm(byte[] b) => b.Length == 4
				? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
				: new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
		}
	}
}
