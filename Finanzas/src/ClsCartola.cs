/*
 * Maps one movement row of the finCartola table onto a mutable object and runs the SQL that reads,
 * writes and deletes it, together with the rendición rows linked to it by id_rendicion. Callers
 * first set the key fields through the properties, such as id, id_rendicion, transactionReference
 * or the bank, month, year and concept. They then call a read or search method, which copies the
 * first matching row into the private fields, and take the results back from the same properties.
 * Writes and deletes build SQL text from the current field values, doubling single quotes in text
 * with EscaparTexto, and hand it to the shared _bd instance. Each database method wraps its work
 * in a try/catch that records and clears the exception and reports false, or for DatosRendicion
 * shows an alert and returns null. Reads overwrite only the columns they select and skip NULLs, so
 * values from an earlier call stay in the object unless the fields are reset.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// The fields serve as both query inputs and outputs, so each method notes which fields it
    /// reads before running and which it fills afterwards.
    /// </summary>
    public class ClsCartola
    {
        /// <summary>
        /// Row key used as input by LeerCartola, Borrar, Centralizado, BuscaCheque with omitirid,
        /// BorrarRendicionCartola, ActualizaCartolaKhipu and Leer_rut_numDoc_Cartola. It is
        /// overwritten by Leer, LeerCartola, LeerIdRendicion, BuscaCheque, BuscafinCheque and
        /// LeerTransactionReference.
        /// </summary>
        private int _id;
        private int _id_MisBancos;
        private int _mes;
        private int _agno;
        private DateTime _fecha;
        private int _tipoConcepto;
        private int _concepto;
        private string _descripcion;
        private int _numDocumento;
        private decimal _monto;
        private int _rut;
        /// <summary>
        /// Filled only by LeerCartola, from conCtacte.nomcte, and never written back by any method
        /// here.
        /// </summary>
        private string _nombre;
        /// <summary>
        /// Text key that links a cartola row to finEncRendiciones and finDetRendiciones; it is the
        /// input for Leer, BorrarRendicion, BorrarRendicionCartola, ActualizaCuentaRendicion and
        /// DatosRendicion.
        /// </summary>
        private string _id_rendicion;
        private string _tipoCompro;
        private string _numCompro;
        /// <summary>
        /// Held as text, unlike _fecha, so Grabar sends it as a quoted literal as it stands;
        /// MarcaCentralizado instead writes fecCompro from a DateTime argument.
        /// </summary>
        private string _fecCompro;
        private string _contabilizado;
        /// <summary>
        /// Loaded by Leer and LeerCartola but sent by neither Grabar nor any update in this class.
        /// </summary>
        private int _flujo;
        private BD _bd;
        /// <summary>
        /// Used only as the value that ActualizaCuentaRendicion writes; no read method fills it.
        /// </summary>
        private string _cuenta;
        /// <summary>
        /// Search key for LeerTransactionReference and value stored by ActualizaCartolaKhipu;
        /// Grabar does not send it.
        /// </summary>
        private string _transactionReference;
        /// <summary>
        /// The connection string is passed on unchanged to the _bd instance that every database
        /// method in this class shares.
        /// </summary>
        public ClsCartola(string strCon)
        {
            _bd = new BD(strCon);
        }

        public int id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public int id_MisBancos
        {
            get
            {
                return _id_MisBancos;
            }

            set
            {
                _id_MisBancos = value;
            }
        }

        public int agno
        {
            get
            {
                return _agno;
            }

            set
            {
                _agno = value;
            }
        }

        public int mes
        {
            get
            {
                return _mes;
            }

            set
            {
                _mes = value;
            }
        }

        public DateTime fecha
        {
            get
            {
                return _fecha;
            }

            set
            {
                _fecha = value;
            }
        }

        public int tipoConcepto
        {
            get
            {
                return _tipoConcepto;
            }

            set
            {
                _tipoConcepto = value;
            }
        }

        public int concepto
        {
            get
            {
                return _concepto;
            }

            set
            {
                _concepto = value;
            }
        }

        public string descripcion
        {
            get
            {
                return _descripcion;
            }

            set
            {
                _descripcion = value;
            }
        }

        public int numDocumento
        {
            get
            {
                return _numDocumento;
            }

            set
            {
                _numDocumento = value;
            }
        }

        public decimal monto
        {
            get
            {
                return _monto;
            }

            set
            {
                _monto = value;
            }
        }

        public int rut
        {
            get
            {
                return _rut;
            }

            set
            {
                _rut = value;
            }
        }

        public string nombre
        {
            get
            {
                return _nombre;
            }

            set
            {
                _nombre = value;
            }
        }

        public int flujo
        {
            get
            {
                return _flujo;
            }

            set
            {
                _flujo = value;
            }
        }

        public string id_rendicion
        {
            get
            {
                return _id_rendicion;
            }

            set
            {
                _id_rendicion = value;
            }
        }

        public string tipoCompro
        {
            get
            {
                return _tipoCompro;
            }

            set
            {
                _tipoCompro = value;
            }
        }

        public string numCompro
        {
            get
            {
                return _numCompro;
            }

            set
            {
                _numCompro = value;
            }
        }

        public string fecCompro
        {
            get
            {
                return _fecCompro;
            }

            set
            {
                _fecCompro = value;
            }
        }

        public string contabilizado
        {
            get
            {
                return _contabilizado;
            }

            set
            {
                _contabilizado = value;
            }
        }

        public string cuenta
        {
            get
            {
                return _cuenta;
            }

            set
            {
                _cuenta = value;
            }
        }
        public string transactionReference
        {
            get
            {
                return _transactionReference;
            }

            set
            {
                _transactionReference = value;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. A null comes back as null, and string concatenation turns it into
        /// nothing, so the SQL gets '' rather than NULL.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Reads by _id_rendicion and fills every stored column except the name, account and
        /// transaction reference. It returns true only when a row was found and copied.
        /// </summary>
        public bool Leer()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " SELECT * FROM finCartola ";
                sql = sql + " WHERE id_rendicion = '" + EscaparTexto(_id_rendicion) + "'";
                var data = _bd.obtenerDatos(sql);
                // Only the first row is used; with no ORDER BY, which row comes first when several
                // share the id_rendicion is up to the server.
                if (data.Read())
                {
                    // A NULL column leaves the field as it was. If an earlier read set _rut to 500
                    // and this row has NULL rut, _rut stays 500.
                    if (!Information.IsDBNull(data["id"]))
                        _id = Conversions.ToInteger(data["id"]);
                    if (!Information.IsDBNull(data["id_MisBancos"]))
                        _id_MisBancos = Conversions.ToInteger(data["id_MisBancos"]);
                    if (!Information.IsDBNull(data["mes"]))
                        _mes = Conversions.ToInteger(data["mes"]);
                    if (!Information.IsDBNull(data["agno"]))
                        _agno = Conversions.ToInteger(data["agno"]);
                    if (!Information.IsDBNull(data["fecha"]))
                        _fecha = Conversions.ToDate(data["fecha"]);
                    if (!Information.IsDBNull(data["tipoConcepto"]))
                        _tipoConcepto = Conversions.ToInteger(data["tipoConcepto"]);
                    if (!Information.IsDBNull(data["concepto"]))
                        _concepto = Conversions.ToInteger(data["concepto"]);
                    if (!Information.IsDBNull(data["descripcion"]))
                        _descripcion = Conversions.ToString(data["descripcion"]);
                    if (!Information.IsDBNull(data["numDocumento"]))
                        _numDocumento = Conversions.ToInteger(data["numDocumento"]);
                    if (!Information.IsDBNull(data["rut"]))
                        _rut = Conversions.ToInteger(data["rut"]);
                    if (!Information.IsDBNull(data["monto"]))
                        _monto = Conversions.ToDecimal(data["monto"]);
                    if (!Information.IsDBNull(data["tipoCompro"]))
                        _tipoCompro = Conversions.ToString(data["tipoCompro"]);
                    if (!Information.IsDBNull(data["numCompro"]))
                        _numCompro = Conversions.ToString(data["numCompro"]);
                    if (!Information.IsDBNull(data["fecCompro"]))
                        _fecCompro = Conversions.ToString(data["fecCompro"]);
                    if (!Information.IsDBNull(data["contabilizado"]))
                        _contabilizado = Conversions.ToString(data["contabilizado"]);
                    if (!Information.IsDBNull(data["id_rendicion"]))
                        _id_rendicion = Conversions.ToString(data["id_rendicion"]);
                    if (!Information.IsDBNull(data["flujo"]))
                        _flujo = Conversions.ToInteger(data["flujo"]);
                    data.Close();
                    functionReturnValue = true;
                }

                else
                {
                    data.Close();
                    functionReturnValue = false;
                }
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                // The exception is recorded in the VB Err object and cleared at once, so the
                // caller gets false and cannot tell a failure from a missing row.
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Reads by _id, fills the same fields as Leer and adds _nombre from the matching conCtacte
        /// entry found through the rut.
        /// </summary>
        public bool LeerCartola()
        {
            bool functionReturnValue = false;
            try
            {
                // The LEFT JOIN keeps the cartola row even when no conCtacte row has that rut, and
                // ISNULL then turns the name into an empty string. So _nombre is set to "" in that
                // case rather than keeping an older value.
                string sql = " SELECT finCartola.*, ISNULL(conCtacte.nomcte, '') AS nomcte FROM finCartola LEFT JOIN conCtacte ON conCtacte.rutcte = finCartola.rut ";
                sql = sql + " WHERE id = " + Conversions.ToString(_id);
                var data = _bd.obtenerDatos(sql);
                if (data.Read())
                {
                    if (!Information.IsDBNull(data["id"]))
                        _id = Conversions.ToInteger(data["id"]);
                    if (!Information.IsDBNull(data["id_MisBancos"]))
                        _id_MisBancos = Conversions.ToInteger(data["id_MisBancos"]);
                    if (!Information.IsDBNull(data["mes"]))
                        _mes = Conversions.ToInteger(data["mes"]);
                    if (!Information.IsDBNull(data["agno"]))
                        _agno = Conversions.ToInteger(data["agno"]);
                    if (!Information.IsDBNull(data["fecha"]))
                        _fecha = Conversions.ToDate(data["fecha"]);
                    if (!Information.IsDBNull(data["tipoConcepto"]))
                        _tipoConcepto = Conversions.ToInteger(data["tipoConcepto"]);
                    if (!Information.IsDBNull(data["concepto"]))
                        _concepto = Conversions.ToInteger(data["concepto"]);
                    if (!Information.IsDBNull(data["descripcion"]))
                        _descripcion = Conversions.ToString(data["descripcion"]);
                    if (!Information.IsDBNull(data["numDocumento"]))
                        _numDocumento = Conversions.ToInteger(data["numDocumento"]);
                    if (!Information.IsDBNull(data["rut"]))
                        _rut = Conversions.ToInteger(data["rut"]);
                    if (!Information.IsDBNull(data["monto"]))
                        _monto = Conversions.ToDecimal(data["monto"]);
                    if (!Information.IsDBNull(data["tipoCompro"]))
                        _tipoCompro = Conversions.ToString(data["tipoCompro"]);
                    if (!Information.IsDBNull(data["numCompro"]))
                        _numCompro = Conversions.ToString(data["numCompro"]);
                    if (!Information.IsDBNull(data["fecCompro"]))
                        _fecCompro = Conversions.ToString(data["fecCompro"]);
                    if (!Information.IsDBNull(data["contabilizado"]))
                        _contabilizado = Conversions.ToString(data["contabilizado"]);
                    if (!Information.IsDBNull(data["id_rendicion"]))
                        _id_rendicion = Conversions.ToString(data["id_rendicion"]);
                    if (!Information.IsDBNull(data["flujo"]))
                        _flujo = Conversions.ToInteger(data["flujo"]);
                    if (!Information.IsDBNull(data["nomcte"]))
                        _nombre = Conversions.ToString(data["nomcte"]);
                    functionReturnValue = true;
                    data.Close();
                }

                else
                {
                    functionReturnValue = false;
                    data.Close();
                }
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Inserts the current field values through a stored procedure and returns whatever
        /// EjecutarSQL reports.
        /// </summary>
        public bool Grabar()
        {
            bool functionReturnValue = false;
            try
            {
                // Arguments are positional, so their order here must match the parameter list of
                // sp_finCartolasIns; _id, _flujo, _nombre, _cuenta and _transactionReference are
                // not sent.
                string sql = "sp_finCartolasIns " + Conversions.ToString(_id_MisBancos);
                sql = sql + " , " + Conversions.ToString(_mes);
                sql = sql + " , " + Conversions.ToString(_agno);
                // The date is written as yyyyMMdd HH:mm:ss, which the server reads the same under
                // any language.
                sql = sql + " , '" + MdlVariables.FechaSql(_fecha) + "'";
                sql = sql + " , " + Conversions.ToString(_tipoConcepto);
                sql = sql + " , " + Conversions.ToString(_concepto);
                // Text fields go through EscaparTexto inside quotes, so a null descripcion is
                // stored as an empty string, not NULL.
                sql = sql + " , '" + EscaparTexto(_descripcion) + "'";
                sql = sql + " , " + Conversions.ToString(_numDocumento);
                sql = sql + " , " + Conversions.ToString(_rut);
                // Invariant culture always writes a dot as the decimal separator. For example,
                // 1234.5 becomes 1234.5, whereas a comma culture would give 1234,5, which the
                // server would read as two arguments.
                sql = sql + " , " + _monto.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sql = sql + " , '" + EscaparTexto(_id_rendicion) + "'";
                sql = sql + " , '" + EscaparTexto(_tipoCompro) + "'";
                sql = sql + " , '" + EscaparTexto(_numCompro) + "'";
                sql = sql + " , '" + EscaparTexto(_fecCompro) + "'";
                sql = sql + " , '" + EscaparTexto(_contabilizado) + "'";
                functionReturnValue = _bd.EjecutarSQL(sql);
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Deletes the finCartola row whose id equals _id.
        /// </summary>
        public bool Borrar()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = "DELETE FROM finCartola ";
                sql = sql + " WHERE id = " + Conversions.ToString(_id);
                // The result of EjecutarSQL is not checked, so true means only that no exception
                // reached this method, even if no row matched.
                _bd.EjecutarSQL(sql);
                functionReturnValue = true;
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Removes the rendición identified by _id_rendicion from both of its tables but leaves the
        /// finCartola row untouched.
        /// </summary>
        public bool BorrarRendicion()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " DELETE FROM finDetRendiciones ";
                sql = sql + " WHERE id_rendicion = '" + EscaparTexto(_id_rendicion) + "'";
                // The two DELETE statements are sent as one batch in a single call, with the
                // detail rows deleted before the header rows. No separator is needed between them
                // beyond the leading space.
                sql += " DELETE FROM finEncRendiciones ";
                sql = sql + " WHERE id_rendicion = '" + EscaparTexto(_id_rendicion) + "'";
                if (_bd.EjecutarSQL(sql))
                {
                    functionReturnValue = true;
                }

                else
                {
                    functionReturnValue = false;
                }
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Searches by bank, month, year and concepto, and copies only id and id_rendicion from the
        /// first match. Those four fields must be set beforehand.
        /// </summary>
        public bool LeerIdRendicion()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " SELECT id,id_rendicion FROM finCartola WHERE id_MisBancos = " + Conversions.ToString(_id_MisBancos);
                sql = sql + " AND mes = " + Conversions.ToString(_mes);
                sql = sql + " AND agno = " + Conversions.ToString(_agno);
                sql = sql + " AND concepto = " + Conversions.ToString(_concepto);
                var data = _bd.obtenerDatos(sql);
                if (data.Read())
                {
                    if (!Information.IsDBNull(data["id"]))
                        _id = Conversions.ToInteger(data["id"]);
                    if (!Information.IsDBNull(data["id_rendicion"]))
                        _id_rendicion = Conversions.ToString(data["id_rendicion"]);
                    functionReturnValue = true;
                }

                // The reader is closed whether or not a row matched; with no match the method
                // returns false and leaves _id and _id_rendicion unchanged.
                data.Close();
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Reports whether the row with _id already has a positive tipoCompro, and if so loads its
        /// voucher type and number.
        /// </summary>
        public bool Centralizado()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " SELECT tipoCompro, numCompro, fecCompro, contabilizado FROM finCartola ";
                sql = sql + " WHERE id = " + Conversions.ToString(_id);
                // NULL or 0 in tipoCompro fails this test, so false covers both a missing id and a
                // row without a positive tipoCompro.
                sql += " AND tipoCompro >0 ";
                var data = _bd.obtenerDatos(sql);
                if (data.Read())
                {
                    // Only tipoCompro and numCompro are copied into the fields, although the query
                    // also returns fecCompro and contabilizado.
                    if (!Information.IsDBNull(data["tipoCompro"]))
                        _tipoCompro = Conversions.ToString(data["tipoCompro"]);
                    if (!Information.IsDBNull(data["numCompro"]))
                        _numCompro = Conversions.ToString(data["numCompro"]);
                    functionReturnValue = true;
                }

                data.Close();
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Stamps the voucher data on one finCartola row taken from its arguments, not from the
        /// object's fields, which stay unchanged. It returns the EjecutarSQL result.
        /// </summary>
        public bool MarcaCentralizado(string id, string tipocompro, string numcompro, DateTime fechacompro)
        {
            bool functionReturnValue = false;
            try
            {
                _bd.CerrarBD();

                string sql = " UPDATE  finCartola ";
                sql = sql + " SET tipoCompro ='" + EscaparTexto(tipocompro) + "'";
                sql = sql + " , numCompro ='" + EscaparTexto(numcompro) + "'";
                sql = sql + " , fecCompro ='" + MdlVariables.FechaSql(fechacompro) + "'";
                sql += " , contabilizado = 1";
                // The id arrives as text and is compared as a quoted literal. For example, id "15"
                // gives WHERE Id = '15', which the server then compares with the Id column.
                sql = sql + " WHERE Id = '" + EscaparTexto(id) + "'";
                functionReturnValue = _bd.EjecutarSQL(sql);
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Looks for a row with the same bank and document number whose tipoconcepto is 1, and
        /// loads its id, year, month, rendición and amount.
        /// </summary>
        public bool BuscaCheque(bool omitirid)
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " SELECT id,agno,mes,id_rendicion,monto FROM finCartola WHERE id_MisBancos = " + Conversions.ToString(_id_MisBancos);
                sql = sql + " AND numDocumento = " + Conversions.ToString(_numDocumento);
                sql += " AND tipoconcepto=1";
                // With omitirid the current id is excluded, so the search finds another row with
                // the same number. Because a hit then overwrites _id, starting from _id 10 and
                // finding row 12 leaves _id at 12, and the next call excludes 12 instead of 10.
                if (omitirid)
                    sql = sql + " AND id <>" + Conversions.ToString(id);
                var data = _bd.obtenerDatos(sql);
                if (data.Read())
                {
                    if (!Information.IsDBNull(data["id"]))
                        _id = Conversions.ToInteger(data["id"]);
                    if (!Information.IsDBNull(data["agno"]))
                        _agno = Conversions.ToInteger(data["agno"]);
                    if (!Information.IsDBNull(data["mes"]))
                        _mes = Conversions.ToInteger(data["mes"]);
                    if (!Information.IsDBNull(data["id_rendicion"]))
                        _id_rendicion = Conversions.ToString(data["id_rendicion"]);
                    if (!Information.IsDBNull(data["monto"]))
                        _monto = Conversions.ToDecimal(data["monto"]);
                    functionReturnValue = true;
                }

                data.Close();
                _bd.CerrarBD();
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Searches finCheques by Num_Cheque using _numDocumento, not finCartola.
        /// </summary>
        public bool BuscafinCheque(bool omitirid)
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " SELECT * FROM finCheques WHERE Num_Cheque = " + Conversions.ToString(_numDocumento);
                var data = _bd.obtenerDatos(sql);
                if (data.Read())
                {
                    // After a hit, _id holds the finCheques id_cheque and _concepto holds
                    // concepto_pago. Calling Borrar or LeerCartola afterwards would therefore use
                    // a cheque id as a cartola id.
                    if (!Information.IsDBNull(data["id_cheque"]))
                        _id = Conversions.ToInteger(data["id_cheque"]);
                    if (!Information.IsDBNull(data["concepto_pago"]))
                        _concepto = Conversions.ToInteger(data["concepto_pago"]);
                    functionReturnValue = true;
                }

                data.Close();
                _bd.CerrarBD();
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Hands _id_rendicion and id, in that order, to sp_finCartola_grilla_del.
        /// </summary>
        public bool BorrarRendicionCartola(int tipo = 0)
        {
            bool functionReturnValue = false;
            try
            {
                string sql = "sp_finCartola_grilla_del '" + EscaparTexto(_id_rendicion) + "'";
                sql = sql + ", " + Conversions.ToString(id);
                // The EjecutarSQL result is ignored here too, so true only means that no exception
                // was caught.
                _bd.EjecutarSQL(sql);
                functionReturnValue = true;
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Writes _cuenta into every finDetRendiciones row of _id_rendicion. It returns true unless
        /// an exception is caught, whatever EjecutarSQL reports.
        /// </summary>
        public bool ActualizaCuentaRendicion()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " UPDATE  finDetRendiciones ";
                sql = sql + " SET cuenta ='" + EscaparTexto(_cuenta) + "'";
                sql = sql + " WHERE id_rendicion = '" + EscaparTexto(_id_rendicion) + "'";
                _bd.EjecutarSQL(sql);
                functionReturnValue = true;
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }


        /// <summary>
        /// Returns the detail lines of _id_rendicion together with the account description that is
        /// valid for the header's periodo.
        /// </summary>
        public DataTable DatosRendicion()
        {
            DataTable datos = default;
            try
            {
                string sql = " SELECT D.*, P.descripcion AS nomcuenta ";
                sql += " FROM finDetRendiciones D INNER JOIN ";
                sql += " finEncRendiciones E ON E.id_rendicion = D.id_rendicion INNER JOIN ";
                sql += " finCartola C ON C.id_rendicion = D.id_rendicion INNER JOIN ";
                // Because all the joins are inner, a detail line is dropped when its cuenta has no
                // ConPlanCuentas entry for that periodo. It is repeated once for each finCartola
                // row sharing the id_rendicion, so two cartola rows give each line twice.
                sql += " ConPlanCuentas P ON P.cuenta = D.cuenta AND P.periodo = E.periodo";
                sql = sql + " WHERE D.id_rendicion = '" + EscaparTexto(_id_rendicion) + "'";
                // The statement must be set on _bd before ObtenerDataset is called, and only the
                // first table of the returned DataSet is used.
                _bd.SetSentencia(sql);
                var ds = _bd.ObtenerDataset();
                datos = ds.Tables[0];
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                // On failure the user sees the exception message in an alert and the method
                // returns null, so callers must check for null before using the table.
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
                ProjectData.ClearProjectError();
            }


            // return value
            return datos;
        }

        /// <summary>
        /// Finds a cartola row by _transactionReference and loads its id, tipoConcepto, fecha and
        /// monto.
        /// </summary>
        public bool LeerTransactionReference()
        {
            bool functionReturnValue = default;
            SqlDataReader data = default;
            try
            {
                string sql = "select id, tipoConcepto, fecha, monto from finCartola";
                sql = sql + " WHERE transactionReference = '" + EscaparTexto(_transactionReference) + "' ";
                data = _bd.obtenerDatos(sql);
                // A null reader ends the method with false before CerrarBD is reached.
                if (Information.IsNothing(data))
                {
                    functionReturnValue = false;
                    return functionReturnValue;
                }

                if (data.Read())
                {
                    if (!Information.IsDBNull(data["id"]))
                        _id = Conversions.ToInteger(data["id"]);
                    // This value goes through the tipoConcepto property, which only stores it in
                    // _tipoConcepto.
                    if (!Information.IsDBNull(data["tipoConcepto"]))
                        tipoConcepto = Conversions.ToInteger(data["tipoConcepto"].ToString());
                    if (!Information.IsDBNull(data["fecha"]))
                        _fecha = Conversions.ToDate(data["fecha"].ToString());
                    if (!Information.IsDBNull(data["monto"]))
                        _monto = Conversions.ToDecimal(data["monto"]);
                    functionReturnValue = true;
                }
                data.Close();
                _bd.CerrarBD();
            }
            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                data.Close();
                ProjectData.ClearProjectError();
            }
            // return value
            return functionReturnValue;
        }

        /// <summary>
        /// Updates the row with _id, so _id must already identify it, for example from
        /// LeerTransactionReference or LeerCartola. It stores the transaction reference, document
        /// number, rut and description, and returns the EjecutarSQL result.
        /// </summary>
        public bool ActualizaCartolaKhipu()
        {
            bool functionReturnValue = false;
            try
            {
                string sql = " UPDATE  finCartola ";
                sql = sql + " SET transactionReference ='" + EscaparTexto(_transactionReference) + "'";
                sql = sql + " , numDocumento =" + Conversions.ToString(_numDocumento);
                sql = sql + " , rut =" + Conversions.ToString(_rut);
                sql = sql + " , descripcion ='" + EscaparTexto(_descripcion) + "'";
                // conciliado is set to the text 'True' on every call, whatever its previous value.
                sql += " , conciliado = 'True'";
                sql = sql + " WHERE id = " + Conversions.ToString(_id);
                functionReturnValue = _bd.EjecutarSQL(sql);
            }

            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }


            // return value
            return functionReturnValue;
        }

        /// <summary>
        /// Reloads only numDocumento and rut for the row with _id. It returns false when the reader
        /// is null, no row matches or an exception is caught.
        /// </summary>
        public bool Leer_rut_numDoc_Cartola()
        {
            bool functionReturnValue = default;
            SqlDataReader data = default;
            try
            {
                string sql = "select numDocumento, rut FROM finCartola";
                sql = sql + " WHERE id = " + Conversions.ToString(_id);
                data = _bd.obtenerDatos(sql);
                if (Information.IsNothing(data))
                {
                    functionReturnValue = false;
                    return functionReturnValue;
                }
                if (data.Read())
                {
                    if (!Information.IsDBNull(data["numDocumento"]))
                        _numDocumento = Conversions.ToInteger(data["numDocumento"]);
                    if (!Information.IsDBNull(data["rut"]))
                        _rut = Conversions.ToInteger(data["rut"]);
                    functionReturnValue = true;
                }
                data.Close();
                _bd.CerrarBD();
            }
            catch (Exception ex)
            {
                // catch error
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                data.Close();
                ProjectData.ClearProjectError();
            }
            // return value
            return functionReturnValue;
        }


    }
}
