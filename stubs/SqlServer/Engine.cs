// Stand-in for Microsoft SQL Server (not Microsoft's code): statement interpreter (batches, variables, control flow, procedures, transactions, catalog, file-system procedures).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SQLitePCL;

namespace SqlServerStandIn
{
	interface IOut
	{
		void Rows(List<RC> cols, List<object[]> rows, bool keyInfo);
		void Done(byte token, ushort status, ushort cmd, long count);
		void Error(SqlError e, bool info = false);
		void ReturnStatus(int v);
		void ReturnValue(int ordinal, string name, SqlType t, object v);
		void Tran(byte type, long newD, long oldD);
	}

	sealed class Session
	{
		public int Spid; public string User = "sa", Db = "master", App = "", Host = "";
		public int Tran; public long TxDesc; public bool NoCount, FmtOnly, KeyInfo; public object LastIdentity; public IOut Out;
		public Dictionary<int, (object Decl, object Stmt)> Prepared = new Dictionary<int, (object, object)>();
	}
	sealed class Var { public SqlType T; public object V; }
	sealed class ArgV { public string Name, Target; public object V, OutV; public SqlType T; public bool Out, Default, Returned; public int Ordinal; }

	sealed class Frame
	{
		public Session S; public IOut Out; public Dictionary<string, Var> Vars = new Dictionary<string, Var>();
		public object ScopeIdentity, StmtIdent, RetVal; public long RowCount; public int Error, Level, Ret;
		public bool InProc, InTry, IsFunc; public SqlError Caught; public string Proc;
		public Var Find(string n) => Vars.TryGetValue(n, out var v) ? v : null;
		public byte DoneTok => InProc ? (byte)0xFF : (byte)0xFD;
	}
	sealed class ReturnEx : Exception { }
	sealed class AbortEx : Exception { }
	sealed class BreakEx : Exception { public bool Continue; }

	static class Engine
	{
		public static Db Db;
		public static readonly object Gate = new object();
		public static Session TxOwner;
		public static readonly Dictionary<string, TableInfo> Tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
		public static readonly Dictionary<string, ProcDef> Procs = new Dictionary<string, ProcDef>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, long> ObjIds = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
		[ThreadStatic] static Frame Cur;
		static long descSeq;
		public const ushort MORE = 1, ERR = 2, COUNT = 0x10;

		// ---------------- start-up ----------------
		public static void Open(string file, string scripts)
		{
			bool isNew = file == null || !File.Exists(file);
			Db = new Db(file ?? ":memory:");
			Db.Exec("CREATE TABLE IF NOT EXISTS __objects (name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT, id INTEGER, text TEXT)");
			lock (Gate)
			{
				if (!isNew) LoadCatalog();
				else if (scripts != null) LoadScripts(scripts);
			}
		}

		static void LoadCatalog()
		{
			var names = Db.Run("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' AND name <> '__objects'", null).Rows.Select(r => (string)r[0]).ToList();
			foreach (var n in names)
			{
				var ti = new TableInfo { Name = n };
				foreach (var r in Db.Run("PRAGMA table_info(" + Emitter.Q(n) + ")", null).Rows)
				{
					var m = Regex.Match((string)r[2], @"^(.*?)(?:\s+identity\((-?\d+),(-?\d+)\))?$", RegexOptions.IgnoreCase);
					var c = new ColumnInfo { Name = (string)r[1], T = Funcs.TypeOf(m.Groups[1].Value), NotNull = (long)r[3] != 0, Pk = (long)r[5] > 0 };
					if (m.Groups[2].Success) { c.Identity = true; c.Seed = long.Parse(m.Groups[2].Value); c.Inc = long.Parse(m.Groups[3].Value); }
					ti.Cols.Add(c);
				}
				if (ti.Ident != null) { var mx = Db.Run("SELECT MAX(" + Emitter.Q(ti.Ident.Name) + ") FROM " + Emitter.Q(n), null).Rows[0][0]; ti.Cur = mx == null ? (long?)null : Convert.ToInt64(mx); }
				Tables[n] = ti;
			}
			var f = new Frame { S = new Session() };
			foreach (var r in Db.Run("SELECT name, kind, id, text FROM __objects ORDER BY id", null).Rows)
			{
				ObjIds[(string)r[0]] = (long)r[2];
				if (r[3] == null) continue;
				var st = new Parser((string)r[3]).Batch().FirstOrDefault();
				if (st is ProcDef pd) Procs[pd.Name] = pd;
				else if (st is CreateViewSt v) { new Emitter(f).Sel(v.Q, out var cols); Tables[v.Name] = ViewInfo(v, cols); }
			}
		}

		static void LoadScripts(string dir)
		{
			if (!Directory.Exists(dir)) { Console.Error.WriteLine("scripts folder not found: " + dir); return; }
			var s = new Session { Out = new ScriptOut(), Db = "master" };
			foreach (var file in Directory.GetFiles(dir, "*.sql", SearchOption.AllDirectories).OrderBy(x => Path.GetRelativePath(dir, x), StringComparer.Ordinal))
			{
				((ScriptOut)s.Out).File = Path.GetFileName(file);
				var text = File.ReadAllText(file);
				var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
				int line = 1;
				foreach (var b in batches)
				{
					((ScriptOut)s.Out).Line = line - 1;
					if (b.Trim().Length > 0) Batch(s, b);
					line += b.Count(ch => ch == '\n');
				}
			}
			if (s.Tran > 0) { s.Tran = 0; EndTx(s, "COMMIT"); }
		}

