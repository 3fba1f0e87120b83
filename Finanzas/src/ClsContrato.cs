/*
 * Holds one lease contract as a set of settable fields and moves it to and from the database
 * through the BD helper built in the constructor. ContratoLeer fills the fields from a stored
 * procedure keyed on NumContrato, and GrabarContrato sends them back to another procedure; both
 * need NumContrato set first. A second group of fields (Periodo, Mes, Fecha, concepto, idConcepto,
 * TotalCanon, Paridad) feeds GrabarDeuda, and NumComprobante feeds ActualizarComprobante. The
 * delete and check methods work on arrContratos and arrMovimientos by contract or document number.
 * Ds_Plantilla builds a report DataSet over its own connection and uses the three *Consultado
 * fields as query parameters.
 */
using System;
using System.Windows.Forms;
using Prixus.Framework.Componentes;
using Font = System.Drawing.Font;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using System.Data;
using System.Data.SqlClient;
using CifraSol;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public class ClsContrato
    {
        private int _numContrato;
        private string _descripcion;
        private string _rutArrendatario;
        private string _nombreArrendatario;
        private string _rutCodeudor;
        private string _nombreCodeudor;
        private string _fecContrato;
        private string _fecInicioArriendo;
        private string _valorGarantia;
        private int _monedaGarantia;
        private int _activo;
        private string _totalCanon;
        private int _fechaVencimiento;
        private int _uniNeg;
        private string _montoArriendo;
        private int _monedaArriendo;
        private string _paridad;
        private string _total;
        private string _moneda;
        private int _idbien;
        private int _periodo;
        private int _mes;
        private string _fecha;
        private int _numComprobante;
        /// <summary>
        /// Database helper built from the constructor's connection string. Every query method
        /// except Ds_Plantilla goes through it.
        /// </summary>
        private BD _bd;
        private bool _isondatabase;
        private int _idConcepto;
        private string _concepto;
        private string _loging;
        private string _feching;
        private string _logmod;
        private string _fechmod;
        private int _idsucursal;
        /// <summary>
        /// Filter values used only by Ds_Plantilla's report query. A null string is sent as DBNull,
        /// and the designer path overwrites all three.
        /// </summary>
        private string _rutConsultado;
        private DateTime _fechaConsultado;
        private string _numContratoConsultado;

        /// <summary>
        /// The connection string reaches only the BD helper; Ds_Plantilla ignores it and opens
        /// MdlVariables.StrCon instead.
        /// </summary>
        public ClsContrato(string strCon)
        {
            this._bd = new BD(strCon);
        }
        public string rutConsultado
        {
            set { _rutConsultado = value; }
            get { return _rutConsultado; }
        }
        public DateTime fechaConsultado
        {
            set { _fechaConsultado = value; }
            get { return _fechaConsultado; }
        }
        public string numContratoConsultado
        {
            set { _numContratoConsultado = value; }
            get { return _numContratoConsultado; }
        }
        public int NumContrato
        {
            set { _numContrato = value; }
            get { return _numContrato; }
        }
        public string Descripcion
        {
            set { _descripcion = value; }
            get { return _descripcion; }
        }
        public string RutArrendatario
        {
            set { _rutArrendatario = value; }
            get { return _rutArrendatario; }
        }
        public string NombreArrendatario
        {
            set { _nombreArrendatario = value; }
            get { return _nombreArrendatario; }
        }
        public string RutCodeudor
        {
            set { _rutCodeudor = value; }
            get { return _rutCodeudor; }
        }

        public string NombreCodeudor
        {
            set { _nombreCodeudor = value; }
            get { return _nombreCodeudor; }
        }
        public string FecContrato
        {
            set { _fecContrato = value; }
            get { return _fecContrato; }
        }
        public string FecInicioArriendo
        {
            set { _fecInicioArriendo = value; }
            get { return _fecInicioArriendo; }
        }
        public string ValorGarantia
        {
            set { _valorGarantia = value; }
            get { return _valorGarantia; }
        }
        public int MonedaGarantia
        {
            set { _monedaGarantia = value; }
            get { return _monedaGarantia; }
        }
        /// <summary>
        /// ValidarPropiedadContrato counts a stored contract as current only when its activo column
        /// equals 1. This value therefore decides whether the contract blocks another contract on
        /// the same idbien.
        /// </summary>
        public int Activo
        {
            set { _activo = value; }
            get { return _activo; }
        }
        public string TotalCanon
        {
            set { _totalCanon = value; }
            get { return _totalCanon; }
        }
        #region Deuda y Comprobante
        //Periodo contable base para la libreria de deuda y comprobantes 
        public int Periodo
        {
            set { _periodo = value; }
            get { return _periodo; }
        }
        //Mes contable base para la libreria de deuda y comprobantes 
        public int Mes
        {
            set { _mes = value; }
            get { return _mes; }
        }
        //Fecha del cobro , base para libreria de deuda y  comprobantes
        public string Fecha
        {
            set { _fecha = value; }
            get { return _fecha; }
        }
        //Numero del comprobante de la libreria de comprobantes
        public int NumComprobante
        {
            set { _numComprobante = value; }
            get { return _numComprobante; }
        }
        #region Propiedades contrato
        public int UniNeg
        {
            set { _uniNeg = value; }
            get { return _uniNeg; }
        }
        public string MontoArriendo
        {
            set { _montoArriendo = value; }
            get { return _montoArriendo; }
        }
        public int MonedaArriendo
        {
            set { _monedaArriendo = value; }
            get { return _monedaArriendo; }
        }
        public int FechaVencimiento
        {
            set { _fechaVencimiento = value; }
            get { return _fechaVencimiento; }
        }
        public string Paridad
        {
            set { _paridad = value; }
            get { return _paridad; }
        }
        /// <summary>
        /// Total and Moneda are filled only by ContratoLeer, from the total and nommon columns.
        /// GrabarContrato does not send them.
        /// </summary>
        public string Total
        {
            set { _total = value; }
            get { return _total; }
        }
        public string Moneda
        {
            set { _moneda = value; }
            get { return _moneda; }
        }
        /// <summary>
        /// Only ValidarPropiedadContrato reads this, and ContratoLeer never sets it, so the caller
        /// must assign it before the check.
        /// </summary>
        public int Idbien
        {
            set { _idbien = value; }
            get { return _idbien; }
        }
        public int idConcepto
        {
            set { _idConcepto = value; }
            get { return _idConcepto; }
        }
        public string concepto
        {
            set { _concepto = value; }
            get { return _concepto; }
        }
        #endregion
        #endregion
        /// <summary>
        /// Loging, Feching, Logmod and Fechmod are plain strings. ContratoLeer reads them and
        /// GrabarContrato sends them back inside quotes; no date parsing happens in this class.
        /// </summary>
        public string Loging
        {
            set { _loging = value; }
            get { return _loging; }
        }
        public string Feching
        {
            set { _feching = value; }
            get { return _feching; }
        }
        public string Logmod
        {
            set { _logmod = value; }
            get { return _logmod; }
        }
        public string Fechmod
        {
            set { _fechmod = value; }
            get { return _fechmod; }
        }
        public int Idsucursal
        {
            set { _idsucursal = value; }
            get { return _idsucursal; }
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null passes through as null, and string concatenation then renders it
        /// as nothing, so a null field goes out as ''.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Used for amounts held as strings. The escaped text is wrapped in quotes, so "350.5" goes
        /// out as '350.5' and the procedure receives a string literal rather than a bare number.
        /// </summary>
        private static string Numero(string valor)
        {
            return "'" + Texto(valor) + "'";
        }
        /// <summary>
        /// Returns a boxed true when the procedure yields a row and false otherwise; only the first
        /// row is read. Each column is copied only when it is not DBNull, so a null column leaves
        /// the field's previous value, including a value from an earlier read of another contract
        /// on the same object.
        /// </summary>
        public object ContratoLeer()
        {
            // Variables
            object resultado = false;

            // Only NumContrato comes from the object and the remaining arguments are fixed. The
            // upper date bound is today's date from ToShortDateString, so its text format follows
            // the current culture.
            string sql = " sp_arrContratos_sel " + _numContrato;
            sql = sql + ", 0";
            sql = sql + ", '01-01-1950'";
            sql = sql + ", '" + DateAndTime.Now.ToShortDateString() + "'";
            sql = sql + ", 0";
            sql = sql + ", 0";
            sql = sql + ", 0";
            sql = sql + ", 0";
            // This call sits before the try block, so an exception it raises reaches the caller
            // unhandled.
            SqlDataReader dr = _bd.obtenerDatos(sql);
            try
            {
                if (dr.Read())
                {

                    if (!Information.IsDBNull(dr["numeroContrato"]))
                        _numContrato = Conversions.ToInteger(dr["numeroContrato"]);
                    if (!Information.IsDBNull(dr["descripcion"]))
                        _descripcion = Conversions.ToString(dr["descripcion"]);
                    if (!Information.IsDBNull(dr["rutArrendatario"]))
                        _rutArrendatario = Conversions.ToString(dr["rutArrendatario"]);
                    if (!Information.IsDBNull(dr["nombreArrendatario"]))
                        _nombreArrendatario = Conversions.ToString(dr["nombreArrendatario"]);
                    if (!Information.IsDBNull(dr["rutCodeudor"]))
                        _rutCodeudor = Conversions.ToString(dr["rutCodeudor"]);
                    if (!Information.IsDBNull(dr["nombreCodeudor"]))
                        _nombreCodeudor = Conversions.ToString(dr["nombreCodeudor"]);
                    if (!Information.IsDBNull(dr["fechaContrato"]))
                        _fecContrato = Conversions.ToString(dr["fechaContrato"]);
                    if (!Information.IsDBNull(dr["fechaInicioArriendo"]))
                        _fecInicioArriendo = Conversions.ToString(dr["fechaInicioArriendo"]);
                    if (!Information.IsDBNull(dr["valorGarantia"]))
                        _valorGarantia = Conversions.ToString(dr["valorGarantia"]);
                    if (!Information.IsDBNull(dr["monedaGarantia"]))
                        _monedaGarantia = Conversions.ToInteger(dr["monedaGarantia"]);
                    if (!Information.IsDBNull(dr["activo"]))
                        _activo = Conversions.ToInteger(dr["activo"]);
                    if (!Information.IsDBNull(dr["totalCanon"]))
                        _totalCanon = Conversions.ToString(dr["totalCanon"]);
                    if (!Information.IsDBNull(dr["fechaVencimiento"]))
                        _fechaVencimiento = Conversions.ToInteger(dr["fechaVencimiento"]);
                    if (!Information.IsDBNull(dr["idUniNeg"]))
                        _uniNeg = Conversions.ToInteger(dr["idUniNeg"]);
                    if (!Information.IsDBNull(dr["montoArriendo"]))
                        _montoArriendo = Conversions.ToString(dr["montoArriendo"]);
                    if (!Information.IsDBNull(dr["monedaArriendo"]))
                        _monedaArriendo = Conversions.ToInteger(dr["monedaArriendo"]);
                    if (!Information.IsDBNull(dr["paridad"]))
                        _paridad = Conversions.ToString(dr["paridad"]);
                    // Total and Moneda are set through their properties, which store to the same
                    // fields as the direct assignments around them.
                    if (!Information.IsDBNull(dr["total"]))
                        Total = Conversions.ToString(dr["total"]);
                    if (!Information.IsDBNull(dr["nommon"]))
                        Moneda = Conversions.ToString(dr["nommon"]);
                    if (!Information.IsDBNull(dr["loging"]))
                        _loging = Conversions.ToString(dr["loging"]);
                    if (!Information.IsDBNull(dr["feching"]))
                        _feching = Conversions.ToString(dr["feching"]);
                    if (!Information.IsDBNull(dr["logmod"]))
                        _logmod = Conversions.ToString(dr["logmod"]);
                    if (!Information.IsDBNull(dr["fechmod"]))
                        _fechmod = Conversions.ToString(dr["fechmod"]);
                    if (!Information.IsDBNull(dr["idsucursal"]))
                        _idsucursal = Conversions.ToInteger(dr["idsucursal"]);
                    resultado = true;
                }
            }
            catch (Exception ex)
            {
                // On any read or conversion error, the reader is closed and resultado stays false,
                // because setting it to true is the last step of the try block. The Close after
                // the catch then runs on the already closed reader.
                ProjectData.SetProjectError(ex);
                dr.Close();
                ProjectData.ClearProjectError();
            }

            dr.Close();
            return resultado;
        }
        /// <summary>
        /// Función para grabar un contrato , si el hay un numero de contrato manda a modificarlo
        /// </summary>
        /// <returns></returns>
        public object GrabarContrato(int nuevo)
        {
            object resultado = true;

            string sql = "sp_arrContratos_ins_upd " + Convert.ToString(nuevo);
            sql = sql + ",   " + _numContrato;
            sql = sql + ",  '" + Texto(_descripcion) +"'";
            sql = sql + ",  '" + Texto(_rutArrendatario) + "'";
            sql = sql + ",  '" + Texto(_nombreArrendatario) + "'";
            sql = sql + ",  '" + Texto(_rutCodeudor) + "'";
            sql = sql + ",  '" + Texto(_nombreCodeudor) + "'";
            sql = sql + ",  '" + Texto(_fecContrato) + "'";
            sql = sql + ",  '" + Texto(_fecInicioArriendo) + "'";
            sql = sql + ",   " + Numero(_valorGarantia);
            sql = sql + ",   " + _monedaGarantia;
            sql = sql + ",   " + _activo;
            sql = sql + ",   " + Numero(_totalCanon);
            sql = sql + ",   " + _fechaVencimiento;
            sql = sql + ",   " + _uniNeg;
            sql = sql + ",   " + Numero(_montoArriendo);
            sql = sql + ",   " + _monedaArriendo;
            sql = sql + ",   " + Numero(_paridad);
            sql = sql + ",   '" + Texto(_loging) + "'";
            sql = sql + ",   '" + Texto(_feching) + "'";
            sql = sql + ",   '" + Texto(_logmod) + "'";
            sql = sql + ",   '" + Texto(_fechmod) + "'";
            sql = sql + ",   " + _idsucursal;
            resultado = _bd.EjecutarSQL(sql);

            return resultado;
        }
        /// <summary>
        /// Función que elimina un contrato 
        /// </summary>
        /// <returns></returns>
        public bool EliminarContrato()
        {
            bool resultado = true;
            string sql = "DELETE FROM arrContratos WHERE numeroContrato = " + _numContrato;
            resultado = _bd.EjecutarSQL(sql);
            resultado = resultado;
            return resultado;
        }
        /// <summary>
        /// Returns true when at least one arrMovimientos row references NumContrato and false when
        /// none does. Only the existence of a first row is checked; no column is read.
        /// </summary>
        public bool ValidarEliminarContrato()
        {
            bool resultado = false;
            string sql = "SELECT * FROM arrMovimientos WHERE numeroContrato = " + _numContrato;
            SqlDataReader dr = _bd.obtenerDatos(sql);
            if (dr.Read())
                resultado = true;
            dr.Close();
            resultado = resultado;
            return resultado;
        }
        /// <summary>
        /// Función que valida que la prpiedada no tenga dos arriendos vigentes
        /// si devuelve > 0 quiere decir que ya existe arriendo para esa
        /// propiedad
        /// </summary>
        /// <returns></returns>
        public int ValidarPropiedadContrato()
        {
            int resultado ;
            int count = 0;

            resultado = 0;

            string sql = "SELECT cr.numeroContrato" +  " FROM arrContratosref cr";
            sql = sql + " inner join arrcontratos c on cr.numerocontrato = c.numerocontrato ";
            sql = sql + " where cr.idbien = " + _idbien;
            sql = sql + " and c.activo=1 "; 

            SqlDataReader dr = _bd.obtenerDatos(sql);
            // The reader is closed whether or not a row is found.
            if (dr.Read())
            {
                resultado = -1;
                count = Conversions.ToInteger(_bd.obtenerEscalar(sql));
                dr.Close();
                resultado = count;
            }
            else
            {
                dr.Close();
            }
            return resultado;
        }
        /// <summary>
        /// Función que crea la deuda
        /// </summary>
        /// <returns></returns>
        public object GrabarDeuda()
        {
            object resultado = true;

            string sql
                = "sp_arrGeneraDeuda_mov " + _periodo;
            sql = sql + ",   " + _mes;
            sql = sql + ",  '" + Texto(_fecha) + "'";
            sql = sql + ",   " + _numContrato;
            sql = sql + ",   " + Numero(_totalCanon);
            sql = sql + ",   '" + Texto(_concepto) + "'";
            sql = sql + ",   " + _idConcepto;
            sql = sql + ",   " + Numero(_paridad);

            resultado = _bd.EjecutarSQL(sql);

            return resultado;
        }
        /// <summary>
        /// Función para actualizar comprobante
        /// </summary>
        /// <returns></returns>
        public object ActualizarComprobante(int numDoc)
        {
            object resultado = true;

            string sql =
            "UPDATE arrMovimientos SET numComprobante =  " + NumComprobante;
            sql = sql + ",   tipoComprobante = 3 ";
            sql = sql + "WHERE numDoc = " + numDoc;

            resultado = _bd.EjecutarSQL(sql);
            return resultado;
        }
        /// <summary>
        /// Función que elimina todo el movimiento
        /// </summary>
        /// <returns></returns>
        public object EliminarMovimientos(int numDoc)
        {
            object resultado = true;

            string sql = "DELETE FROM arrMovimientos WHERE numDoc =  " + numDoc;

            resultado = _bd.EjecutarSQL(sql);
            return resultado;
        }
        /// <summary>
        /// Función que reporte la plantilla
        /// </summary>
        /// <returns></returns>
        /// 
        #region Vendedor toma datos
        public DataSet Ds_Plantilla(int diseño, bool diseñador = false)
        {
            DataSet Ds = new DataSet();

            String Query;
            Query = "";

            using (SqlConnection Sqlcon = new SqlConnection(MdlVariables.StrCon))
            {
                Sqlcon.Open();
                // The adapter starts with empty command text and is reused; each query replaces
                // CommandText before Fill.
                SqlDataAdapter Da = new SqlDataAdapter(Query, Sqlcon);
                switch (diseño)
                {
                    case 1:
                        // rutempresa is appended bare, without quotes, after the procedure name.
                        Query = "sp_cobPlantilla_Empresa " + MdlVariables.rutempresa;

                        Da.SelectCommand.CommandText = Query;
                        Da.Fill(Ds, "Empresa");


                        if (diseñador)
                        {
                            _rutConsultado = Conversions.ToString(0);
                            _fechaConsultado = DateAndTime.Now;
                            _numContratoConsultado = Conversions.ToString(0);
                        }
                        Query = "SP_ComprobanteArriendo @rutConsultado";
                        Query = Query + ", @fechaConsultado";
                        Query = Query + ", @numContratoConsultado";

                        Da.SelectCommand.CommandText = Query;
                        // The first query used no parameters, so after clearing, the command holds
                        // exactly the three parameters added below.
                        Da.SelectCommand.Parameters.Clear();
                        Da.SelectCommand.Parameters.AddWithValue("@rutConsultado", (object)_rutConsultado ?? DBNull.Value);
                        // The date is sent as text produced by Conversions.ToString, so its format
                        // follows the current culture settings.
                        Da.SelectCommand.Parameters.AddWithValue("@fechaConsultado", Conversions.ToString(_fechaConsultado));
                        Da.SelectCommand.Parameters.AddWithValue("@numContratoConsultado", (object)_numContratoConsultado ?? DBNull.Value);
                        Da.Fill(Ds, "comprobante");
                        // Index 1 assumes the Empresa fill produced exactly one table. Fill names
                        // extra result sets Empresa1 and onward, and such a table would take index
                        // 1 ahead of the comprobante table.
                        Ds.Tables[1].TableName = "DATOS COMPROBANTE";

                        Ds.DataSetName = "Datos";

                        Sqlcon.Close();
                        break;
                }
            }

            return Ds;
        }
        #endregion
    }
}
