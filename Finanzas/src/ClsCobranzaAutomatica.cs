using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// Automatic collection rule: header in cobCobranzaAutomatica, schedule in cobCobranzaAutomaticaDias
    /// (one row per weekday or day of month, or one row with the date for a single-day rule).
    /// </summary>
    public class ClsCobranzaAutomatica
    {
        private readonly BD _bd = new BD(MdlVariables.StrCon);

        public int Id { get; set; }
        public int Tipo { get; set; }
        public int Regla { get; set; }
        public int Estado { get; set; }
        public int Habilitada { get; set; }
        public DateTime Fecha { get; set; } = DateTime.Today;
        public int[] Dias { get; set; } = new int[0];
        public bool Nuevo { get; set; }

        private SqlParameter P(string nombre, object valor)
        {
            return new SqlParameter(nombre, valor ?? DBNull.Value);
        }

        public int ObtenerCorrelativo()
        {
            return Conversions.ToInteger(_bd.obtenerEscalar("SELECT ISNULL(MAX(id),0) + 1 FROM cobCobranzaAutomatica"));
        }

        public bool Leer()
        {
            bool existe = false;
            SqlDataReader dr = _bd.obtenerDatos("SELECT tipo, regla, estado, habilitada FROM cobCobranzaAutomatica WHERE id = @id", P("@id", Id));
            if (dr == null) return false;
            if (dr.Read())
            {
                existe = true;
                Tipo = Conversions.ToInteger(dr["tipo"]);
                Regla = Conversions.ToInteger(dr["regla"]);
                Estado = Conversions.ToInteger(dr["estado"]);
                Habilitada = Conversions.ToInteger(dr["habilitada"]);
            }
            dr.Close();
            _bd.CerrarBD();
            if (!existe) return false;

            var dias = new List<int>();
            dr = _bd.obtenerDatos("SELECT dia, fecha FROM cobCobranzaAutomaticaDias WHERE id = @id ORDER BY dia", P("@id", Id));
            if (dr == null) return false;
            while (dr.Read())
            {
                if (!(dr["fecha"] is DBNull)) Fecha = Conversions.ToDate(dr["fecha"]);
                if (!(dr["dia"] is DBNull)) dias.Add(Conversions.ToInteger(dr["dia"]));
            }
            dr.Close();
            _bd.CerrarBD();
            Dias = dias.ToArray();
            return true;
        }

        public bool GrabarEnc()
        {
            string sql = Nuevo
                ? "INSERT INTO cobCobranzaAutomatica (id, tipo, regla, estado, habilitada, loging, fecing) VALUES (@id, @tipo, @regla, @estado, @habilitada, @login, @fecha)"
                : "UPDATE cobCobranzaAutomatica SET tipo = @tipo, regla = @regla, estado = @estado, habilitada = @habilitada, logmod = @login, fecmod = @fecha WHERE id = @id";
            return _bd.EjecutarSQL(sql, P("@id", Id), P("@tipo", Tipo), P("@regla", Regla), P("@estado", Estado), P("@habilitada", Habilitada),
                P("@login", Conversions.ToString(MdlVariables.login_id)), P("@fecha", DateTime.Now));
        }

        /// <summary>Replaces the schedule rows: the date for type 1, otherwise one row per entry in Dias.</summary>
        public bool GrabarDias()
        {
            if (!_bd.EjecutarSQL("DELETE FROM cobCobranzaAutomaticaDias WHERE id = @id", P("@id", Id))) return false;
            if (Tipo == 1)
                return _bd.EjecutarSQL("INSERT INTO cobCobranzaAutomaticaDias (id, dia, fecha) VALUES (@id, NULL, @fecha)", P("@id", Id), P("@fecha", Fecha));
            foreach (int dia in Dias ?? new int[0])
                if (!_bd.EjecutarSQL("INSERT INTO cobCobranzaAutomaticaDias (id, dia, fecha) VALUES (@id, @dia, NULL)", P("@id", Id), P("@dia", dia)))
                    return false;
            return true;
        }

        public bool Eliminar()
        {
            SqlDataReader dr = _bd.obtenerDatos("SELECT id FROM cobCobranzaAutomatica WHERE id = @id", P("@id", Id));
            if (dr == null) return false;
            bool existe = dr.Read();
            dr.Close();
            _bd.CerrarBD();
            if (!existe) return false;
            return _bd.EjecutarSQL("DELETE FROM cobCobranzaAutomaticaDias WHERE id = @id", P("@id", Id))
                && _bd.EjecutarSQL("DELETE FROM cobCobranzaAutomatica WHERE id = @id", P("@id", Id));
        }
    }
}