		sealed class ScriptOut : IOut
		{
			public string File; public int Line;
			public void Rows(List<RC> cols, List<object[]> rows, bool keyInfo) { }
			public void Done(byte token, ushort status, ushort cmd, long count) { }
			public void Error(SqlError e, bool info) { if (!info) Console.Error.WriteLine(File + "(" + (Line + e.Line) + "): Msg " + e.Number + ": " + e.Message + (e.Proc != null ? " [" + e.Proc + "]" : "")); }
			public void ReturnStatus(int v) { }
			public void ReturnValue(int ordinal, string name, SqlType t, object v) { }
			public void Tran(byte type, long n, long o) { }
		}

		// ---------------- entry points (called with Gate held) ----------------
		public static void Batch(Session s, string sql)
		{
			var f = new Frame { S = s, Out = s.Out };
			List<St> l;
			try { l = new Parser(sql).Batch(); }
			catch (SqlError e) { Report(f, e); return; }
			try { RunList(l, f); } catch (AbortEx) { } catch (ReturnEx) { } catch (BreakEx) { }
			Cur = null;
		}

		public static void Rpc(Session s, string name, List<ArgV> args)
		{
			var f = new Frame { S = s, Out = s.Out };
			int rc = 0; bool ok = true;
			try { rc = Call(name.Split('.').Last().Trim('[', ']'), args, f); }
			catch (SqlError e) { ok = false; Report(f, e); }
			catch (AbortEx) { ok = false; }
			catch (ReturnEx) { }
			Cur = null;
			s.Out.ReturnStatus(ok ? rc : -6);
			foreach (var a in args.Where(a => a.Out))
				s.Out.ReturnValue(a.Ordinal, a.Name, a.T, a.Returned ? Conv.To(a.OutV, a.T) : a.V);
		}

		public static void Close(Session s)
		{
			lock (Gate) { s.Out = null; if (s.Tran > 0) { s.Tran = 0; EndTx(s, "ROLLBACK"); } }
		}

		// A pooled connection handed out again (reset flag 0x08) loses the transaction it left open, as on SQL Server.
		public static void ResetConnection(Session s)
		{
			lock (Gate) { if (s.Tran > 0) { s.Tran = 0; EndTx(s, "ROLLBACK"); } }
		}

		static void Report(Frame f, SqlError e)
		{
			if (e.Proc == null) e.Proc = f.Proc;
			f.Out?.Error(e);
			f.Out?.Done(f.DoneTok, MORE | ERR, 0, 0);
		}

		// ---------------- statements ----------------
		static void RunList(List<St> l, Frame f) { foreach (var st in l) RunSt(st, f); }

		static void RunSt(St st, Frame f)
		{
			try { Cur = f; Do(st, f); }
			catch (SqlError e)
			{
				if (e.Line == 0) e.Line = st.Line;
				if (e.Proc == null) e.Proc = f.Proc;
				f.Error = e.Number;
				if (f.InTry) throw;
				Report(f, e);
				if (e.Abort) throw new AbortEx();
			}
		}

