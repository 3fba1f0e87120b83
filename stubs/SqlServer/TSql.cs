// Stand-in for Microsoft SQL Server (not Microsoft's code): T-SQL lexer, syntax tree and parser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
	enum T { Id, QId, Str, NStr, Num, Hex, Var, Op, Eof }

	sealed class Tok { public T T; public string S; public int Line, Pos; public override string ToString() => S; }

	sealed class SqlError : Exception
	{
		public int Number; public byte Class = 16, State = 1; public bool Abort; public int Line; public string Proc;
		public SqlError(int n, string m, bool abort = false) : base(m) { Number = n; Abort = abort; }
	}

	static class Lexer
	{
		public static List<Tok> Lex(string s)
		{
			var l = new List<Tok>(); int i = 0, line = 1, n = s.Length;
			while (true)
			{
				while (i < n)
				{
					char c = s[i];
					if (c == '\n') { line++; i++; }
					else if (char.IsWhiteSpace(c)) i++;
					else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; }
					else if (c == '/' && i + 1 < n && s[i + 1] == '*')
					{
						int depth = 0;
						do
						{
							if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
							else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; }
							else { if (s[i] == '\n') line++; i++; }
						} while (depth > 0 && i < n);
					}
					else break;
				}
				var t = new Tok { Line = line, Pos = i };
				if (i >= n) { t.T = T.Eof; t.S = ""; l.Add(t); return l; }
				char ch = s[i];
				if (ch == '\'' || ((ch == 'N' || ch == 'n') && i + 1 < n && s[i + 1] == '\''))
				{
					t.T = ch == '\'' ? T.Str : T.NStr; if (ch != '\'') i++; i++;
					var sb = new StringBuilder();
					while (true)
					{
						if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
						if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
						if (s[i] == '\n') line++;
						sb.Append(s[i++]);
					}
					t.S = sb.ToString();
				}
				else if (ch == '[' || ch == '"')
				{
					// Double quotes always delimit an identifier in this stub, whatever SET
					// QUOTED_IDENTIFIER says, unlike SQL Server, which reads them as string
					// delimiters when QUOTED_IDENTIFIER is OFF.
					char close = ch == '[' ? ']' : '"'; i++; var sb = new StringBuilder();
					while (true)
					{
						if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
						if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
						sb.Append(s[i++]);
					}
					t.T = T.QId; t.S = sb.ToString();
				}
				else if (ch == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
				{
					int st = i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
					t.T = T.Hex; t.S = s.Substring(st, i - st);
				}
				else if (char.IsDigit(ch) || (ch == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
				{
					int st = i; while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
					{ i += 2; while (i < n && char.IsDigit(s[i])) i++; }
					t.T = T.Num; t.S = s.Substring(st, i - st);
				}
				else if (ch == '@' || ch == '#' || ch == '_' || char.IsLetter(ch))
				{
					int st = i; i++;
					if (ch == '@' && i < n && s[i] == '@') i++;
					while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
					t.T = ch == '@' ? T.Var : T.Id; t.S = s.Substring(st, i - st);
				}
				else
				{
					string two = i + 1 < n ? s.Substring(i, 2) : "";
					if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "::")
					{ t.S = two; i += 2; }
					else { t.S = ch.ToString(); i++; }
					t.T = T.Op;
				}
				l.Add(t);
			}
		}
	}

	// ---------- syntax tree ----------
	abstract class Ex { public int Line; }
	sealed class Lit : Ex { public object V; public bool N, Default; }
	sealed class VarEx : Ex { public string Name; }
	sealed class Col : Ex { public string[] P; }
	sealed class Star : Ex { public string Q; }
	sealed class Un : Ex { public string Op; public Ex A; }
	sealed class Bin : Ex { public string Op; public Ex A, B, Esc; }
	sealed class Fn : Ex { public string Name; public List<Ex> Args = new List<Ex>(); public bool Distinct, StarArg; }
	sealed class SubQ : Ex { public Select Q; }
	sealed class ExistsEx : Ex { public Select Q; }
	sealed class InEx : Ex { public Ex A; public List<Ex> L; public Select Q; public bool Not; }
	sealed class Betw : Ex { public Ex A, Lo, Hi; public bool Not; }
	sealed class IsNul : Ex { public Ex A; public bool Not; }
	sealed class CaseEx : Ex { public Ex Op; public List<Ex[]> W = new List<Ex[]>(); public Ex Else; }
	sealed class CastEx : Ex { public Ex A; public SqlType To; public Ex Style; }

	sealed class SelItem { public Ex E; public string Alias, Assign; }
	abstract class Src { }
	sealed class TblSrc : Src { public string[] Name; public string Alias; }
	sealed class SubSrc : Src { public Select Q; public string Alias; }
	sealed class JoinSrc : Src { public Src L, R; public string Kind; public Ex On; }
	sealed class Core { public bool Distinct, Percent; public Ex Top; public List<SelItem> Items = new List<SelItem>(); public List<Src> From = new List<Src>(); public Ex Where, Having; public List<Ex> Group = new List<Ex>(); }
	sealed class Select { public List<Core> Cores = new List<Core>(); public List<string> Ops = new List<string>(); public List<(Ex E, bool Desc)> Order = new List<(Ex, bool)>(); }

	abstract class St { public int Line; }
	sealed class SelectSt : St { public Select Q; }
	sealed class InsertSt : St { public string[] Table; public List<string> Cols; public List<List<Ex>> Rows; public Select Q; public ExecSt Exec; }
	sealed class UpdateSt : St { public string[] Table; public List<(string Col, Ex E)> Sets = new List<(string, Ex)>(); public List<Src> From; public Ex Where, Top; }
	sealed class DeleteSt : St { public string[] Table; public List<Src> From; public Ex Where, Top; }
	sealed class DeclareSt : St { public List<(string Name, SqlType T, Ex Init)> Vars = new List<(string, SqlType, Ex)>(); }
	sealed class SetVarSt : St { public string Name, Op; public Ex E; }
	sealed class SetOptSt : St { public List<string> Opts = new List<string>(); public string Val; }
	sealed class IfSt : St { public Ex Cond; public St Then, Else; }
	sealed class WhileSt : St { public Ex Cond; public St Body; }
	sealed class BlockSt : St { public List<St> L = new List<St>(); }
	sealed class TrySt : St { public List<St> Try = new List<St>(), Catch = new List<St>(); }
	sealed class ReturnSt : St { public Ex E; }
	sealed class BreakSt : St { public bool Continue; }
	sealed class ExecSt : St { public string[] Name; public string RetVar; public List<Arg> Args = new List<Arg>(); public Ex Dynamic; }
	sealed class Arg { public string Name; public Ex E; public bool Out; }
	sealed class TranSt : St { public string Kind; }
	sealed class PrintSt : St { public Ex E; }
	sealed class RaiseSt : St { public List<Ex> Args = new List<Ex>(); public bool Throw; }
	sealed class ColDef { public string Name; public SqlType T; public bool NotNull, Identity, Pk, Unique; public long Seed = 1, Inc = 1; public Ex Default; }
	sealed class CreateTableSt : St { public string Name; public List<ColDef> Cols = new List<ColDef>(); public List<string> Pk = new List<string>(); public List<List<string>> Uniques = new List<List<string>>(); }
	sealed class ParamDef { public string Name; public SqlType T; public Ex Default; public bool Out; }
	sealed class ProcDef : St { public string Name; public List<ParamDef> Params = new List<ParamDef>(); public List<St> Body = new List<St>(); public string Text; public bool IsFunc; public SqlType Returns; }
	sealed class CreateViewSt : St { public string Name; public Select Q; public string Text; public List<string> Cols; }
	sealed class DropSt : St { public string Kind; public List<string> Names = new List<string>(); public bool IfExists; }
	sealed class CreateIndexSt : St { public string Name, Table; public List<string> Cols = new List<string>(); public bool Unique; }
	sealed class AlterTableSt : St { public string Table; public List<ColDef> Add = new List<ColDef>(); public List<string> Drop = new List<string>(); public ColDef Alter; public List<string> Pk; }
	sealed class TruncateSt : St { public string Table; }
	sealed class NopSt : St { }

	// ---------- parser ----------
	sealed class Parser
	{
		static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			"select","from","where","group","order","having","union","all","except","intersect","join","inner","left","right","full","outer","cross",
			"on","as","and","or","not","in","is","null","like","between","exists","case","when","then","else","end","insert","update","delete","set",
			"values","into","exec","execute","declare","if","while","begin","return","print","commit","rollback","with","option","for","by","asc","desc",
			"distinct","top","create","drop","alter","truncate","use","raiserror","break","continue","apply","escape","collate","default",
			"tran","transaction","save","goto","cursor","fetch","open","close","deallocate","reconfigure","primary","key","references",
			"foreign","constraint","unique","check","identity","proc","procedure","function","view","table","index","over","pivot","unpivot","percent" };
		static readonly HashSet<string> StmtStart = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			"select","insert","update","delete","exec","execute","declare","set","if","while","begin","return","print","commit","rollback","create",
			"drop","alter","truncate","use","raiserror","throw","break","continue","else","end","with","save","reconfigure","go" };

		readonly List<Tok> t; int p; readonly string src;
		public Parser(string sql) { src = sql; t = Lexer.Lex(sql); }

		Tok Cur => t[p];
		Tok Nx(int k = 1) => t[Math.Min(p + k, t.Count - 1)];
		static bool Kw(Tok k, string w) => (k.T == T.Id || k.T == T.Op) && string.Equals(k.S, w, StringComparison.OrdinalIgnoreCase);
		bool Is(string w) => Kw(Cur, w);
		bool Accept(string w) { if (Is(w)) { p++; return true; } return false; }
		void Expect(string w) { if (!Accept(w)) throw Err(); }
		SqlError Err() => new SqlError(102, Cur.T == T.Eof ? "Incorrect syntax near the end of the batch." : "Incorrect syntax near '" + Cur.S + "'.") { Line = Cur.Line };
		bool IsName(Tok k) => k.T == T.QId || (k.T == T.Id && !Reserved.Contains(k.S));

		public List<St> Batch()
		{
			var l = new List<St>();
			while (Cur.T != T.Eof) { if (Accept(";")) continue; l.Add(Stmt(l.Count == 0)); }
			return l;
		}

		St Stmt(bool first = false)
		{
			int line = Cur.Line; var s = Stmt0(first); s.Line = line; return s;
		}

		St Stmt0(bool first)
		{
			var c = Cur;
			if (c.T == T.Op && c.S == "(" ) return new SelectSt { Q = SelectQ() };
			if (c.T != T.Id) throw Err();
			switch (c.S.ToLowerInvariant())
			{
				case "select": return new SelectSt { Q = SelectQ() };
				case "insert": return Insert();
				case "update": return Update();
				case "delete": return Delete();
				case "declare": return Declare();
				case "set": return SetSt();
				case "if":
					{
						p++; var s = new IfSt { Cond = Expr() }; s.Then = Stmt();
						int save = p; while (Accept(";")) { }
						if (Accept("else")) s.Else = Stmt(); else p = save;
						return s;
					}
				case "while": { p++; var s = new WhileSt { Cond = Expr() }; s.Body = Stmt(); return s; }
				case "begin": return Begin();
				case "return":
					{
						p++; var s = new ReturnSt();
						if (Cur.T != T.Eof && !Is(";") && !(Cur.T == T.Id && StmtStart.Contains(Cur.S))) s.E = Expr();
						return s;
					}
				case "break": p++; return new BreakSt();
				case "continue": p++; return new BreakSt { Continue = true };
				case "exec": case "execute": p++; return Exec();
				case "print": p++; return new PrintSt { E = Expr() };
				case "raiserror":
					{
						p++; var s = new RaiseSt(); bool par = Accept("(");
						do s.Args.Add(Expr()); while (Accept(","));
						if (par) Expect(")");
						// The WITH options (LOG, NOWAIT, SETERROR) are skipped and RaiseSt keeps
						// none of them, unlike SQL Server, which acts on each option.
						if (Accept("with")) { do p++; while (Accept(",")); }
						return s;
					}
				case "throw":
					{
						p++; var s = new RaiseSt { Throw = true };
						if (Cur.T != T.Eof && !Is(";") && !(Cur.T == T.Id && StmtStart.Contains(Cur.S))) { do s.Args.Add(Expr()); while (Accept(",")); }
						return s;
					}
				case "commit": case "rollback": case "save":
					{
						p++; string k = c.S.ToLowerInvariant();
						if (Accept("tran") || Accept("transaction") || Accept("work")) { }
						if (Cur.T == T.Var || IsName(Cur)) p++;
						return new TranSt { Kind = k };
					}
				case "create": case "alter": return Create();
				case "drop": return Drop();
				case "truncate": { p++; Expect("table"); return new TruncateSt { Table = Last(Name()) }; }
				// USE skips the database name and yields a NopSt, so nothing in the tree records
				// it, unlike SQL Server, which switches the database context.
				case "use": p++; p++; return new NopSt();
				case "reconfigure": p++; if (Accept("with")) p++; return new NopSt();
				case "go": p++; return new NopSt();
			}
			if (first && IsName(c)) return Exec();
			throw Err();
		}

		St Begin()
		{
			p++;
			if (Accept("tran") || Accept("transaction")) { if (Cur.T == T.Var || (IsName(Cur) && !StmtStart.Contains(Cur.S))) p++; return new TranSt { Kind = "begin" }; }
			if (Accept("distributed")) { Accept("tran"); Accept("transaction"); return new TranSt { Kind = "begin" }; }
			if (Accept("try"))
			{
				var s = new TrySt();
				while (!(Is("end") && Kw(Nx(), "try"))) { if (Accept(";")) continue; if (Cur.T == T.Eof) throw Err(); s.Try.Add(Stmt()); }
				p += 2; while (Accept(";")) { }
				Expect("begin"); Expect("catch");
				while (!(Is("end") && Kw(Nx(), "catch"))) { if (Accept(";")) continue; if (Cur.T == T.Eof) throw Err(); s.Catch.Add(Stmt()); }
				p += 2; return s;
			}
			var b = new BlockSt();
			while (!Is("end")) { if (Accept(";")) continue; if (Cur.T == T.Eof) throw Err(); b.L.Add(Stmt()); }
			p++; return b;
		}

		St SetSt()
		{
			p++;
			if (Cur.T == T.Var)
			{
				var s = new SetVarSt { Name = Cur.S.ToLowerInvariant() }; p++;
				if (Cur.T == T.Op && (Cur.S == "=" || Cur.S == "+=" || Cur.S == "-=" || Cur.S == "*=" || Cur.S == "/=")) { s.Op = Cur.S; p++; } else throw Err();
				s.E = Expr(); return s;
			}
			var o = new SetOptSt();
			// Only the marker "isolation" is stored and the level words are skipped, so the chosen
			// level is lost, unlike SQL Server, which sets the isolation level for the session.
			if (Accept("transaction")) { Expect("isolation"); Expect("level"); o.Opts.Add("isolation"); while (Cur.T == T.Id && !StmtStart.Contains(Cur.S) && !Is("on")) p++; return o; }
			if (Is("identity_insert")) { p++; o.Opts.Add("identity_insert"); Name(); o.Val = Cur.S; p++; return o; }
			do { o.Opts.Add(Cur.S.ToLowerInvariant()); p++; } while (Accept(","));
			if (Cur.T == T.Eof) throw Err();
			if (Is("-")) { p++; o.Val = "-" + Cur.S; } else o.Val = Cur.S;
			p++; return o;
		}

		St Declare()
		{
			p++; var d = new DeclareSt();
			do
			{
				if (Cur.T != T.Var) throw Err();
				string n = Cur.S.ToLowerInvariant(); p++; Accept("as");
				// DECLARE of a table variable or cursor fails with error 50000 in this stub,
				// unlike SQL Server, which supports both.
				if (Is("table") || Is("cursor")) throw new SqlError(50000, "Table variables and cursors are not supported by this stand-in.") { Line = Cur.Line };
				var ty = Type(); Ex init = null;
				if (Accept("=")) init = Expr();
				d.Vars.Add((n, ty, init));
			} while (Accept(","));
			return d;
		}

		ExecSt Exec()
		{
			var x = new ExecSt();
			if (Cur.T == T.Var && Kw(Nx(), "=")) { x.RetVar = Cur.S.ToLowerInvariant(); p += 2; }
			if (Accept("(")) { x.Dynamic = Expr(); Expect(")"); return x; }
			if (Cur.T == T.Var) { x.Dynamic = new VarEx { Name = Cur.S.ToLowerInvariant() }; p++; return x; }
			x.Name = Name();
			if (ArgStart())
			{
				do
				{
					var a = new Arg();
					if (Cur.T == T.Var && Kw(Nx(), "=")) { a.Name = Cur.S.ToLowerInvariant(); p += 2; }
					if (Is("default")) { p++; a.E = null; }
					else if (Cur.T == T.Id && !Reserved.Contains(Cur.S) && !Kw(Nx(), ".") && !Kw(Nx(), "(")) { a.E = new Lit { V = Cur.S }; p++; }
					else a.E = Expr();
					if (Accept("output") || Accept("out")) a.Out = true;
					x.Args.Add(a);
				} while (Accept(","));
			}
			if (Is("with") && Kw(Nx(), "recompile")) p += 2;
			return x;
		}

		bool ArgStart()
		{
			var c = Cur;
			if (c.T == T.Eof || (c.T == T.Op && c.S == ";")) return false;
			if (c.T == T.Num || c.T == T.Str || c.T == T.NStr || c.T == T.Var || c.T == T.Hex) return true;
			if (c.T == T.Op) return c.S == "-" || c.S == "+" || c.S == "(";
			if (c.T == T.QId) return false;
			if (Is("null") || Is("default")) return true;
			return !Reserved.Contains(c.S) && !StmtStart.Contains(c.S);
		}

		St Insert()
		{
			p++; Accept("into"); var s = new InsertSt { Table = Name() };
			Hints();
			if (Is("(") && !Kw(Nx(), "select")) { p++; s.Cols = new List<string>(); do s.Cols.Add(Last(Name())); while (Accept(",")); Expect(")"); }
			if (Accept("values"))
			{
				s.Rows = new List<List<Ex>>();
				do { Expect("("); var r = new List<Ex>(); do r.Add(Expr()); while (Accept(",")); Expect(")"); s.Rows.Add(r); } while (Accept(","));
			}
			else if (Is("select") || Is("(")) s.Q = SelectQ();
			else if (Is("exec") || Is("execute")) { p++; s.Exec = Exec(); }
			else if (Accept("default")) { Expect("values"); s.Rows = new List<List<Ex>>(); }
			else throw Err();
			return s;
		}

		St Update()
		{
			p++; var s = new UpdateSt();
			if (Accept("top")) { Expect("("); s.Top = Expr(); Expect(")"); Accept("percent"); }
			s.Table = Name(); Hints(); Expect("set");
			do
			{
				// The SET @variable = ... form fails with error 50000 here, unlike SQL Server,
				// which allows variables to be assigned inside UPDATE.
				if (Cur.T == T.Var) throw new SqlError(50000, "SET @variable inside UPDATE is not supported by this stand-in.") { Line = Cur.Line };
				string col = Last(Name());
				if (Cur.T == T.Op && (Cur.S == "+=" || Cur.S == "-=" || Cur.S == "*=" || Cur.S == "/="))
				{ string op = Cur.S.Substring(0, 1); p++; s.Sets.Add((col, new Bin { Op = op, A = new Col { P = new[] { col } }, B = Expr() })); }
				else { Expect("="); s.Sets.Add((col, Expr())); }
			} while (Accept(","));
			if (Accept("from")) { s.From = new List<Src>(); do s.From.Add(Source()); while (Accept(",")); }
			if (Accept("where")) s.Where = Expr();
			Option();
			return s;
		}

		St Delete()
		{
			p++; var s = new DeleteSt();
			if (Accept("top")) { Expect("("); s.Top = Expr(); Expect(")"); Accept("percent"); }
			Accept("from"); s.Table = Name(); Hints();
			if (IsName(Cur) && !StmtStart.Contains(Cur.S)) p++; // alias
			if (Accept("from")) { s.From = new List<Src>(); do s.From.Add(Source()); while (Accept(",")); }
			if (Accept("where")) s.Where = Expr();
			Option();
			return s;
		}

		void Option() { if (Is("option") && Kw(Nx(), "(")) { p++; Skip(); } }

		void Skip() // skips a parenthesised group starting at '('
		{
			int d = 0;
			do { if (Is("(")) d++; else if (Is(")")) d--; if (Cur.T == T.Eof) throw Err(); p++; } while (d > 0);
		}

		void Hints()
		{
			if (Is("with") && Kw(Nx(), "(")) { p++; Skip(); }
			else if (Is("(") && Nx().T == T.Id && (Kw(Nx(), "nolock") || Kw(Nx(), "rowlock") || Kw(Nx(), "updlock") || Kw(Nx(), "holdlock") || Kw(Nx(), "tablock") || Kw(Nx(), "readpast") || Kw(Nx(), "xlock"))) Skip();
		}

		public List<ParamDef> ParamList()
		{
			var l = new List<ParamDef>();
			while (Cur.T == T.Var)
			{
				var d = new ParamDef { Name = Cur.S.ToLowerInvariant() }; p++; Accept("as"); d.T = Type();
				if (Accept("=")) d.Default = Expr();
				if (Accept("output") || Accept("out")) d.Out = true;
				Accept("readonly"); l.Add(d);
				if (!Accept(",")) break;
			}
			return l;
		}

		// ---- names and types ----
		public string[] Name()
		{
			var l = new List<string>();
			if (!(Cur.T == T.Id || Cur.T == T.QId)) throw Err();
			l.Add(Cur.S); p++;
			while (Is("."))
			{
				p++;
				if (Is(".")) { l.Add(""); continue; }
				if (Cur.T == T.Id || Cur.T == T.QId) { l.Add(Cur.S); p++; } else if (Is("*")) { l.Add("*"); p++; break; } else throw Err();
			}
			return l.ToArray();
		}
		public static string Last(string[] n) => n[n.Length - 1];

		public SqlType Type()
		{
			var n = Name(); string name = Last(n).ToLowerInvariant();
			if (name == "double" && Is("precision")) p++;
			if ((name == "char" || name == "character") && Is("varying")) { p++; name = "varchar"; }
			if ((name == "nchar" || name == "national") && Is("varying")) { p++; name = "nvarchar"; }
			int a = -2, b = -2;
			if (Accept("("))
			{
				if (Accept("max")) a = -1; else { a = Int(); if (Accept(",")) b = Int(); }
				Expect(")");
			}
			var ty = SqlType.Parse(name, a, b);
			if (ty == null) throw new SqlError(2715, "Column, parameter, or variable: Cannot find data type " + Last(n) + ".") { Line = Cur.Line };
			return ty;
		}
		int Int() { if (Cur.T != T.Num) throw Err(); int v = int.Parse(Cur.S, CultureInfo.InvariantCulture); p++; return v; }

		// ---- CREATE / DROP ----
		St Create()
		{
			int start = Cur.Pos; bool alter = Is("alter"); p++;
			if (alter && Accept("table")) return AlterTable();
			if (Accept("or")) Expect("alter");
			bool unique = Accept("unique"); Accept("clustered"); Accept("nonclustered");
			if (Accept("table"))
			{
				var s = new CreateTableSt { Name = Last(Name()) }; Expect("(");
				do
				{
					if (Is(")")) break;
					if (Is("constraint") || Is("primary") || Is("unique") || Is("foreign") || Is("check")) { TableConstraint(s.Pk, s.Uniques); continue; }
					s.Cols.Add(ColumnDef(s.Pk, s.Uniques));
				} while (Accept(","));
				Expect(")");
				while (Accept("on") || Accept("textimage_on")) { p++; if (Is("(")) Skip(); }
				if (Is("with") && Kw(Nx(), "(")) { p++; Skip(); }
				return s;
			}
			if (Accept("index"))
			{
				var s = new CreateIndexSt { Unique = unique, Name = Last(Name()) }; Expect("on"); s.Table = Last(Name()); Expect("(");
				do { s.Cols.Add(Last(Name())); if (!Accept("asc")) Accept("desc"); } while (Accept(","));
				Expect(")");
				if (Accept("include")) Skip();
				// The filter predicate is parsed and then dropped, and INCLUDE columns are
				// skipped, so CreateIndexSt describes an unfiltered index, unlike SQL Server,
				// where a filtered index covers only the rows that match.
				if (Accept("where")) Expr();
				if (Is("with") && Kw(Nx(), "(")) { p++; Skip(); }
				if (Accept("on")) { p++; if (Is("(")) Skip(); }
				return s;
			}
			if (Accept("view"))
			{
				var s = new CreateViewSt { Name = Last(Name()) };
				if (Accept("(")) { s.Cols = new List<string>(); do s.Cols.Add(Last(Name())); while (Accept(",")); Expect(")"); }
				if (Is("with")) { p++; do p++; while (Accept(",")); }
				Expect("as"); s.Q = SelectQ(); s.Text = src.Substring(start);
				return s;
			}
			bool func = Is("function");
			if (Accept("proc") || Accept("procedure") || Accept("function"))
			{
				var s = new ProcDef { Name = Last(Name()), IsFunc = func, Text = src.Substring(start) };
				bool par = Accept("(");
				while (Cur.T == T.Var)
				{
					var d = new ParamDef { Name = Cur.S.ToLowerInvariant() }; p++; Accept("as"); d.T = Type();
					Accept("varying"); Accept("null");
					if (Accept("=")) d.Default = Expr();
					if (Accept("output") || Accept("out")) d.Out = true;
					Accept("readonly");
					s.Params.Add(d);
					if (!Accept(",")) break;
				}
				if (par) Expect(")");
				// RETURNS TABLE fails with error 50000 in this stub, unlike SQL Server, which
				// supports inline and multi-statement table-valued functions.
				if (func) { Expect("returns"); if (Is("table")) throw new SqlError(50000, "Table-valued functions are not supported by this stand-in."); s.Returns = Type(); }
				if (Accept("with")) { do { p++; if (Accept("as")) p++; } while (Accept(",")); }
				Accept("for"); Accept("replication");
				Expect("as");
				while (Cur.T != T.Eof) { if (Accept(";")) continue; s.Body.Add(Stmt()); }
				return s;
			}
			throw Err();
		}

		St AlterTable()
		{
			var s = new AlterTableSt { Table = Last(Name()) };
			if (Accept("add"))
			{
				do
				{
					if (Is("constraint") || Is("primary") || Is("unique") || Is("foreign") || Is("check") || Is("default"))
					{ var pk = new List<string>(); var u = new List<List<string>>(); TableConstraint(pk, u); if (pk.Count > 0) s.Pk = pk; foreach (var x in u) s.Pk = x; }
					else s.Add.Add(ColumnDef(new List<string>(), new List<List<string>>()));
				} while (Accept(","));
			}
			else if (Accept("drop")) { if (Accept("column")) { do s.Drop.Add(Last(Name())); while (Accept(",")); } else { Accept("constraint"); Name(); } }
			else if (Accept("alter")) { Expect("column"); s.Alter = ColumnDef(new List<string>(), new List<List<string>>()); }
			else if (Accept("with") || Accept("nocheck") || Accept("check")) { while (Cur.T != T.Eof && !Is(";")) p++; }
			else throw Err();
			return s;
		}

		ColDef ColumnDef(List<string> pk, List<List<string>> uniques)
		{
			var c = new ColDef { Name = Last(Name()) };
			// A computed column ("name AS expression") fails with error 50000 here, unlike SQL
			// Server, which supports computed columns.
			if (Accept("as")) throw new SqlError(50000, "Computed columns are not supported by this stand-in.");
			c.T = Type();
			while (true)
			{
				// COLLATE, CHECK, REFERENCES and the ON DELETE/UPDATE actions are consumed without
				// being stored in ColDef, unlike SQL Server, which applies the collation and
				// enforces check and foreign key constraints.
				if (Accept("collate")) p++;
				else if (Accept("identity")) { c.Identity = true; c.NotNull = true; if (Accept("(")) { c.Seed = long.Parse(SignedNum()); Expect(","); c.Inc = long.Parse(SignedNum()); Expect(")"); } }
				else if (Accept("not")) { Expect("null"); c.NotNull = true; }
				else if (Accept("null")) { }
				else if (Accept("constraint")) p++;
				else if (Accept("default")) c.Default = Expr();
				else if (Accept("primary")) { Expect("key"); Accept("clustered"); Accept("nonclustered"); c.Pk = true; c.NotNull = true; pk.Add(c.Name); }
				else if (Accept("unique")) { Accept("clustered"); Accept("nonclustered"); uniques.Add(new List<string> { c.Name }); }
				else if (Accept("check")) Skip();
				else if (Accept("references")) { Name(); if (Is("(")) Skip(); while (Accept("on")) { p++; if (!Accept("action")) Accept("null"); Accept("cascade"); } }
				else if (Accept("rowguidcol") || Accept("sparse") || Accept("filestream")) { }
				else if (Is("with") && Kw(Nx(), "(")) { p++; Skip(); }
				else break;
			}
			return c;
		}

		string SignedNum() { string s = Accept("-") ? "-" : ""; s += Cur.S; p++; return s; }

		/// <summary>
		/// Only PRIMARY KEY and UNIQUE column lists reach the caller's lists; FOREIGN KEY, CHECK
		/// and DEFAULT ... FOR are parsed and discarded, unlike SQL Server, which enforces or
		/// applies each of them.
		/// </summary>
		void TableConstraint(List<string> pk, List<List<string>> uniques)
		{
			if (Accept("constraint")) p++;
			if (Accept("primary"))
			{
				Expect("key"); Accept("clustered"); Accept("nonclustered"); Expect("(");
				do { pk.Add(Last(Name())); if (!Accept("asc")) Accept("desc"); } while (Accept(","));
				Expect(")");
			}
			else if (Accept("unique"))
			{
				Accept("clustered"); Accept("nonclustered"); Expect("("); var u = new List<string>();
				do { u.Add(Last(Name())); if (!Accept("asc")) Accept("desc"); } while (Accept(","));
				Expect(")"); uniques.Add(u);
			}
			else if (Accept("foreign")) { Expect("key"); Skip(); Expect("references"); Name(); if (Is("(")) Skip(); while (Accept("on")) { p++; if (!Accept("action")) Accept("null"); Accept("cascade"); } }
			else if (Accept("check")) Skip();
			else if (Accept("default")) { Expr(); Expect("for"); Name(); }
			else throw Err();
			if (Is("with") && Kw(Nx(), "(")) { p++; Skip(); }
			if (Accept("on")) { p++; if (Is("(")) Skip(); }
		}

		St Drop()
		{
			p++; var s = new DropSt { Kind = Cur.S.ToLowerInvariant() }; p++;
			if (s.Kind == "proc") s.Kind = "procedure";
			if (Accept("if")) { Expect("exists"); s.IfExists = true; }
			do { s.Names.Add(Last(Name())); if (s.Kind == "index" && Accept("on")) Name(); } while (Accept(","));
			return s;
		}

		// ---- SELECT ----
		public Select SelectQ()
		{
			var q = new Select();
			q.Cores.Add(CoreQ(q));
			while (Is("union") || Is("except") || Is("intersect"))
			{
				string op = Cur.S.ToUpperInvariant(); p++;
				if (Accept("all")) op += " ALL";
				q.Ops.Add(op); q.Cores.Add(CoreQ(q));
			}
			if (Accept("order"))
			{
				Expect("by");
				do { var e = Expr(); bool desc = Accept("desc"); if (!desc) Accept("asc"); q.Order.Add((e, desc)); } while (Accept(","));
			}
			Option();
			return q;
		}

		Core CoreQ(Select outer)
		{
			if (Is("("))
			{
				p++; var inner = SelectQ(); Expect(")");
				if (inner.Cores.Count == 1 && inner.Order.Count == 0) return inner.Cores[0];
				var w = new Core(); w.Items.Add(new SelItem { E = new Star() }); w.From.Add(new SubSrc { Q = inner, Alias = "_u" }); return w;
			}
			Expect("select"); var c = new Core();
			if (Accept("distinct")) c.Distinct = true; else Accept("all");
			if (Accept("top"))
			{
				if (Accept("(")) { c.Top = Expr(); Expect(")"); } else c.Top = Primary();
				if (Accept("percent")) c.Percent = true;
				// WITH TIES is consumed without being recorded in Core, unlike SQL Server, which
				// also returns the rows that tie with the last one on the ORDER BY values.
				if (Is("with") && Kw(Nx(), "ties")) p += 2;
			}
			do c.Items.Add(Item()); while (Accept(","));
			// SELECT ... INTO fails with error 50000 in this stub, unlike SQL Server, which
			// creates the target table from the result.
			if (Is("into")) throw new SqlError(50000, "SELECT INTO is not supported by this stand-in.") { Line = Cur.Line };
			if (Accept("from")) { do c.From.Add(Source()); while (Accept(",")); }
			if (Accept("where")) c.Where = Expr();
			if (Accept("group")) { Expect("by"); do c.Group.Add(Expr()); while (Accept(",")); }
			if (Accept("having")) c.Having = Expr();
			return c;
		}

		SelItem Item()
		{
			var it = new SelItem();
			if (Is("*")) { p++; it.E = new Star(); return it; }
			if (Cur.T == T.Var && Kw(Nx(), "=")) { it.Assign = Cur.S.ToLowerInvariant(); p += 2; it.E = Expr(); return it; }
			if ((Cur.T == T.Str || Cur.T == T.QId || (Cur.T == T.Id && !Reserved.Contains(Cur.S))) && Kw(Nx(), "=") )
			{ it.Alias = Cur.S; p += 2; it.E = Expr(); return it; }
			it.E = Expr();
			if (Accept("as")) { it.Alias = Cur.S; p++; }
			else if (Cur.T == T.QId || Cur.T == T.Str || (Cur.T == T.Id && !Reserved.Contains(Cur.S))) { it.Alias = Cur.S; p++; }
			return it;
		}

		Src Source()
		{
			Src s = SrcPrimary();
			while (true)
			{
				string kind = null;
				if (Accept("join")) kind = "INNER JOIN";
				else if (Is("inner") && Kw(Nx(), "join")) { p += 2; kind = "INNER JOIN"; }
				else if (Is("left") || Is("right") || Is("full"))
				{
					kind = Cur.S.ToUpperInvariant(); p++; Accept("outer"); Expect("join"); kind += " JOIN";
				}
				else if (Is("cross") && Kw(Nx(), "join")) { p += 2; kind = "CROSS JOIN"; }
				else break;
				var j = new JoinSrc { L = s, Kind = kind, R = SrcPrimary() };
				if (kind != "CROSS JOIN") { Expect("on"); j.On = Expr(); }
				s = j;
			}
			return s;
		}

		Src SrcPrimary()
		{
			Src s;
			if (Is("("))
			{
				if (Kw(Nx(), "select")) { p++; var q = SelectQ(); Expect(")"); s = new SubSrc { Q = q }; }
				else { p++; var inner = Source(); Expect(")"); return inner; }
			}
			else s = new TblSrc { Name = Name() };
			Hints();
			string alias = null;
			if (Accept("as")) { alias = Cur.S; p++; }
			else if (IsName(Cur) && !Kw(Nx(), ".")) { alias = Cur.S; p++; }
			Hints();
			if (s is TblSrc ts) ts.Alias = alias; else ((SubSrc)s).Alias = alias;
			return s;
		}

		// ---- expressions ----
		public Ex Expr()
		{
			var a = AndE();
			while (Accept("or")) a = new Bin { Op = "OR", A = a, B = AndE() };
			return a;
		}
		Ex AndE()
		{
			var a = NotE();
			while (Accept("and")) a = new Bin { Op = "AND", A = a, B = NotE() };
			return a;
		}
		Ex NotE()
		{
			if (Accept("not")) return new Un { Op = "NOT", A = NotE() };
			return Pred();
		}
		Ex Pred()
		{
			int line = Cur.Line;
			if (Accept("exists")) { Expect("("); var q = SelectQ(); Expect(")"); return new ExistsEx { Q = q, Line = line }; }
			var a = AddE();
			while (true)
			{
				if (Cur.T == T.Op && (Cur.S == "=" || Cur.S == "<>" || Cur.S == "!=" || Cur.S == "<" || Cur.S == ">" || Cur.S == "<=" || Cur.S == ">=" || Cur.S == "!<" || Cur.S == "!>"))
				{
					string op = Cur.S == "!=" ? "<>" : Cur.S == "!<" ? ">=" : Cur.S == "!>" ? "<=" : Cur.S; p++;
					a = new Bin { Op = op, A = a, B = AddE(), Line = line }; continue;
				}
				bool not = false; int save = p;
				if (Accept("not")) not = true;
				if (Accept("like"))
				{
					var b = new Bin { Op = not ? "NOT LIKE" : "LIKE", A = a, B = AddE() };
					if (Accept("escape")) b.Esc = AddE();
					a = b; continue;
				}
				if (Accept("in"))
				{
					Expect("("); var ie = new InEx { A = a, Not = not };
					if (Is("select")) ie.Q = SelectQ(); else { ie.L = new List<Ex>(); do ie.L.Add(Expr()); while (Accept(",")); }
					Expect(")"); a = ie; continue;
				}
				if (Accept("between"))
				{
					var lo = AddE(); Expect("and"); a = new Betw { A = a, Lo = lo, Hi = AddE(), Not = not }; continue;
				}
				if (!not && Accept("is")) { bool n2 = Accept("not"); Expect("null"); a = new IsNul { A = a, Not = n2 }; continue; }
				p = save; break;
			}
			return a;
		}
		Ex AddE()
		{
			var a = MulE();
			while (Cur.T == T.Op && (Cur.S == "+" || Cur.S == "-" || Cur.S == "&" || Cur.S == "|" || Cur.S == "^"))
			{ string op = Cur.S; p++; a = new Bin { Op = op, A = a, B = MulE() }; }
			return a;
		}
		Ex MulE()
		{
			var a = UnE();
			while (Cur.T == T.Op && (Cur.S == "*" || Cur.S == "/" || Cur.S == "%"))
			{ string op = Cur.S; p++; a = new Bin { Op = op, A = a, B = UnE() }; }
			return a;
		}
		Ex UnE()
		{
			if (Cur.T == T.Op && (Cur.S == "-" || Cur.S == "+" || Cur.S == "~"))
			{
				string op = Cur.S; p++; var a = UnE();
				if (op == "+") return a;
				if (op == "-" && a is Lit l && l.V != null && !(l.V is string))
				{
					if (l.V is long lv) return new Lit { V = -lv }; if (l.V is decimal dv) return new Lit { V = -dv }; if (l.V is double fv) return new Lit { V = -fv };
				}
				return new Un { Op = op, A = a };
			}
			var e = Primary();
			// The collation name after COLLATE is skipped and not kept on the expression, unlike
			// SQL Server, which applies that collation to comparisons and sorting.
			if (Is("collate")) { p += 2; }
			return e;
		}

		public Ex Primary()
		{
			var c = Cur; int line = c.Line;
			switch (c.T)
			{
				case T.Num:
					p++;
					if (c.S.IndexOfAny(new[] { 'e', 'E' }) >= 0) return new Lit { V = double.Parse(c.S, CultureInfo.InvariantCulture) };
					if (c.S.Contains('.')) return new Lit { V = decimal.Parse(c.S, CultureInfo.InvariantCulture) };
					if (long.TryParse(c.S, NumberStyles.None, CultureInfo.InvariantCulture, out long lv)) return new Lit { V = lv };
					return new Lit { V = decimal.Parse(c.S, CultureInfo.InvariantCulture) };
				case T.Str: p++; return new Lit { V = c.S };
				case T.NStr: p++; return new Lit { V = c.S, N = true };
				case T.Hex: p++; return new Lit { V = Convert.FromHexString(c.S.Length % 2 == 1 ? "0" + c.S : c.S) };
				case T.Var: p++; return new VarEx { Name = c.S.ToLowerInvariant(), Line = line };
				case T.Op:
					if (c.S == "(")
					{
						p++;
						if (Is("select")) { var q = SelectQ(); Expect(")"); return new SubQ { Q = q, Line = line }; }
						var e = Expr(); Expect(")"); return e;
					}
					if (c.S == "*") { p++; return new Star(); }
					throw Err();
				case T.Eof: throw Err();
			}
			if (c.T == T.Id)
			{
				string w = c.S.ToLowerInvariant();
				if (w == "null") { p++; return new Lit(); }
				if (w == "default") { p++; return new Lit { Default = true }; }
				if (w == "case") return Case();
				if ((w == "cast" || w == "try_cast") && Kw(Nx(), "("))
				{
					// CAST and TRY_CAST build the same CastEx with nothing marking the TRY_ form,
					// unlike SQL Server, where TRY_CAST gives NULL when the conversion fails.
					p += 2; var e = Expr(); Expect("as"); var ty = Type(); Expect(")"); return new CastEx { A = e, To = ty, Line = line };
				}
				if ((w == "convert" || w == "try_convert") && Kw(Nx(), "("))
				{
					// CONVERT and TRY_CONVERT also build the same CastEx, so the TRY_ form is not
					// kept, unlike SQL Server, where TRY_CONVERT gives NULL when the conversion
					// fails.
					p += 2; var ty = Type(); Expect(","); var e = Expr(); Ex st = null; if (Accept(",")) st = Expr(); Expect(")");
					return new CastEx { A = e, To = ty, Style = st, Line = line };
				}
				// CURRENT_USER, USER and SESSION_USER all become suser_sname, as SYSTEM_USER does,
				// unlike SQL Server, where the first three return the database user name and only
				// SYSTEM_USER returns the login name.
				if (w == "current_timestamp" || w == "current_user" || w == "system_user" || w == "session_user" || w == "user")
				{ p++; return new Fn { Name = w == "current_timestamp" ? "getdate" : "suser_sname", Line = line }; }
				if (Reserved.Contains(w) && !(Kw(Nx(), "(") && (w == "left" || w == "right"))) throw Err();
			}
			var n = Name();
			if (Parser.Last(n) == "*") return new Star { Q = n.Length > 1 ? n[n.Length - 2] : null };
			if (Is("("))
			{
				p++; var f = new Fn { Name = Last(n).ToLowerInvariant(), Line = line };
				if (f.Name == "datepart" || f.Name == "dateadd" || f.Name == "datediff" || f.Name == "datename" || f.Name == "datediff_big")
				{ f.Args.Add(new Lit { V = Cur.S.ToLowerInvariant() }); p++; Expect(","); }
				if (Is("*")) { p++; f.StarArg = true; }
				else if (!Is(")"))
				{
					if (Accept("distinct")) f.Distinct = true; else Accept("all");
					do f.Args.Add(Expr()); while (Accept(","));
				}
				Expect(")");
				// A function followed by OVER fails with error 50000 in this stub, unlike SQL
				// Server, which supports window functions.
				if (Is("over")) throw new SqlError(50000, "Window functions are not supported by this stand-in.") { Line = line };
				return f;
			}
			return new Col { P = n, Line = line };
		}

		Ex Case()
		{
			p++; var c = new CaseEx();
			if (!Is("when")) c.Op = Expr();
			while (Accept("when")) { var w = Expr(); Expect("then"); c.W.Add(new[] { w, Expr() }); }
			if (Accept("else")) c.Else = Expr();
			Expect("end"); return c;
		}
	}
}
