/*
 * Holds the deposit data for one document or advance payment and moves it to and from SQL Server
 * through a BD object built from the connection string. Callers set properties first, because
 * every query reads the private fields at call time. Lookups use the folio, updates use the id
 * plus the deposit fields, and the document count uses the number, bank and date. Read methods
 * copy non-null columns into fields and keep the previous value when a column is DBNull. Update
 * methods build one UPDATE and then close the connection. Texto and Numero prepare the values that
 * are spliced into the SQL text.
 */
using System;
using System.Data.SqlClient;

namespace Finanzas
{
    public class ClsDepositos
    {
        /// <summary>
        /// Plain backing fields. Every query below reads them directly, so whatever was last set
        /// through a property is what the next call sends.
        /// </summary>
        private string _serie;
        private string _banco;
        private string _fecha;
        private int _cuenta;
        private double _valor;
        private string _rut;
        private string _digve;
        private string _glosa;
        private string _id;
        private string _foliodep;
        /// <summary>
        /// _foliodep is kept as text so it can be appended to SQL unchanged. The foliodep property
        /// converts it, and Convert.ToInt32 turns a null string into 0.
        /// </summary>
        private string _numerodep;
        private string _bancodep;
        private string _fechadep;
        private int _detallebanco;
        private int _detallecodbanco;
        private int _origen;
        private string _nomban;
        private int _conceptoDeposito;
        private int _flujo;
        /// <summary>
        /// Database helper shared by all methods. Several of them close it with CerrarBD once their
        /// statement has run.
        /// </summary>
        BD _bd;

        public ClsDepositos(string strCon)
        {
            _bd = new BD(strCon);
        }

        public string glosa { get => _glosa; set => _glosa = value; }
        public string ID { get => _id; set => _id = value; }
        public string digve { get => _digve; set => _digve = value; }
        public string rut { get => _rut; set => _rut = value; }
        public double valor { get => _valor; set => _valor = value; }
        public int cuenta { get => _cuenta; set => _cuenta = value; }
        /// <summary>
        /// The getter parses the stored text with Convert.ToInt32. The setter stores 15 as "15",
        /// which is the form the queries and UltimoFolio use.
        /// </summary>
        public int foliodep { get { return Convert.ToInt32(_foliodep); } set { _foliodep = Convert.ToString(value); } }
        public string numerodep { get => _numerodep; set => _numerodep = value; }
        public string bancodep { get => _bancodep; set => _bancodep = value; }
        public string fechadep { get => _fechadep; set => _fechadep = value; }
        public string serie { get => _serie; set => _serie = value; }
        public string banco { get => _banco; set => _banco = value; }
        public string nomban { get => _nomban; set => _nomban = value; }
        public string fecha { get => _fecha; set => _fecha = value; }
        public int detallebanco { get => _detallebanco; set => _detallebanco = value; }
        public int detallecodbanco { get => _detallecodbanco; set => _detallecodbanco = value; }
        public int origen { get => _origen; set => _origen = value; }
        public int conceptoDeposito { get => _conceptoDeposito; set => _conceptoDeposito = value; }
        public int FLUJO { get => _flujo; set => _flujo = value; }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so d'Or
        /// becomes d''Or. Null stays null, and null then concatenates as empty text.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Null, empty, or any text that long.TryParse accepts is returned unchanged. Anything else
        /// throws FormatException before the SQL string is finished, so no statement is sent.
        /// </summary>
        private static string Numero(string valor)
        {
            long n;
            if (!string.IsNullOrEmpty(valor) && !long.TryParse(valor, out n))
                throw new FormatException();
            return valor;
        }