		static void Do(St st, Frame f)
		{
			switch (st)
			{
				case SelectSt s: Select(s.Q, f); break;
				case InsertSt s:
					{
						if (s.Exec != null) throw new SqlError(50000, "INSERT ... EXEC is not supported by this stand-in.");
						var em = new Emitter(f); string sql = em.Insert(s, out var ti, out bool explicitIdent);
						if (f.S.FmtOnly) return;
						var r = Run(sql, em.Binds, f);
						if (f.StmtIdent != null) { f.ScopeIdentity = f.StmtIdent; f.S.LastIdentity = f.StmtIdent; }
						if (explicitIdent && r.Changes > 0)
						{
							var mx = Db.Run("SELECT MAX(" + Emitter.Q(ti.Ident.Name) + ") FROM " + Emitter.Q(ti.Name), null).Rows[0][0];
							if (mx != null) ti.Cur = Math.Max(ti.Cur ?? long.MinValue, Convert.ToInt64(mx));
						}
						Count(f, 0xC3, r.Changes); break;
					}
				case UpdateSt s: { var em = new Emitter(f); string sql = em.Update(s, out _); if (f.S.FmtOnly) return; Count(f, 0xC5, Run(sql, em.Binds, f).Changes); break; }
				case DeleteSt s: { var em = new Emitter(f); string sql = em.Delete(s, out _); if (f.S.FmtOnly) return; Count(f, 0xC4, Run(sql, em.Binds, f).Changes); break; }
				case DeclareSt s:
					// A second DECLARE of a name already declared in this frame is accepted here,
					// while SQL Server rejects the batch; without an initializer the variable
					// keeps its earlier value.
					foreach (var (n, t, init) in s.Vars) { if (init == null && f.Vars.ContainsKey(n)) continue; var v = new Var { T = t }; if (init != null) v.V = Conv.To(Eval(init, f), t); f.Vars[n] = v; }
					break;
				case SetVarSt s:
					{
						var v = f.Find(s.Name) ?? throw new SqlError(137, "Must declare the scalar variable \"" + s.Name + "\".", true);
						var e = s.Op == "=" ? s.E : new Bin { Op = s.Op.Substring(0, 1), A = new VarEx { Name = s.Name }, B = s.E };
						v.V = Conv.To(Eval(e, f), v.T); break;
					}
				case SetOptSt s:
					{
						bool on = string.Equals(s.Val, "on", StringComparison.OrdinalIgnoreCase);
						// Only NOCOUNT, FMTONLY and NO_BROWSETABLE take effect here; every other
						// SET option is parsed and ignored, unlike SQL Server.
						foreach (var o in s.Opts)
						{
							if (o == "nocount") f.S.NoCount = on;
							else if (o == "fmtonly") f.S.FmtOnly = on;
							else if (o == "no_browsetable") f.S.KeyInfo = on;
						}
						break;
					}
				case IfSt s: if (EvalBool(s.Cond, f)) RunSt(s.Then, f); else if (s.Else != null) RunSt(s.Else, f); break;
				case WhileSt s:
					while (EvalBool(s.Cond, f))
					{
						try { RunSt(s.Body, f); }
						catch (BreakEx b) { if (!b.Continue) break; }
					}
					break;
				case BlockSt s: RunList(s.L, f); break;
				case TrySt s:
					{
						bool saved = f.InTry; f.InTry = true;
						try { RunList(s.Try, f); f.InTry = saved; }
						catch (SqlError e) { f.InTry = saved; f.Caught = e; if (e.Line == 0) e.Line = s.Line; RunList(s.Catch, f); }
						catch (AbortEx) { f.InTry = saved; throw; }
						break;
					}
				case ReturnSt s:
					if (f.IsFunc) f.RetVal = s.E != null ? Eval(s.E, f) : null;
					else if (s.E != null) f.Ret = (int)(long)Conv.To(Eval(s.E, f), SqlType.Int);
					throw new ReturnEx();
				case BreakSt s: throw new BreakEx { Continue = s.Continue };
				case ExecSt s: Exec(s, f); break;
				case TranSt s:
					if (s.Kind == "begin") Begin(f.S); else if (s.Kind == "commit") Commit(f.S); else if (s.Kind == "rollback") Rollback(f.S);
					break;
				case PrintSt s: f.Out?.Error(new SqlError(0, Conv.Str(Eval(s.E, f), null, 0) ?? "") { Class = 0 }, true); break;
				case RaiseSt s: Raise(s, f); break;
				case CreateTableSt s: CreateTable(s); break;
				case ProcDef s:
					Procs[s.Name] = s; SaveObject(s.Name, s.IsFunc ? "FN" : "P", s.Text); break;
				case CreateViewSt s:
					{
						var em = new Emitter(f); string sql = em.Sel(s.Q, out var cols);
						if (em.Binds.Count > 0) throw new SqlError(4512, "Cannot schema bind view '" + s.Name + "' because it uses variables or session functions.");
						var vi = ViewInfo(s, cols);
						if (Tables.ContainsKey(s.Name)) { if (!Tables[s.Name].IsView) throw new SqlError(2714, "There is already an object named '" + s.Name + "' in the database."); Db.Exec("DROP VIEW " + Emitter.Q(s.Name)); }
						Db.Exec("CREATE VIEW " + Emitter.Q(s.Name) + " (" + string.Join(", ", vi.Cols.Select(c => Emitter.Q(c.Name))) + ") AS " + sql);
						Tables[s.Name] = vi; SaveObject(s.Name, "V", s.Text); break;
					}
				case DropSt s: Drop(s); break;
				case CreateIndexSt s:
					Emitter.NeedTable(s.Table);
					Db.Exec("CREATE " + (s.Unique ? "UNIQUE " : "") + "INDEX " + Emitter.Q(s.Table + "_" + s.Name) + " ON " + Emitter.Q(s.Table) + " (" + string.Join(", ", s.Cols.Select(Emitter.Q)) + ")");
					break;
				case AlterTableSt s: AlterTable(s, f); break;
				case TruncateSt s: { var ti = Emitter.NeedTable(s.Table); Db.Exec("DELETE FROM " + Emitter.Q(ti.Name)); ti.Cur = null; break; }
				case NopSt _: break;
				default: throw new SqlError(50000, "Statement not supported by this stand-in.");
			}
		}

		static TableInfo ViewInfo(CreateViewSt s, List<RC> cols)
		{
			var vi = new TableInfo { Name = s.Name, IsView = true };
			for (int i = 0; i < cols.Count; i++)
			{
				string n = s.Cols != null && i < s.Cols.Count ? s.Cols[i] : cols[i].Name;
				if (string.IsNullOrEmpty(n)) throw new SqlError(4511, "Create View or Function failed because no column name was specified for column " + (i + 1) + ".");
				vi.Cols.Add(new ColumnInfo { Name = n, T = cols[i].T ?? SqlType.NVarChar });
			}
			return vi;
		}

