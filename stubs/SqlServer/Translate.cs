// Stand-in for Microsoft SQL Server (not Microsoft's code): rewrites parsed T-SQL statements into SQLite SQL and works out result column types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	sealed class RC { public string Name, Table, BaseCol, Assign; public SqlType T; public bool Key, Ident; }

	sealed class Emitter
	{
		sealed class Source { public string Alias, Table; public List<RC> Cols; }

		readonly Frame F;
		public readonly List<object> Binds = new List<object>();
		readonly List<List<Source>> scopes = new List<List<Source>>();
		public Emitter(Frame f) { F = f; }

		string P(object v) { Binds.Add(v); return "?" + Binds.Count; }
		public static string Q(string id) => "[" + id.Replace("]", "") + "]";
		public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
		static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		static SqlError Abort(int n, string m) => new SqlError(n, m, true);

		public static TableInfo Table(string name) { Engine.Tables.TryGetValue(name, out var t); return t; }
		public static TableInfo NeedTable(string name) => Table(name) ?? throw Abort(208, "Invalid object name '" + name + "'.");

		// ---------------- SELECT ----------------
		public string Sel(Select q, out List<RC> cols, bool forceNames = false)
		{
			var sb = new StringBuilder(); cols = null; bool compound = q.Cores.Count > 1;
			for (int i = 0; i < q.Cores.Count; i++)
			{
				if (i > 0) sb.Append(' ').Append(q.Ops[i - 1]).Append(' ');
				var c = q.Cores[i];
				bool keep = !compound && q.Order.Count > 0;
				string cs = Core(c, out var cl, keep, forceNames && i == 0);
				// A TOP marked PERCENT adds no LIMIT here, so every row is returned, whereas SQL
				// Server keeps only that percentage of the rows.
				if (compound && c.Top != null && !c.Percent) cs = "SELECT * FROM (" + cs + " LIMIT " + X(c.Top, out _) + ")";
				sb.Append(cs);
				if (cols == null) cols = cl;
				else if (cl.Count != cols.Count) throw Abort(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
				else for (int j = 0; j < cols.Count; j++) { cols[j].T = SqlType.Merge(cols[j].T, cl[j].T); cols[j].Table = null; }
			}
			if (q.Order.Count > 0)
			{
				sb.Append(" ORDER BY ");
				for (int i = 0; i < q.Order.Count; i++)
				{
					if (i > 0) sb.Append(", ");
					var e = q.Order[i].E;
					string os = e is Col oc && oc.P.Length == 1 && cols.Any(r => Eq(r.Name, oc.P[0])) && compound ? Q(oc.P[0]) : X(e, out var ot);
					if (!compound && e is Col c1 && c1.P.Length == 1 && cols.FirstOrDefault(r => Eq(r.Name, c1.P[0]))?.T is SqlType st && st.IsStr) os += " COLLATE TSQL";
					sb.Append(os).Append(q.Order[i].Desc ? " DESC" : "");
				}
				if (!compound) scopes.RemoveAt(scopes.Count - 1);
			}
			var top = q.Cores[0].Top;
			if (!compound && top != null && !q.Cores[0].Percent) sb.Append(" LIMIT ").Append(X(top, out _));
			return sb.ToString();
		}

		string Core(Core c, out List<RC> cols, bool keepScope, bool forceNames)
		{
			var scope = new List<Source>(); scopes.Add(scope);
			string from = c.From.Count > 0 ? " FROM " + string.Join(", ", c.From.Select(s => SrcSql(s, scope))) : "";
			cols = new List<RC>(); var items = new List<string>();
			foreach (var it in c.Items)
			{
				if (it.E is Star st)
				{
					var srcs = st.Q == null ? scope : scope.Where(s => Eq(s.Alias, st.Q) || Eq(s.Table, st.Q)).ToList();
					if (srcs.Count == 0) throw Abort(st.Q == null ? 263 : 107, st.Q == null ? "Must specify table to select from." : "The column prefix '" + st.Q + "' does not match with a table name or alias name used in the query.");
					foreach (var s in srcs)
						foreach (var rc in s.Cols)
						{
							items.Add(Q(s.Alias) + "." + Q(rc.Name) + (forceNames ? " AS [c" + cols.Count + "]" : ""));
							cols.Add(new RC { Name = rc.Name, T = rc.T, Table = rc.Table, BaseCol = rc.BaseCol, Key = rc.Key, Ident = rc.Ident });
						}
					continue;
				}
				string sql = X(it.E, out var t);
				var r = new RC { T = t, Assign = it.Assign, Name = it.Alias ?? (it.E is Col col ? Parser.Last(col.P) : "") };
				if (it.E is Col cc) { var rs = Resolve(cc.P); if (rs.rc != null) { r.Table = rs.rc.Table; r.BaseCol = rs.rc.BaseCol; r.Key = rs.rc.Key; r.Ident = rs.rc.Ident; } }
				items.Add(sql + (forceNames ? " AS [c" + cols.Count + "]" : it.Alias != null ? " AS " + Q(it.Alias) : ""));
				cols.Add(r);
			}
			var sb = new StringBuilder("SELECT ");
			if (c.Distinct) sb.Append("DISTINCT ");
			sb.Append(string.Join(", ", items)).Append(from);
			if (c.Where != null) sb.Append(" WHERE ").Append(X(c.Where, out _));
			if (c.Group.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", c.Group.Select(g => X(g, out _))));
			if (c.Having != null) sb.Append(" HAVING ").Append(X(c.Having, out _));
			if (!keepScope) scopes.RemoveAt(scopes.Count - 1);
			return sb.ToString();
		}

		static string ObjName(string[] n)
		{
			string last = Parser.Last(n);
			if (n.Length >= 2 && Eq(n[n.Length - 2], "sys") || Eq(last, "sysobjects"))
			{
				switch (last.ToLowerInvariant())
				{
					// Only these catalog names are recognised, and each is offered with just five
					// columns, whereas SQL Server's catalog views expose many more columns and
					// many more views.
					case "objects": case "sysobjects": case "tables": case "procedures": case "views": return "__sysobjects_" + last.ToLowerInvariant();
				}
			}
			return last;
		}

		string SrcSql(Src s, List<Source> scope)
		{
			switch (s)
			{
				case TblSrc t:
					{
						string name = ObjName(t.Name);
						if (name.StartsWith("__sysobjects_"))
						{
							string filter = name.EndsWith("tables") ? "U" : name.EndsWith("procedures") ? "P" : name.EndsWith("views") ? "V" : null;
							var sc = new List<RC> { new RC { Name = "name", T = SqlType.NVarChar }, new RC { Name = "type", T = SqlType.NVarChar }, new RC { Name = "xtype", T = SqlType.NVarChar }, new RC { Name = "object_id", T = SqlType.Int }, new RC { Name = "id", T = SqlType.Int } };
							string al = t.Alias ?? Parser.Last(t.Name);
							scope.Add(new Source { Alias = al, Table = Parser.Last(t.Name), Cols = sc });
							return "(SELECT name, kind AS type, kind AS xtype, id AS object_id, id FROM __objects" + (filter != null ? " WHERE kind = '" + filter + "'" : "") + ") AS " + Q(al);
						}
						var ti = NeedTable(name);
						string alias = t.Alias ?? ti.Name;
						scope.Add(new Source { Alias = alias, Table = ti.Name, Cols = ti.Cols.Select(c => new RC { Name = c.Name, T = c.T, Table = ti.IsView ? null : ti.Name, BaseCol = c.Name, Key = c.Pk, Ident = c.Identity }).ToList() });
						return Q(ti.Name) + (t.Alias != null ? " AS " + Q(t.Alias) : "");
					}
				case SubSrc d:
					{
						string inner = Sel(d.Q, out var cols);
						string alias = d.Alias ?? "_d" + scope.Count;
						scope.Add(new Source { Alias = alias, Cols = cols.Select(c => new RC { Name = c.Name, T = c.T }).ToList() });
						return "(" + inner + ") AS " + Q(alias);
					}
				case JoinSrc j:
					{
						string l = SrcSql(j.L, scope), r = SrcSql(j.R, scope);
						return l + " " + j.Kind + " " + r + (j.On != null ? " ON " + X(j.On, out _) : "");
					}
			}
			throw new InvalidOperationException();
		}

		(RC rc, Source src) Resolve(string[] p)
		{
			string col = Parser.Last(p), q = p.Length >= 2 ? p[p.Length - 2] : null;
			for (int i = scopes.Count - 1; i >= 0; i--)
				foreach (var s in scopes[i])
				{
					if (q != null && !Eq(s.Alias, q) && !Eq(s.Table, q)) continue;
					var rc = s.Cols?.FirstOrDefault(c => Eq(c.Name, col));
					if (rc != null) return (rc, s);
				}
			return (null, null);
		}

		// ---------------- expressions ----------------
		public string X(Ex e, out SqlType t)
		{
			t = null;
			switch (e)
			{
				case Lit l:
					if (l.Default) throw Abort(102, "Incorrect syntax near the keyword 'DEFAULT'.");
					switch (l.V)
					{
						case null: return "NULL";
						case long v: t = SqlType.Of(v); return v.ToString(CultureInfo.InvariantCulture);
						case decimal m: t = SqlType.Of(m); return m.ToString(CultureInfo.InvariantCulture) + (m == decimal.Truncate(m) && !m.ToString(CultureInfo.InvariantCulture).Contains('.') ? ".0" : "");
						case double d: t = SqlType.Float; return d.ToString("R", CultureInfo.InvariantCulture);
						case byte[] b: t = SqlType.Of(b); return "X'" + Convert.ToHexString(b) + "'";
						case string s: t = new SqlType(l.N ? K.NVarChar : K.VarChar, Math.Max(1, s.Length)); return Lit(s);
					}
					break;
				case VarEx v: return Var(v.Name, out t);
				case Col c:
					{
						var (rc, src) = Resolve(c.P);
						string name = Parser.Last(c.P);
						if (rc != null) { t = rc.T; name = rc.Name; }
						return (c.P.Length >= 2 && c.P[c.P.Length - 2].Length > 0 ? Q(src?.Alias ?? c.P[c.P.Length - 2]) + "." : "") + Q(name);
					}
				case Star _: throw Abort(102, "Incorrect syntax near '*'.");
				case Un u:
					{
						string a = X(u.A, out var ta);
						if (u.Op == "NOT") { t = SqlType.Bit; return "(NOT " + a + ")"; }
						t = ta; return "(" + u.Op + a + ")";
					}
				case Bin b: return Binary(b, out t);
				case Fn f: return Func(f, out t);
				case SubQ s: { string q = Sel(s.Q, out var cols); t = cols.Count > 0 ? cols[0].T : null; return "(" + q + ")"; }
				case ExistsEx x: t = SqlType.Bit; return "EXISTS (" + Sel(x.Q, out _) + ")";
				case InEx i:
					{
						string a = X(i.A, out var ta); t = SqlType.Bit;
						if (i.Q != null) return "(" + a + (i.Not ? " NOT IN (" : " IN (") + Sel(i.Q, out _) + "))";
						var items = i.L.Select(x => { string s = X(x, out var tx); return Coerce(x, s, tx, ta); });
						return "(" + a + (i.Not ? " NOT IN (" : " IN (") + string.Join(", ", items) + "))";
					}
				case Betw w:
					{
						string a = X(w.A, out var ta), lo = X(w.Lo, out var tl), hi = X(w.Hi, out var th);
						lo = Coerce(w.Lo, lo, tl, ta); hi = Coerce(w.Hi, hi, th, ta);
						if (ta == null && (tl?.IsDate == true || th?.IsDate == true)) a = "tconv(" + a + ",'datetime')";
						t = SqlType.Bit;
						return "(" + a + (w.Not ? " NOT BETWEEN " : " BETWEEN ") + lo + " AND " + hi + (Coll(ta, tl) ? " COLLATE TSQL" : "") + ")";
					}
				case IsNul n: t = SqlType.Bit; return "(" + X(n.A, out _) + (n.Not ? " IS NOT NULL)" : " IS NULL)");
				case CaseEx ce:
					{
						var sb = new StringBuilder("CASE"); SqlType to = null;
						if (ce.Op != null) sb.Append(' ').Append(X(ce.Op, out to));
						foreach (var w in ce.W)
						{
							string ws = X(w[0], out var tw);
							if (ce.Op != null) ws = Coerce(w[0], ws, tw, to);
							sb.Append(" WHEN ").Append(ws).Append(" THEN ").Append(X(w[1], out var tt));
							if (!(w[1] is Lit nl && nl.V == null)) t = SqlType.Merge(t, tt);
						}
						if (ce.Else != null) { sb.Append(" ELSE ").Append(X(ce.Else, out var te)); t = SqlType.Merge(t, te); }
						return sb.Append(" END").ToString();
					}
				case CastEx c:
					{
						string a = X(c.A, out var ta);
						t = c.To;
						if ((t.IsStr || t.IsBin) && t.Len == 0) t = new SqlType(t.K, 30);
						if (c.Style == null && ta != null && ta.Cat == t.Cat && t.Cat != 'n' && t.Cat != 's' && t.Cat != 'd') return a;
						return "tconv(" + a + "," + Lit(t.ToString()) + "," + (c.Style != null ? X(c.Style, out _) : "0") + (ta != null ? "," + Lit(ta.ToString()) : "") + ")";
					}
			}
			throw new SqlError(102, "Unsupported expression.");
		}

		string Var(string name, out SqlType t)
		{
			var s = F.S; t = SqlType.Int;
			switch (name)
			{
				case "@@identity": t = SqlType.Ident; return P(s.LastIdentity);
				case "@@rowcount": return P(F.RowCount);
				case "@@trancount": return P((long)s.Tran);
				case "@@error": return P((long)F.Error);
				case "@@spid": return P((long)s.Spid);
				case "@@fetch_status": return P(-1L);
				// This is fixed at 7 here; SQL Server returns the session's current SET DATEFIRST
				// value.
				case "@@datefirst": return P(7L);
				case "@@nestlevel": return P((long)F.Level);
				case "@@version": t = SqlType.NVarChar; return P("Microsoft SQL Server stand-in (SQLite)");
				case "@@servername": t = SqlType.NVarChar; return P("localhost");
				case "@@language": t = SqlType.NVarChar; return P("Español");
			}
			var v = F.Find(name) ?? throw Abort(137, "Must declare the scalar variable \"" + name + "\".");
			t = v.T; return P(v.V);
		}

		static bool Coll(SqlType a, SqlType b) => (a?.IsStr == true && (b == null || b.IsStr)) || (b?.IsStr == true && a == null);

		// makes `other` comparable with an expression of type `to`, as SQL Server's implicit conversion would
		static string Coerce(Ex other, string sql, SqlType from, SqlType to)
		{
			if (to == null || (other is Lit nl && nl.V == null)) return sql;
			if (to.IsDate && (from == null || !from.IsDate))
			{
				if (other is Lit l && l.V is string s) { var d = Conv.ParseDate(s); if (d != null) return Lit(Conv.Iso(d.Value)); }
				return "tconv(" + sql + ",'datetime')";
			}
			if (to.IsNum && from != null && from.IsStr)
			{
				if (other is Lit l && l.V is string s) { try { var v = Conv.To(s, to.K == K.Bit ? to : to.IsInt ? SqlType.BigInt : to.Cat == 'f' ? SqlType.Float : new SqlType(K.Decimal, 0, 38, 10)); return Convert.ToString(v, CultureInfo.InvariantCulture); } catch (SqlError) { } }
				return "tconv(" + sql + "," + Lit(to.K == K.Bit ? "bit" : to.IsInt ? "bigint" : "float") + ")";
			}
			return sql;
		}

		public static string ConvFor(string sql, SqlType from, SqlType to)
		{
			if (to == null) return sql;
			char cf = from?.Cat ?? '?';
			bool need = to.Cat switch
			{
				'i' => cf != 'i' && cf != 'b',
				'b' => cf != 'b',
				'n' => !(from?.IsNum ?? false) || cf == 'f' || (cf == 'n' && from.Scale > to.Scale),
				'f' => !(from?.IsNum ?? false),
				'd' => cf != 'd' || (to.K == K.Date && from.K != K.Date),
				'x' => cf != 'x',
				's' => cf == 'x' || cf == 'f' || cf == 'g',
				_ => false
			};
			return need ? "tconv(" + sql + "," + Lit(to.ToString()) + ")" : sql;
		}

		static int DecP(SqlType t) => t.K switch { K.Decimal => t.P, K.BigInt => 19, K.Int => 10, K.SmallInt => 5, K.TinyInt => 3, K.Bit => 1, K.Money => 19, K.SmallMoney => 10, _ => 38 };

		static SqlType Arith(SqlType a, SqlType b, string op)
		{
			if (a == null || b == null) return a ?? b;
			if (a.Cat == 'f' || b.Cat == 'f') return a.K == K.Real && b.K == K.Real ? a : SqlType.Float;
			if (a.Cat == 'n' || b.Cat == 'n')
			{
				if ((a.K == K.Money || a.K == K.SmallMoney) && (b.K == K.Money || b.K == K.SmallMoney || b.IsInt)) return SqlType.Money;
				if ((b.K == K.Money || b.K == K.SmallMoney) && a.IsInt) return SqlType.Money;
				int p1 = DecP(a), s1 = a.Scale, p2 = DecP(b), s2 = b.Scale, p, s;
				switch (op)
				{
					case "*": p = p1 + p2 + 1; s = s1 + s2; break;
					case "/": s = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + s; break;
					default: s = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + s + 1; break;
				}
				if (p > 38) { int ip = p - s; s = Math.Max(Math.Min(s, 38 - ip), Math.Min(s, 6)); p = 38; }
				return new SqlType(K.Decimal, 0, p, s);
			}
			if (a.IsInt || b.IsInt || a.K == K.Bit) return a.K == K.BigInt || b.K == K.BigInt ? SqlType.BigInt : SqlType.Int;
			return SqlType.Merge(a, b);
		}

		string Binary(Bin b, out SqlType t)
		{
			string a = X(b.A, out var ta), c = X(b.B, out var tb);
			t = SqlType.Bit;
			switch (b.Op)
			{
				case "AND": case "OR": return "(" + a + " " + b.Op + " " + c + ")";
				case "=": case "<>": case "<": case ">": case "<=": case ">=":
					a = Coerce(b.A, a, ta, tb); c = Coerce(b.B, c, tb, ta);
					return "(" + a + " " + b.Op + " " + c + (Coll(ta, tb) ? " COLLATE TSQL" : "") + ")";
				case "LIKE": case "NOT LIKE":
					return "(" + a + " " + b.Op + " " + c + (b.Esc != null ? " ESCAPE " + X(b.Esc, out _) : "") + ")";
			}
			bool na = ta != null && ta.IsNum, nb = tb != null && tb.IsNum;
			switch (b.Op)
			{
				case "+":
					if (na && nb) { t = Arith(ta, tb, "+"); return "(" + a + " + " + c + ")"; }
					if (ta?.IsDate == true && (nb || tb == null)) { t = ta; return "tdateadd('d', " + c + ", " + a + ")"; }
					if (tb?.IsDate == true && na) { t = tb; return "tdateadd('d', " + a + ", " + c + ")"; }
					if (ta?.IsStr == true && tb?.IsStr == true) { t = new SqlType(ta.IsUni || tb.IsUni ? K.NVarChar : K.VarChar, ta.Len < 0 || tb.Len < 0 ? -1 : Math.Min(ta.Len + tb.Len, ta.IsUni || tb.IsUni ? 4000 : 8000)); return "(" + a + " || " + c + ")"; }
					t = na ? ta : nb ? tb : ta?.IsStr == true ? ta : tb?.IsStr == true ? tb : null;
					if (t != null && t.IsStr) t = new SqlType(t.IsUni ? K.NVarChar : K.VarChar, 0);
					return "tplus(" + a + ", " + c + ")";
				case "-":
					if (ta?.IsDate == true && !(tb?.IsDate == true)) { t = ta; return "tdateadd('d', -(" + c + "), " + a + ")"; }
					t = Arith(ta, tb, "-"); return "(" + a + " - " + c + ")";
				case "*": t = Arith(ta, tb, "*"); return "(" + a + " * " + c + ")";
				case "%": t = Arith(ta, tb, "%"); return "(" + a + " % " + c + ")";
				case "/":
					t = Arith(ta, tb, "/");
					if ((na && !ta.IsInt && ta.K != K.Bit) || (nb && !tb.IsInt && tb.K != K.Bit)) a = "CAST(" + a + " AS REAL)";
					return b.B is Lit dl && dl.V != null && Convert.ToDouble(dl.V) != 0 ? "(" + a + " / " + c + ")" : "tdiv(" + a + ", " + c + ")";
				case "&": case "|": t = Arith(ta, tb, "+"); return "(" + a + " " + b.Op + " " + c + ")";
				case "^": t = Arith(ta, tb, "+"); return "((" + a + " | " + c + ") - (" + a + " & " + c + "))";
			}
			throw new SqlError(102, "Incorrect syntax near '" + b.Op + "'.");
		}

		string Func(Fn f, out SqlType t)
		{
			t = null; string n = f.Name; var A = f.Args;
			var a = new string[A.Count]; var ta = new SqlType[A.Count];
			for (int i = 0; i < A.Count; i++) a[i] = X(A[i], out ta[i]);
			string Call(string name) => name + "(" + string.Join(", ", a) + ")";
			void Need(int min, int max) { if (A.Count < min || A.Count > max) throw Abort(174, "The " + n + " function requires " + min + " argument(s)."); }
			string d = f.Distinct ? "DISTINCT " : "";
			switch (n)
			{
				case "count": case "count_big":
					t = n == "count" ? SqlType.Int : SqlType.BigInt;
					return f.StarArg ? "count(*)" : "count(" + d + a[0] + ")";
				case "sum":
					Need(1, 1); var s0 = ta[0];
					t = s0 == null ? null : s0.IsInt || s0.K == K.Bit ? (s0.K == K.BigInt ? SqlType.BigInt : SqlType.Int) : s0.K == K.Decimal ? new SqlType(K.Decimal, 0, 38, s0.S) : s0;
					return "sum(" + d + a[0] + ")";
				case "avg":
					Need(1, 1); var s1 = ta[0];
					t = s1 == null ? null : s1.IsInt ? (s1.K == K.BigInt ? SqlType.BigInt : SqlType.Int) : s1.K == K.Decimal ? new SqlType(K.Decimal, 0, 38, Math.Max((int)s1.S, 6)) : s1;
					return "avg(" + d + a[0] + ")";
				case "min": case "max": Need(1, 1); t = ta[0]; return n + "(" + d + a[0] + ")";
				case "isnull": Need(2, 2); t = ta[0] ?? ta[1]; return "ifnull(" + a[0] + ", " + ConvFor(a[1], ta[1], ta[0]?.IsNum == true || ta[0]?.IsDate == true ? ta[0] : null) + ")";
				case "coalesce": foreach (var x in ta) t = SqlType.Merge(t, x); return A.Count == 1 ? a[0] : Call("coalesce");
				case "nullif": Need(2, 2); t = ta[0]; return Call("nullif");
				case "iif": Need(3, 3); t = SqlType.Merge(ta[1], ta[2]); return "(CASE WHEN " + a[0] + " THEN " + a[1] + " ELSE " + a[2] + " END)";
				case "getdate": case "sysdatetime": case "current_timestamp": t = SqlType.DateTime; return "tnow()";
				case "getutcdate": case "sysutcdatetime": t = SqlType.DateTime; return "tnow(1)";
				case "year": case "month": case "day": Need(1, 1); t = SqlType.Int; return "tdatepart('" + n + "', " + a[0] + ")";
				case "datepart": t = SqlType.Int; return Call("tdatepart");
				case "dateadd": Need(3, 3); t = ta[2]?.IsDate == true ? ta[2] : SqlType.DateTime; return Call("tdateadd");
				case "datediff": case "datediff_big": Need(3, 3); t = n == "datediff" ? SqlType.Int : SqlType.BigInt; return Call("tdatediff");
				case "eomonth": t = new SqlType(K.Date); return Call("teomonth");
				case "len": Need(1, 1); t = SqlType.Int; return Call("tlen");
				case "datalength": t = SqlType.Int; return Call("tdatalength");
				case "left": case "right": Need(2, 2); t = Str(ta[0]); return Call("t" + n);
				case "substring": Need(3, 3); t = Str(ta[0]); return Call("tsubstring");
				case "upper": case "lower": case "ltrim": case "rtrim": case "trim": Need(1, 1); t = Str(ta[0]); return Call("t" + n);
				case "replace": Need(3, 3); t = Str(ta[0]); return Call("treplace");
				case "replicate": Need(2, 2); t = Str(ta[0]); return Call("treplicate");
				case "space": t = SqlType.VarChar; return Call("tspace");
				case "charindex": t = SqlType.Int; return Call("tcharindex");
				case "concat": t = SqlType.NVarChar; return Call("tconcat");
				case "str": t = new SqlType(K.VarChar, 10); return Call("tstrf");
				case "char": case "nchar": t = new SqlType(n == "char" ? K.Char : K.NChar, 1); return Call("char");
				case "ascii": case "unicode": t = SqlType.Int; return Call("unicode");
				case "abs": t = ta[0]; return Call("abs");
				case "round": t = ta[0]; return Call("tround");
				case "floor": case "ceiling": t = ta[0]; return Call("t" + n);
				case "sign": t = ta[0]; return "(CASE WHEN " + a[0] + " > 0 THEN 1 WHEN " + a[0] + " < 0 THEN -1 ELSE " + a[0] + " END)";
				case "power": t = ta[0]?.IsInt == true ? ta[0] : SqlType.Float; return Call("tpower");
				case "pi": t = SqlType.Float; return Math.PI.ToString("R", CultureInfo.InvariantCulture);
				case "isnumeric": t = SqlType.Int; return Call("tisnumeric");
				case "newid": t = SqlType.Guid; return "tnewid()";
				case "scope_identity": t = SqlType.Ident; return P(F.ScopeIdentity);
				case "ident_current": { t = SqlType.Ident; var ti = A.Count == 1 && A[0] is Lit l && l.V is string tn ? Table(tn.Split('.').Last().Trim('[', ']')) : null; return P(ti?.Cur is long cur ? (object)(decimal)cur : null); }
				case "object_id": t = SqlType.Int; return "tobjectid(" + a[0] + ")";
				// This gives only 1 or 0 here; SQL Server also returns -1 when the open
				// transaction has become uncommittable.
				case "xact_state": t = SqlType.Int; return P(F.S.Tran > 0 ? 1L : 0L);
				case "db_name": t = SqlType.NVarChar; return P(F.S.Db);
				case "suser_sname": case "suser_name": case "user_name": case "system_user": case "original_login": t = SqlType.NVarChar; return P(F.S.User);
				case "host_name": t = SqlType.NVarChar; return P(F.S.Host);
				case "app_name": t = SqlType.NVarChar; return P(F.S.App);
				case "error_message": t = SqlType.NVarChar; return P(F.Caught?.Message);
				case "error_number": t = SqlType.Int; return P(F.Caught == null ? null : (object)(long)F.Caught.Number);
				case "error_severity": t = SqlType.Int; return P(F.Caught == null ? null : (object)(long)F.Caught.Class);
				case "error_state": t = SqlType.Int; return P(F.Caught == null ? null : (object)(long)F.Caught.State);
				case "error_line": t = SqlType.Int; return P(F.Caught == null ? null : (object)(long)F.Caught.Line);
				case "error_procedure": t = SqlType.NVarChar; return P(F.Caught?.Proc);
				// Both functions ignore the passphrase and simply pass the second argument through
				// tbytes, so nothing is encrypted or decrypted, unlike SQL Server, which encrypts
				// and decrypts with the passphrase.
				case "decryptbypassphrase": Need(2, 3); t = SqlType.VarBinary; return "tbytes(" + a[1] + ")";
				case "encryptbypassphrase": Need(2, 3); t = SqlType.VarBinary; return "tbytes(" + a[1] + ")";
			}
			if (Engine.Procs.TryGetValue(n, out var pd) && pd.IsFunc)
			{
				t = pd.Returns; return "tudf(" + Lit(pd.Name) + (a.Length > 0 ? ", " + string.Join(", ", a) : "") + ")";
			}
			throw Abort(195, "'" + n + "' is not a recognized built-in function name.");
		}

		static SqlType Str(SqlType t) => t != null && t.IsStr ? t : SqlType.VarChar;

		// ---------------- DML ----------------
		public string Insert(InsertSt s, out TableInfo ti, out bool explicitIdent)
		{
			ti = NeedTable(ObjName(s.Table));
			// Inserting into any view is refused here, whereas SQL Server accepts inserts and
			// updates through updatable views.
			if (ti.IsView) throw Abort(4406, "Update or insert of view '" + ti.Name + "' is not supported by this stand-in.");
			var tab = ti;
			var cols = s.Cols != null ? s.Cols.Select(n => tab.Find(n) ?? throw Abort(207, "Invalid column name '" + n + "'.")).ToList() : ti.Cols.Where(c => !c.Identity).ToList();
			var ident = ti.Ident; explicitIdent = ident != null && cols.Contains(ident);
			bool addIdent = ident != null && !explicitIdent;
			string head = "INSERT INTO " + Q(ti.Name);
			string identSql = "tident(" + Lit(ti.Name) + ")";
			if (s.Rows != null)
			{
				if (s.Rows.Count == 0) return addIdent ? head + " (" + Q(ident.Name) + ") VALUES (" + identSql + ")" : head + " DEFAULT VALUES";
				if (s.Rows.Count == 1)
				{
					var r0 = s.Rows[0];
					if (r0.Count != cols.Count) throw Abort(r0.Count > cols.Count ? 110 : 109, "There are " + (r0.Count > cols.Count ? "fewer" : "more") + " columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
					for (int i = r0.Count - 1; i >= 0; i--) if (r0[i] is Lit dl && dl.Default) { r0 = r0.ToList(); r0.RemoveAt(i); cols = cols.ToList(); cols.RemoveAt(i); }
					s = new InsertSt { Table = s.Table, Rows = new List<List<Ex>> { r0 } };
					if (cols.Count == 0 && !addIdent) return head + " DEFAULT VALUES";
				}
				var sb = new StringBuilder(head + " (" + string.Join(", ", cols.Select(c => Q(c.Name)).Concat(addIdent ? new[] { Q(ident.Name) } : new string[0])) + ") VALUES ");
				for (int r = 0; r < s.Rows.Count; r++)
				{
					var row = s.Rows[r];
					if (row.Count != cols.Count) throw Abort(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause.");
					if (r > 0) sb.Append(", ");
					sb.Append('(').Append(string.Join(", ", row.Select((v, i) => { string x = X(v, out var tv); return ConvFor(x, tv, cols[i].T); })));
					if (addIdent) sb.Append(", ").Append(identSql);
					sb.Append(')');
				}
				return sb.ToString();
			}
			string inner = Sel(s.Q, out var rcs, true);
			if (rcs.Count != cols.Count) throw Abort(120, "The select list for the INSERT statement contains " + (rcs.Count < cols.Count ? "fewer" : "more") + " items than the insert list. The number of SELECT values must match the number of INSERT columns.");
			return head + " (" + string.Join(", ", cols.Select(c => Q(c.Name)).Concat(addIdent ? new[] { Q(ident.Name) } : new string[0])) + ") SELECT "
				+ string.Join(", ", rcs.Select((r, i) => ConvFor("[c" + i + "]", r.T, cols[i].T)).Concat(addIdent ? new[] { identSql } : new string[0])) + " FROM (" + inner + ")";
		}

		void Flatten(Src s, List<Src> list, List<Ex> conds)
		{
			if (s is JoinSrc j)
			{
				// Only inner and cross joins can be flattened into the UPDATE or DELETE ... FROM
				// form; SQL Server also accepts outer joins there.
				if (j.Kind != "INNER JOIN" && j.Kind != "CROSS JOIN") throw Abort(50000, "Outer joins in UPDATE ... FROM are not supported by this stand-in.");
				Flatten(j.L, list, conds); Flatten(j.R, list, conds); if (j.On != null) conds.Add(j.On);
			}
			else list.Add(s);
		}

		// target of UPDATE/DELETE ... FROM: finds the table the first name refers to
		(TableInfo ti, string alias, string others, List<Ex> conds) Target(string[] name, List<Src> from, List<Source> scope)
		{
			string n = Parser.Last(name);
			if (from == null) { var t0 = NeedTable(n); scope.Add(new Source { Alias = t0.Name, Table = t0.Name, Cols = t0.Cols.Select(c => new RC { Name = c.Name, T = c.T }).ToList() }); return (t0, null, null, new List<Ex>()); }
			var list = new List<Src>(); var conds = new List<Ex>();
			foreach (var s in from) Flatten(s, list, conds);
			var tgt = list.OfType<TblSrc>().FirstOrDefault(x => Eq(x.Alias, n)) ?? list.OfType<TblSrc>().FirstOrDefault(x => Eq(Parser.Last(x.Name), n));
			TableInfo ti; string alias = null;
			if (tgt != null) { list.Remove(tgt); ti = NeedTable(ObjName(tgt.Name)); alias = tgt.Alias; }
			else ti = NeedTable(n);
			scope.Add(new Source { Alias = alias ?? ti.Name, Table = ti.Name, Cols = ti.Cols.Select(c => new RC { Name = c.Name, T = c.T }).ToList() });
			string others = list.Count > 0 ? string.Join(", ", list.Select(x => SrcSql(x, scope))) : null;
			return (ti, alias, others, conds);
		}

		string Where(List<Ex> conds, Ex where)
		{
			var all = conds.ToList(); if (where != null) all.Add(where);
			return all.Count == 0 ? "" : " WHERE " + string.Join(" AND ", all.Select(c => X(c, out _)));
		}

		public string Update(UpdateSt s, out TableInfo ti)
		{
			var scope = new List<Source>(); scopes.Add(scope);
			var (t, alias, others, conds) = Target(s.Table, s.From, scope); ti = t;
			// Any view is refused as an UPDATE target here, unlike SQL Server, which updates
			// through updatable views.
			if (ti.IsView) throw Abort(4406, "Update or insert of view '" + ti.Name + "' is not supported by this stand-in.");
			var sets = s.Sets.Select(x =>
			{
				var c = t.Find(x.Col) ?? throw Abort(207, "Invalid column name '" + x.Col + "'.");
				if (c.Identity) throw Abort(8102, "Cannot update identity column '" + c.Name + "'.");
				return Q(c.Name) + " = " + ConvFor(X(x.E, out var te), te, c.T);
			}).ToList();
			string where = Where(conds, s.Where);
			string sql = "UPDATE " + Q(ti.Name) + (alias != null ? " AS " + Q(alias) : "") + " SET " + string.Join(", ", sets) + (others != null ? " FROM " + others : "");
			if (s.Top != null) sql += " WHERE rowid IN (SELECT " + Q(alias ?? ti.Name) + ".rowid FROM " + Q(ti.Name) + (alias != null ? " AS " + Q(alias) : "") + (others != null ? ", " + others : "") + where + " LIMIT " + X(s.Top, out _) + ")";
			else sql += where;
			scopes.RemoveAt(scopes.Count - 1);
			return sql;
		}

		public string Delete(DeleteSt s, out TableInfo ti)
		{
			var scope = new List<Source>(); scopes.Add(scope);
			var (t, alias, others, conds) = Target(s.Table, s.From, scope); ti = t;
			string where = Where(conds, s.Where), sql;
			if (others == null && alias == null && s.Top == null) sql = "DELETE FROM " + Q(ti.Name) + where;
			else sql = "DELETE FROM " + Q(ti.Name) + " WHERE rowid IN (SELECT " + Q(alias ?? ti.Name) + ".rowid FROM " + Q(ti.Name) + (alias != null ? " AS " + Q(alias) : "") + (others != null ? ", " + others : "") + where + (s.Top != null ? " LIMIT " + X(s.Top, out _) : "") + ")";
			scopes.RemoveAt(scopes.Count - 1);
			return sql;
		}
	}
}