        public bool BuscaDeposito()
        {
            try
            {
                // The folio text is appended as the stored procedure's argument. Only numerodep,
                // bancodep and fechadep are read, from the first row returned.
                string strSQL = " sp_cobBuscaDeposito ";
                strSQL += _foliodep;
                SqlDataReader drd = _bd.obtenerDatos(strSQL);
                // Fields are overwritten only for non-null columns, so values set before the call
                // survive a null column.
                if (drd.Read())
                {
                    _numerodep = drd["numerodep"] == DBNull.Value ? _numerodep : Convert.ToString(drd["numerodep"]);
                    _bancodep = drd["bancodep"] == DBNull.Value ? _bancodep : Convert.ToString(drd["bancodep"]);
                    _fechadep = drd["fechadep"] == DBNull.Value ? _fechadep : Convert.ToString(drd["fechadep"]);
                    drd.Close();
                    return true;
                }
                else
                {
                    drd.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a column that is not in the result, is reported as false
                // rather than thrown.
                return false;
            }
        }

        public bool Leer()
        {
            try
            {
                string strSQL = "  SELECT  foliodep, numerodep, fechadep, bancodep, conceptoDeposito";
                strSQL += " FROM         cobPagoDocumentos";
                // The literal 0 is prefixed to the folio text. Folio "12" gives foliodep = 012,
                // which SQL reads as 12, and a null folio gives foliodep = 0.
                strSQL += " WHERE     (depositado = 's') AND foliodep = 0" + _foliodep;

                SqlDataReader drd = _bd.obtenerDatos(strSQL);
                if (drd.Read())
                {
                    _numerodep = drd["numerodep"] == DBNull.Value ? _numerodep : Convert.ToString(drd["numerodep"]);
                    _bancodep = drd["bancodep"] == DBNull.Value ? _bancodep : Convert.ToString(drd["bancodep"]);
                    _fechadep = drd["fechadep"] == DBNull.Value ? _fechadep : Convert.ToString(drd["fechadep"]);
                    // Unlike BuscaDeposito, this query also fills conceptoDeposito.
                    _conceptoDeposito = drd["conceptoDeposito"] == DBNull.Value ? _conceptoDeposito : Convert.ToInt32(drd["conceptoDeposito"]);
                    drd.Close();
                    return true;
                }
                else
                {
                    drd.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// tipo 1 updates the cobPagoDocumentos row matched on id. Any other value updates the
        /// cobAnticipos row matched on id_anticipo. Both branches set the same deposit columns from
        /// the current fields.
        /// </summary>
        public bool actualizar(int tipo, string depositado)
        {
            string strSQL;
            if (tipo == 1)
            {
                strSQL = "    UPDATE cobPagoDocumentos ";
                strSQL += "   SET foliodep = '" + _foliodep + "'";
                // Same 0 prefix as in Leer: bank "3" becomes 03, and a null or empty bank becomes
                // 0 after Numero lets it through.
                strSQL += " , bancodep = 0" + Numero(_bancodep);
                strSQL += " , numerodep = '" + Texto(_numerodep) + "'";
                strSQL += " , fechadep = '" + Texto(fechadep) + "'";
                strSQL += " , depositado = '" + Texto(depositado) + "'";
                strSQL += " , conceptoDeposito = " + Convert.ToString(_conceptoDeposito);
                strSQL += " , flujo = " + Convert.ToString(_flujo);
                strSQL += "   WHERE id = " + Numero(_id);
            }
            else
            {
                strSQL = "    UPDATE cobAnticipos ";
                strSQL += "   SET foliodep = '" + _foliodep + "'";
                strSQL += " , bancodep = 0" + Numero(_bancodep);
                strSQL += " , numerodep = '" + Texto(_numerodep) + "'";
                strSQL += " , fechadep = '" + Texto(fechadep) + "'";
                strSQL += " , depositado = '" + Texto(depositado) + "'";
                strSQL += " , conceptoDeposito = " + Convert.ToString(_conceptoDeposito);
                strSQL += " , flujo = " + Convert.ToString(_flujo);
                strSQL += "   WHERE id_anticipo = " + Numero(_id);
            }
            _bd.EjecutarSQL(strSQL);
            _bd.CerrarBD();
            // Returns true whenever EjecutarSQL and CerrarBD return without throwing.
            // FormatException from Numero and database errors reach the caller.
            return true;
        }

        /// <summary>
        /// Stores the cartola id on the row for the current id. tipo chooses the table and key
        /// column the same way as in actualizar.
        /// </summary>
        public bool actualizaCartola(int tipo, long idcartola)
        {
            string strSQL;
            if (tipo == 1)
            {
                strSQL = "    UPDATE cobPagoDocumentos ";
                strSQL += "   SET idcartola = '" + Convert.ToString(idcartola) + "'";
                strSQL += "   WHERE id = " + Numero(_id);
            }
            else
            {
                strSQL = "    UPDATE cobAnticipos ";
                strSQL += "   SET idcartola = '" + Convert.ToString(idcartola) + "'";
                strSQL += "   WHERE id_anticipo = " + Numero(_id);
            }
            _bd.EjecutarSQL(strSQL);
            _bd.CerrarBD();
            return true;
        }

        /// <summary>
        /// Asks the stored procedure for the number of documents sharing this deposit number, bank
        /// and date. Returns 0 when no row or a null cantidad comes back. There is no try block
        /// here, so reader errors reach the caller.
        /// </summary>
        public int Doctos_Deposito()
        {
            int cantidad = 0;
            string strSQL = " sp_cobDoctosDeposito ";
            strSQL += Numero(_numerodep);
            strSQL += " , " + Numero(_bancodep);
            strSQL += " , '" + Texto(_fechadep) + "'";
            SqlDataReader drd = _bd.obtenerDatos(strSQL);
            if (drd.Read()) if (drd["cantidad"] != DBNull.Value) cantidad = Convert.ToInt32(drd["cantidad"]);
            drd.Close();

            return cantidad;
        }

        public bool leedetallebanco()
        {
            try
            {
                // _detallecodbanco is the key, and the ndepositos value found is stored into
                // _detallebanco.
                string strSQL = " SELECT ndepositos FROM cobMisBancos WHERE id_misbancos = " + Convert.ToString(_detallecodbanco);
                SqlDataReader drd = _bd.obtenerDatos(strSQL);
                if (drd.Read())
                {
                    _detallebanco = drd["ndepositos"] == DBNull.Value ? _detallebanco : Convert.ToInt32(drd["ndepositos"]);
                    drd.Close();
                    return true;
                }
                else
                {
                    drd.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// periodo and mes are overwritten only when a row exists and that column is non-null, so
        /// callers should preset them. The connection is closed after both the found and not-found
        /// paths.
        /// </summary>
        public bool ExisteCartola(long idcartola, ref int periodo, ref int mes)
        {
            bool resultado;
            try
            {
                string strSQL = " SELECT id, agno, mes FROM fincartola WHERE id=" + Convert.ToString(idcartola);
                SqlDataReader drd = _bd.obtenerDatos(strSQL);
                if (drd.Read())
                {
                    periodo = drd["agno"] == DBNull.Value ? periodo : Convert.ToInt32(drd["agno"]);
                    mes = drd["mes"] == DBNull.Value ? mes : Convert.ToInt32(drd["mes"]);
                    resultado = true;
                }
                else
                {
                    resultado = false;
                }
                drd.Close();
            }
            catch (Exception ex)
            {
                resultado = false;
            }
            _bd.CerrarBD();
            return resultado;
        }

        /// <summary>
        /// Finds the highest deposit folio across both tables and stores it in _foliodep without
        /// adding one. For example, 7 in cobPagoDocumentos and 9 in cobAnticipos give "9". There is
        /// no try block, so a reader failure propagates.
        /// </summary>
        public bool UltimoFolio()
        {
            bool resultado;
            string strsql;
            SqlDataReader rs;
            int folio1 = 0;
            int folio2 = 0;

            // COALESCE turns an empty table's NULL maximum into 0, so the DBNull fallback only
            // ever keeps folio1 at 0.
            strsql = "   SELECT COALESCE(max(foliodep),0) AS foliodep FROM cobPagoDocumentos";
            rs = _bd.obtenerDatos(strsql);
            if (rs.Read())
            {
                folio1 = rs["foliodep"] == DBNull.Value ? folio1 : Convert.ToInt32(rs["foliodep"]);
                resultado = true;
            }
            else
            {
                resultado = false;
            }
            rs.Close();

            // The second query reuses rs and strsql, so the first reader must be closed before
            // this call.
            strsql = "   SELECT COALESCE(max(foliodep),0) AS foliodep FROM cobAnticipos";
            rs = _bd.obtenerDatos(strsql);
            if (rs.Read())
            {
                folio2 = rs["foliodep"] == DBNull.Value ? folio2 : Convert.ToInt32(rs["foliodep"]);
                resultado = true;
            }
            else
            {
                resultado = false;
            }
            rs.Close();


            // The nested comparisons cover zero, greater, smaller and equal, so every path sets
            // resultado to true, even if a read found no row. When both maxima are 0 the folio
            // becomes "0".
            if ((folio1 + folio2) == 0)
            {
                _foliodep = Convert.ToString(0);
                resultado = true;
            }
            else
            {
                if (folio2 > folio1)
                {
                    _foliodep = Convert.ToString(folio2);
                    resultado = true;
                }
                else
                {
                    if (folio1 > folio2)
                    {
                        _foliodep = Convert.ToString(folio1);
                        resultado = true;
                    }
                    else
                    {
                        // Equal maxima, such as 5 and 5, pick folio2, which has the same value as
                        // folio1.
                        if (folio2 == folio1)
                        {
                            _foliodep = Convert.ToString(folio2);
                            resultado = true;
                        }
                    }
                }
            }
            return resultado;
        }
    }
}