		static void Count(Frame f, ushort cmd, int n)
		{
			f.RowCount = n; f.Error = 0;
			f.Out?.Done(f.DoneTok, (ushort)(MORE | (f.S.NoCount ? 0 : COUNT)), cmd, n);
		}

		static QResult Run(string sql, List<object> binds, Frame f)
		{
			Cur = f; f.StmtIdent = null;
			try { return Db.Run(sql, binds); }
			finally { Cur = f; }
		}

		static void Select(Select q, Frame f)
		{
			var em = new Emitter(f); string sql = em.Sel(q, out var cols);
			bool assign = cols.Any(c => c.Assign != null);
			if (assign && cols.Any(c => c.Assign == null)) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", true);
			var r = Run(sql, em.Binds, f);
			f.RowCount = r.Rows.Count; f.Error = 0;
			if (assign)
			{
				if (r.Rows.Count > 0)
				{
					var last = r.Rows[r.Rows.Count - 1];
					for (int i = 0; i < cols.Count; i++) { var v = f.Find(cols[i].Assign) ?? throw new SqlError(137, "Must declare the scalar variable \"" + cols[i].Assign + "\".", true); v.V = Conv.To(last[i], v.T); }
				}
				return;
			}
			Send(f, cols, r.Rows);
		}

		static void Send(Frame f, List<RC> cols, List<object[]> rows)
		{
			if (f.Out == null) return;
			for (int i = 0; i < cols.Count; i++) cols[i].T = Fit(cols[i].T, rows, i);
			f.Out.Rows(cols, f.S.FmtOnly ? new List<object[]>() : rows, f.S.KeyInfo);
			f.Out.Done(f.DoneTok, MORE, 0xC1, f.S.FmtOnly ? 0 : rows.Count);
		}

		// a type that can carry every value of column i: the static type when known, otherwise one taken from the values
		static SqlType Fit(SqlType t, List<object[]> rows, int i)
		{
			if (t == null)
			{
				bool s = false, d = false, b = false, big = false, l = false;
				foreach (var r in rows)
					switch (r[i]) { case string _: s = true; break; case double _: d = true; break; case byte[] _: b = true; break; case long v: l = true; if (v < int.MinValue || v > int.MaxValue) big = true; break; }
				t = s ? new SqlType(K.NVarChar, 0) : b ? new SqlType(K.VarBinary, 0) : d ? SqlType.Float : big ? SqlType.BigInt : SqlType.Int;
			}
			if (t.IsInt && t.K != K.BigInt)
			{
				long lo = t.K == K.Int ? int.MinValue : t.K == K.SmallInt ? short.MinValue : 0, hi = t.K == K.Int ? int.MaxValue : t.K == K.SmallInt ? short.MaxValue : 255;
				foreach (var r in rows) if (r[i] is long v && (v < lo || v > hi)) { t = v < int.MinValue || v > int.MaxValue ? SqlType.BigInt : SqlType.Int; if (t.K == K.BigInt) break; }
			}
			if ((t.IsStr || t.IsBin) && t.Len >= 0)
			{
				int max = 0;
				foreach (var r in rows) { int n = r[i] is byte[] bb ? bb.Length : r[i] == null ? 0 : Conv.Str(r[i], null, 0).Length; if (n > max) max = n; }
				int cap = t.IsUni || t.IsStr ? 4000 : 8000;
				if (t.Len == 0 || max > t.Len) t = new SqlType(t.K == K.Char || t.K == K.NChar ? (t.IsUni ? K.NVarChar : K.VarChar) : t.K, max > cap ? -1 : Math.Max(t.Len == 0 ? (t.IsUni || t.IsStr ? 4000 : 8000) : t.Len, max));
				if (t.IsStr && !t.IsUni && t.Len > 4000) t = new SqlType(t.K, -1);
			}
			return t;
		}

		public static object Eval(Ex e, Frame f)
		{
			if (e is Lit l && !l.Default) return l.V;
			if (e is VarEx v && !v.Name.StartsWith("@@")) return (f.Find(v.Name) ?? throw new SqlError(137, "Must declare the scalar variable \"" + v.Name + "\".", true)).V;
			var em = new Emitter(f); string sql = "SELECT " + em.X(e, out _);
			var r = Run(sql, em.Binds, f);
			return r.Rows.Count > 0 ? r.Rows[0][0] : null;
		}

		static bool EvalBool(Ex e, Frame f)
		{
			var em = new Emitter(f);
			var r = Run("SELECT CASE WHEN " + em.X(e, out _) + " THEN 1 ELSE 0 END", em.Binds, f);
			return (long)r.Rows[0][0] == 1;
		}

		static void Raise(RaiseSt s, Frame f)
		{
			if (s.Throw)
			{
				if (s.Args.Count == 0) throw f.Caught ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.", true);
				var e = new SqlError((int)(long)Conv.To(Eval(s.Args[0], f), SqlType.Int), Conv.Str(Eval(s.Args[1], f), null, 0), true);
				if (s.Args.Count > 2) e.State = (byte)(long)Conv.To(Eval(s.Args[2], f), SqlType.Int);
				throw e;
			}
			var vals = s.Args.Select(a => Eval(a, f)).ToList();
			// A numeric first argument is not looked up as a message id as SQL Server does; the
			// message becomes "Error " followed by the number, and the error number is always
			// 50000.
			string fmt = vals[0] is string str ? str : "Error " + vals[0];
			int k = 3;
			// Width, flags and precision in a placeholder are dropped, so %5d and %-10s insert the
			// argument's plain text with no padding or truncation, where SQL Server applies them.
			string msg = Regex.Replace(fmt, @"%[-+ 0#]*\d*(?:\.\d+)?[sdiuxXo%]", m => m.Value == "%%" ? "%" : k < vals.Count ? Conv.Str(vals[k++], null, 0) : "(null)");
			var err = new SqlError(50000, msg) { Class = (byte)(vals.Count > 1 ? (long)Conv.To(vals[1], SqlType.Int) : 16), State = (byte)(vals.Count > 2 ? (long)Conv.To(vals[2], SqlType.Int) : 1) };
			if (err.Class <= 10) f.Out?.Error(err, true); else throw err;
		}

		// ---------------- DDL ----------------
		static string ColSql(ColDef c, bool inTable)
		{
			var sb = new StringBuilder(Emitter.Q(c.Name) + " " + c.T.Decl);
			if (c.Identity) sb.Append(" identity(" + c.Seed + "," + c.Inc + ")");
			if (c.T.IsStr) sb.Append(" COLLATE TSQL");
			if (c.NotNull && (inTable || c.Default != null)) sb.Append(" NOT NULL");
			if (c.Default != null)
			{
				var em = new Emitter(new Frame { S = new Session() });
				string x = Emitter.ConvFor(em.X(c.Default, out var t), t, c.T);
				for (int i = em.Binds.Count; i >= 1; i--) x = x.Replace("?" + i, em.Binds[i - 1] == null ? "NULL" : em.Binds[i - 1] is string bs ? Emitter.Lit(bs) : Convert.ToString(em.Binds[i - 1], Conv.Inv));
				sb.Append(" DEFAULT (" + x + ")");
			}
			return sb.ToString();
		}

		static void CreateTable(CreateTableSt s)
		{
			if (Tables.ContainsKey(s.Name)) throw new SqlError(2714, "There is already an object named '" + s.Name + "' in the database.", true);
			var ti = new TableInfo { Name = s.Name };
			var defs = new List<string>();
			foreach (var c in s.Cols)
			{
				bool pk = s.Pk.Contains(c.Name, StringComparer.OrdinalIgnoreCase);
				if (pk) c.NotNull = true;
				defs.Add(ColSql(c, true));
				ti.Cols.Add(new ColumnInfo { Name = c.Name, T = c.T, NotNull = c.NotNull, Pk = pk, Identity = c.Identity, Seed = c.Seed, Inc = c.Inc });
			}
			if (s.Pk.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", s.Pk.Select(Emitter.Q)) + ")");
			foreach (var u in s.Uniques) defs.Add("UNIQUE (" + string.Join(", ", u.Select(Emitter.Q)) + ")");
			Db.Exec("CREATE TABLE " + Emitter.Q(s.Name) + " (" + string.Join(", ", defs) + ")");
			Tables[s.Name] = ti; SaveObject(s.Name, "U", null);
		}

		static void AlterTable(AlterTableSt s, Frame f)
		{
			var ti = Emitter.NeedTable(s.Table);
			foreach (var c in s.Add)
			{
				if (c.Identity) throw new SqlError(50000, "Adding an IDENTITY column is not supported by this stand-in.");
				Db.Exec("ALTER TABLE " + Emitter.Q(ti.Name) + " ADD COLUMN " + ColSql(c, false));
				ti.Cols.Add(new ColumnInfo { Name = c.Name, T = c.T, NotNull = c.NotNull });
			}
			foreach (var d in s.Drop) { Db.Exec("ALTER TABLE " + Emitter.Q(ti.Name) + " DROP COLUMN " + Emitter.Q(d)); ti.Cols.RemoveAll(c => string.Equals(c.Name, d, StringComparison.OrdinalIgnoreCase)); }
			// ALTER COLUMN only changes the catalog entry here; the SQLite column keeps its old
			// declared type and nullability, so a new NOT NULL is not enforced and existing values
			// are not converted as SQL Server would do.
			if (s.Alter != null) { var c = ti.Find(s.Alter.Name) ?? throw new SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + s.Alter.Name + "' does not exist in table '" + ti.Name + "'."); c.T = s.Alter.T; c.NotNull = s.Alter.NotNull; }
			if (s.Pk != null)
			{
				// A primary key added later becomes a unique index, with no check that its columns
				// are NOT NULL, whereas SQL Server refuses the key on a nullable column; the tick
				// count keeps the index name distinct.
				Db.Exec("CREATE UNIQUE INDEX " + Emitter.Q(ti.Name + "_pk" + Environment.TickCount64) + " ON " + Emitter.Q(ti.Name) + " (" + string.Join(", ", s.Pk.Select(Emitter.Q)) + ")");
				foreach (var n in s.Pk) { var c = ti.Find(n); if (c != null) { c.Pk = true; c.NotNull = true; } }
			}
		}

		static void Drop(DropSt s)
		{
			foreach (var n in s.Names)
			{
				switch (s.Kind)
				{
					case "table":
					case "view":
						if (!Tables.TryGetValue(n, out var ti) || ti.IsView != (s.Kind == "view"))
						{ if (s.IfExists) continue; throw new SqlError(3701, "Cannot drop the " + s.Kind + " '" + n + "', because it does not exist or you do not have permission."); }
						Db.Exec("DROP " + s.Kind.ToUpperInvariant() + " " + Emitter.Q(ti.Name)); Tables.Remove(n); DeleteObject(n); break;
					case "procedure":
					case "function":
						if (!Procs.Remove(n)) { if (s.IfExists) continue; throw new SqlError(3701, "Cannot drop the " + s.Kind + " '" + n + "', because it does not exist or you do not have permission."); }
						DeleteObject(n); break;
					case "index":
						var idx = Db.Run("SELECT name FROM sqlite_master WHERE type = 'index' AND (name = ?1 OR name LIKE ?2)", new List<object> { n, "%\\_" + n }).Rows;
						if (idx.Count == 0) { if (s.IfExists) continue; throw new SqlError(3701, "Cannot drop the index '" + n + "', because it does not exist or you do not have permission."); }
						Db.Exec("DROP INDEX " + Emitter.Q((string)idx[0][0])); break;
					default: throw new SqlError(50000, "DROP " + s.Kind + " is not supported by this stand-in.");
				}
			}
		}

		static void SaveObject(string name, string kind, string text)
		{
			// Object ids start at 1000 and each new name takes the highest id plus one (1000,
			// 1001, 1002), and a redefined name keeps its id; SQL Server does not assign ids this
			// way.
			if (!ObjIds.TryGetValue(name, out long id)) ObjIds[name] = id = ObjIds.Count == 0 ? 1000 : ObjIds.Values.Max() + 1;
			Db.Run("INSERT OR REPLACE INTO __objects (name, kind, id, text) VALUES (?1, ?2, ?3, ?4)", new List<object> { name, kind, id, text });
		}
		static void DeleteObject(string name) { ObjIds.Remove(name); Db.Run("DELETE FROM __objects WHERE name = ?1", new List<object> { name }); }

		public static object ObjectId(string name)
		{
			if (name == null) return null;
			string n = name.Split('.').Last().Trim('[', ']');
			// Any database or schema part of the name is dropped, so 'dbo.Foo' and 'otra.dbo.Foo'
			// both find Foo, and the id comes back as a 64-bit integer where SQL Server's
			// OBJECT_ID gives int.
			return ObjIds.TryGetValue(n, out long id) ? (object)id : null;
		}

		public static object NextIdentity(string table)
		{
			var ti = Tables[table]; var c = ti.Ident;
			long v = ti.Cur == null ? c.Seed : ti.Cur.Value + c.Inc;
			ti.Cur = v;
			if (Cur != null) Cur.StmtIdent = (decimal)v;
			return v;
		}

		// ---------------- transactions ----------------
		public static void Begin(Session s)
		{
			if (s.Tran == 0)
			{
				if (raw.sqlite3_get_autocommit(Db.H) != 0) { Db.Exec("BEGIN"); TxOwner = s; }
				s.TxDesc = Interlocked.Increment(ref descSeq);
				s.Out?.Tran(8, s.TxDesc, 0);
			}
			s.Tran++;
		}
		public static void Commit(Session s)
		{
			if (s.Tran == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
			if (--s.Tran == 0) { EndTx(s, "COMMIT"); s.Out?.Tran(9, 0, s.TxDesc); }
		}
		public static void Rollback(Session s)
		{
			if (s.Tran == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
			s.Tran = 0; EndTx(s, "ROLLBACK"); s.Out?.Tran(10, 0, s.TxDesc);
		}
		static void EndTx(Session s, string cmd)
		{
			if (TxOwner != s) return;
			TxOwner = null;
			if (raw.sqlite3_get_autocommit(Db.H) == 0) Db.Exec(cmd);
			Monitor.PulseAll(Gate);
		}

		// ---------------- procedures ----------------
		static void Exec(ExecSt x, Frame f)
		{
			if (x.Dynamic != null)
			{
				string sql = Conv.Str(Eval(x.Dynamic, f), null, 0);
				var nf = new Frame { S = f.S, Out = f.Out, InProc = f.InProc, InTry = f.InTry, Level = f.Level + 1 };
				var l = new Parser(sql).Batch();
				try { RunList(l, nf); } catch (ReturnEx) { }
				Cur = f; return;
			}
			// With SET FMTONLY ON a procedure call is skipped entirely, so no result-set metadata
			// is sent for it, whereas SQL Server returns the metadata of the procedure's SELECTs.
			if (f.S.FmtOnly) return;
			string name = Parser.Last(x.Name);
			var args = x.Args.Select(a => new ArgV
			{
				Name = a.Name, Default = a.E == null, Out = a.Out, Target = a.Out && a.E is VarEx ve ? ve.Name : null,
				V = a.E == null ? null : Eval(a.E, f)
			}).ToList();
			int rc = Call(name, args, f);
			Cur = f;
			foreach (var a in args)
				if (a.Target != null && a.Returned) { var v = f.Find(a.Target); if (v != null) v.V = Conv.To(a.OutV, v.T); }
			if (x.RetVar != null) { var v = f.Find(x.RetVar) ?? throw new SqlError(137, "Must declare the scalar variable \"" + x.RetVar + "\".", true); v.V = Conv.To((long)rc, v.T); }
			f.Error = 0;
			if (!f.InProc && f.Out != null) { f.Out.ReturnStatus(rc); f.Out.Done(0xFE, MORE, 0, 0); }
		}

		static int Call(string name, List<ArgV> args, Frame f)
		{
			switch (name.ToLowerInvariant())
			{
				case "sp_executesql": return ExecSql(args, f);
				case "xp_fileexist": return FileExist(args, f);
				case "xp_create_subdir":
					try { Directory.CreateDirectory(MapPath(Conv.Str(args[0].V, null, 0))); return 0; }
					catch (Exception e) { throw new SqlError(22048, "xp_create_subdir() returned error 5, 'Acceso denegado.' " + e.Message); }
				case "xp_cmdshell": return CmdShell(args, f);
				// sp_configure neither lists nor changes anything here and just returns 0, unlike
				// SQL Server, which reports or changes server settings.
				case "sp_configure": case "sp_reconfigure": return 0;
				case "sp_prepare": case "sp_prepexec":
					{
						int h = f.S.Prepared.Count + 1; f.S.Prepared[h] = (args.Count > 1 ? args[1].V : null, args.Count > 2 ? args[2].V : null);
						args[0].OutV = (long)h; args[0].Returned = true; args[0].T ??= SqlType.Int;
						if (name.ToLowerInvariant() == "sp_prepare") return 0;
						return ExecSql(new List<ArgV> { new ArgV { V = args[2].V }, new ArgV { V = args[1].V } }.Concat(args.Skip(3)).ToList(), f);
					}
				case "sp_execute":
					{
						if (!f.S.Prepared.TryGetValue((int)(long)Conv.To(args[0].V, SqlType.Int), out var pr)) throw new SqlError(8179, "Could not find prepared statement with handle " + args[0].V + ".");
						return ExecSql(new List<ArgV> { new ArgV { V = pr.Stmt }, new ArgV { V = pr.Decl } }.Concat(args.Skip(1)).ToList(), f);
					}
				// sp_unprepare returns 0 but keeps the handle, so sp_execute on it still works
				// here, while SQL Server releases it.
				case "sp_unprepare": return 0;
			}
			if (!Procs.TryGetValue(name, out var pd) || pd.IsFunc) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
			var fr = new Frame { S = f.S, Out = f.Out, InProc = true, InTry = f.InTry, Proc = pd.Name, Level = f.Level + 1 };
			return RunBody(pd, pd.Body, args, fr, f);
		}

		static int RunBody(ProcDef pd, List<St> body, List<ArgV> args, Frame fr, Frame caller)
		{
			if (fr.Level > 32) throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).", true);
			Bind(pd, args, fr);
			bool nc = fr.S.NoCount;
			try { RunList(body, fr); }
			catch (ReturnEx) { }
			finally { fr.S.NoCount = nc; Cur = caller; }
			foreach (var a in args)
			{
				if (!a.Out) continue;
				var p = a.Name != null ? pd.Params.FirstOrDefault(x => x.Name == a.Name) : null;
				p ??= a.Name == null && args.IndexOf(a) < pd.Params.Count ? pd.Params[args.IndexOf(a)] : null;
				if (p != null && p.Out) { a.OutV = fr.Vars[p.Name].V; a.Returned = true; a.T ??= p.T; }
			}
			return fr.Ret;
		}

		static void Bind(ProcDef pd, List<ArgV> args, Frame fr)
		{
			int pos = 0; var map = new Dictionary<string, ArgV>();
			foreach (var a in args)
			{
				if (a.Name == null)
				{
					if (pos >= pd.Params.Count) throw new SqlError(8144, "Procedure or function " + pd.Name + " has too many arguments specified.");
					map[pd.Params[pos++].Name] = a;
				}
				else
				{
					if (!pd.Params.Any(p => p.Name == a.Name)) throw new SqlError(8145, a.Name + " is not a parameter for procedure " + pd.Name + ".");
					map[a.Name] = a;
				}
			}
			foreach (var p in pd.Params)
			{
				object v;
				if (map.TryGetValue(p.Name, out var a) && !a.Default) v = a.V;
				else if (p.Default != null) v = Eval(p.Default, fr);
				else throw new SqlError(201, "Procedure or function '" + pd.Name + "' expects parameter '" + p.Name + "', which was not supplied.");
				fr.Vars[p.Name] = new Var { T = p.T, V = Conv.To(v, p.T) };
			}
		}

		static int ExecSql(List<ArgV> args, Frame f)
		{
			if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
			string stmt = Conv.Str(args[0].V, null, 0) ?? "";
			string decl = args.Count > 1 ? Conv.Str(args[1].V, null, 0) : null;
			var pd = new ProcDef { Name = "sp_executesql" };
			if (!string.IsNullOrWhiteSpace(decl)) pd.Params = new Parser(decl).ParamList();
			var body = new Parser(stmt).Batch();
			var fr = new Frame { S = f.S, Out = f.Out, InProc = true, InTry = f.InTry, Level = f.Level + 1 };
			return RunBody(pd, body, args.Skip(Math.Min(2, args.Count)).ToList(), fr, f);
		}

		public static object CallFunction(string name, object[] vals)
		{
			var caller = Cur;
			if (!Procs.TryGetValue(name, out var pd)) throw new SqlError(195, "'" + name + "' is not a recognized built-in function name.");
			var fr = new Frame { S = caller.S, InProc = true, IsFunc = true, InTry = true, Proc = name, Level = caller.Level + 1 };
			RunBody(pd, pd.Body, vals.Select(v => new ArgV { V = v }).ToList(), fr, caller);
			return Conv.To(fr.RetVal, pd.Returns);
		}

		// ---------------- file-system procedures ----------------
		static string MapPath(string p)
		{
			if (p == null) return null;
			// Windows paths are mapped onto this machine's file system: quotes and a drive letter
			// are dropped and backslashes become slashes, so C:\Datos\a.txt becomes /Datos/a.txt
			// and a bare "C:" becomes "/".
			p = p.Trim().Trim('"').Replace('\\', '/');
			if (Regex.IsMatch(p, "^[A-Za-z]:")) p = p.Substring(2);
			return p.Length == 0 ? "/" : p;
		}

		static int FileExist(List<ArgV> args, Frame f)
		{
			string p = MapPath(Conv.Str(args.Count > 0 ? args[0].V : null, null, 0));
			long exists = p != null && File.Exists(p) ? 1 : 0, dir = p != null && Directory.Exists(p) ? 1 : 0;
			string parent = p == null ? null : Path.GetDirectoryName(p.TrimEnd('/'));
			long pex = parent != null && Directory.Exists(parent) ? 1 : 0;
			if (args.Count > 1) { args[1].OutV = exists; args[1].Returned = true; args[1].T ??= SqlType.Int; return 0; }
			var cols = new List<RC> { new RC { Name = "File Exists", T = SqlType.Int }, new RC { Name = "File is a Directory", T = SqlType.Int }, new RC { Name = "Parent Directory Exists", T = SqlType.Int } };
			Send(f, cols, new List<object[]> { new object[] { exists, dir, pex } });
			return 0;
		}

		static int CmdShell(List<ArgV> args, Frame f)
		{
			string cmd = Conv.Str(args.Count > 0 ? args[0].V : null, null, 0) ?? "";
			var lines = new List<string>(); int rc = 0;
			// Only move, copy, del, erase, mkdir and md with one or two paths are carried out; any
			// other command line gets the cmd.exe not-recognized message and return code 1, where
			// SQL Server passes the whole command to the shell.
			var m = Regex.Match(cmd, @"^\s*(move|copy|del|erase|mkdir|md)\s+(?:/[yY]\s+)?(""[^""]*""|\S+)(?:\s+(""[^""]*""|\S+))?\s*$", RegexOptions.IgnoreCase);
			if (!m.Success) { lines.Add("'" + cmd.Trim().Split(' ')[0] + "' no se reconoce como un comando interno o externo,"); lines.Add("programa o archivo por lotes ejecutable."); rc = 1; }
			else
			{
				string verb = m.Groups[1].Value.ToLowerInvariant(), a = MapPath(m.Groups[2].Value), b = m.Groups[3].Success ? MapPath(m.Groups[3].Value) : null;
				try
				{
					switch (verb)
					{
						case "move":
						case "copy":
							if (b == null) throw new ArgumentException("La sintaxis del comando no es correcta.");
							if (!File.Exists(a) && !(verb == "move" && Directory.Exists(a))) { lines.Add("El sistema no puede encontrar el archivo especificado."); rc = 1; break; }
							if (Directory.Exists(b)) b = Path.Combine(b, Path.GetFileName(a.TrimEnd('/')));
							if (verb == "copy") File.Copy(a, b, true); else if (Directory.Exists(a)) Directory.Move(a, b); else File.Move(a, b, true);
							lines.Add("        1 archivo(s) " + (verb == "copy" ? "copiado(s)." : "movido(s)."));
							break;
						case "del": case "erase":
							if (!File.Exists(a)) { lines.Add("No se pudo encontrar " + m.Groups[2].Value.Trim('"')); rc = 1; }
							else File.Delete(a);
							break;
						default:
							if (Directory.Exists(a) || File.Exists(a)) { lines.Add("Ya existe el subdirectorio o el archivo " + m.Groups[2].Value.Trim('"') + "."); rc = 1; }
							else Directory.CreateDirectory(a);
							break;
					}
				}
				catch (UnauthorizedAccessException) { lines.Add("Acceso denegado."); rc = 1; }
				catch (Exception e) { lines.Add(e is ArgumentException ? e.Message : "Acceso denegado. " + e.Message); rc = 1; }
			}
			bool noOutput = args.Count > 1 && string.Equals(Conv.Str(args[1].V, null, 0), "no_output", StringComparison.OrdinalIgnoreCase);
			if (!noOutput)
			{
				var rows = lines.Select(l => new object[] { l }).ToList(); rows.Add(new object[] { null });
				Send(f, new List<RC> { new RC { Name = "output", T = new SqlType(K.NVarChar, 255) } }, rows);
			}
			return rc;
		}
	}
}
