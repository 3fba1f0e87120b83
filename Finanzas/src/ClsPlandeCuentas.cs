/*
 * Maps one account row of the chart of accounts between this object's fields and two SQL tables:
 * conPlanCuentas for the local plan and conPlanIFRS for the IFRS plan. A caller sets Periodo and
 * Cuenta, then reads the row either from the database (Leer, LeerMarcaUniNeg, Leer_IFRS) or from
 * an in-memory copy of one period loaded by CargaPlan. The private _isondatabase flag, set by the
 * read and check methods, decides whether Grabar or Grabar_IFRS issues an UPDATE or an INSERT. The
 * delete and usage methods build their WHERE clauses from the same fields. Every statement is
 * built by string concatenation, with text values passed through Comillas.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public class ClsPlandeCuentas
    {
        /// <summary>
        /// Database helper built from the connection string; each query or command here goes
        /// through it, and most read methods call CerrarBD after closing their reader.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// True after a read or check finds the row and after any save, so the next Grabar or
        /// Grabar_IFRS updates instead of inserting. Leer(true) and the delete methods never change
        /// it.
        /// </summary>
        private bool _isondatabase;

#region Atributos_marco
        /// <summary>
        /// One field per column of the plan tables. The read methods copy a column only when it is
        /// not NULL, so a NULL column keeps whatever value the field already held from an earlier
        /// read or assignment.
        /// </summary>
        private int _marcaFlujo;
        private int _periodo;
        private string _cuenta;
        private string _descripcion;
        private int _marcaCtacte;
        private int _marcaDocumento;
        private int _marcaItem;
        private int _marcaMoneda;
        private int _marcaNegocio;
        private int _marcaAnalisis;
        private int _tipoAnalisis;
        private string _ifrs;
        private string _clasForm1847;
        private string _codForm22;
        private int _naturaleza;
        private int _clase;
        private int _subclase;
        private int _imputacion;
        private string _loging;
        private DateTime _fecing;
        private string _logmod;
        private DateTime _fecmod;

#endregion

        /// <summary>
        /// Filled by CargaPlan with every account of one period; Leer(true) searches it, so
        /// CargaPlan must run first or that search throws a NullReferenceException.
        /// </summary>
        public DataTable plandecuentas;
        public ClsPlandeCuentas(string strCon)
        {
            _bd = new BD(strCon);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal, e.g. a'b
        /// becomes a''b. A null stays null, and concatenating null adds nothing, so a null field is
        /// written as ''.
        /// </summary>
        private static string Comillas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public virtual int Periodo { get { return _periodo; } set { _periodo = value; } }
        public virtual string Cuenta { get { return _cuenta; } set { _cuenta = value; } }
        public virtual string Descripcion { get { return _descripcion; } set { _descripcion = value; } }
        public virtual int MarcaCtacte { get { return _marcaCtacte; } set { _marcaCtacte = value; } }
        public virtual int MarcaDocumento { get { return _marcaDocumento; } set { _marcaDocumento = value; } }
        public virtual int MarcaItem { get { return _marcaItem; } set { _marcaItem = value; } }
        public virtual int MarcaMoneda { get { return _marcaMoneda; } set { _marcaMoneda = value; } }
        public virtual int MarcaNegocio { get { return _marcaNegocio; } set { _marcaNegocio = value; } }
        public virtual int MarcaAnalisis { get { return _marcaAnalisis; } set { _marcaAnalisis = value; } }

        public virtual int marcaFlujo { get { return _marcaFlujo; } set { _marcaFlujo= value; } }
        public virtual int TipoAnalisis { get { return _tipoAnalisis; } set { _tipoAnalisis = value; } }
        public virtual string Ifrs { get { return _ifrs; } set { _ifrs = value; } }
        public virtual string ClasForm1847 { get { return _clasForm1847; } set { _clasForm1847 = value; } }
        public virtual string CodForm22 { get { return _codForm22; } set { _codForm22 = value; } }
        /// <summary>
        /// The nullable type is only on the surface: the getter never returns null because the
        /// backing field is an int, and assigning null throws InvalidOperationException from the
        /// cast. Clase, Subclase and Imputacion below behave the same way.
        /// </summary>
        public virtual int? Naturaleza { get { return ((int?)_naturaleza); } set { _naturaleza = (int)value; } }
        public virtual int? Clase { get { return ((int?)_clase); } set { _clase = (int)value; } }

        public virtual int? Subclase { get { return ((int?)_subclase); } set { _subclase = (int)value; } }
        public virtual int? Imputacion { get { return ((int?)_imputacion); } set { _imputacion = (int)value; } }
        public virtual string Loging { get { return _loging; } set { _loging = value; } }
        public virtual DateTime Fecing { get { return _fecing; } set { _fecing = value; } }
        public virtual string Logmod { get { return _logmod; } set { _logmod = value; } }
        public virtual DateTime Fecmod { get { return _fecmod; } set { _fecmod = value; } }
        /// <summary>
        /// Replaces plandecuentas with a new table holding every conPlanCuentas row whose periodo
        /// equals Periodo. It returns true whenever no exception is thrown, even if the period has
        /// no accounts.
        /// </summary>
        public bool CargaPlan()
        {
            plandecuentas = new DataTable();
            SqlDataReader rd;
            string sql = " SELECT * FROM conPlanCuentas ";
                sql = sql + " WHERE periodo = " + _periodo.ToString();
                  rd= _bd.obtenerDatos(sql);
          
          
            plandecuentas.Load(rd);
            return true;
        }



        /// <summary>
        /// Reads the account named by Cuenta into the fields and returns true when found. With
        /// entabla true it searches the table loaded by CargaPlan and leaves _isondatabase alone;
        /// otherwise it queries conPlanCuentas by cuenta and periodo and sets _isondatabase to the
        /// result, which Grabar then uses.
        /// </summary>
        public bool Leer(bool entabla = false)
        {
            bool ok;
            string Filtro = "";
            ok = false;
           
            SqlDataReader rd;
            if (entabla == true)
            {
                DataRow[] rd_conplancuentas;
                DataRow row= null;
               
                // Filters on cuenta only; the period comes from whichever period CargaPlan loaded,
                // not from the current Periodo.
                Filtro = Filtro + "   cuenta  = '" + Comillas(_cuenta) + "'";

                rd_conplancuentas = plandecuentas.Select(Filtro);

                 
              
                  


                    // If several rows match, only the first is copied; no match leaves every field
                    // unchanged and returns false.
                    if (rd_conplancuentas.Length != 0)
                    {
                        row = rd_conplancuentas[0];
                        if (!Information.IsDBNull(row["descripcion"])) _descripcion = Conversions.ToString(row["descripcion"]);
                        if (!Information.IsDBNull(row["marcaCtacte"])) _marcaCtacte = Conversions.ToInteger(row["marcaCtacte"]);
                        if (!Information.IsDBNull(row["marcaDocumento"])) _marcaDocumento = Conversions.ToInteger(row["marcaDocumento"]);
                        if (!Information.IsDBNull(row["marcaItem"])) _marcaItem = Conversions.ToInteger(row["marcaItem"]);
                        if (!Information.IsDBNull(row["marcaMoneda"])) _marcaMoneda = Conversions.ToInteger(row["marcaMoneda"]);
                        if (!Information.IsDBNull(row["marcaNegocio"])) _marcaNegocio = Conversions.ToInteger(row["marcaNegocio"]);
                        if (!Information.IsDBNull(row["marcaAnalisis"])) _marcaAnalisis = Conversions.ToInteger(row["marcaAnalisis"]);
                        if (!Information.IsDBNull(row["tipoAnalisis"])) _tipoAnalisis = Conversions.ToInteger(row["tipoAnalisis"]);
                        if (!Information.IsDBNull(row["Ifrs"])) _ifrs = Conversions.ToString(row["Ifrs"]);
                        if (!Information.IsDBNull(row["clasForm1847"])) _clasForm1847 = Conversions.ToString(row["clasForm1847"]);
                        if (!Information.IsDBNull(row["codForm22"])) _codForm22 = Conversions.ToString(row["codForm22"]);
                        if (!Information.IsDBNull(row["naturaleza"])) _naturaleza = Conversions.ToInteger(row["naturaleza"]);
                        if (!Information.IsDBNull(row["clase"])) _clase = Conversions.ToInteger(row["clase"]);
                        if (!Information.IsDBNull(row["subclase"])) _subclase = Conversions.ToInteger(row["subclase"]);
                        if (!Information.IsDBNull(row["imputacion"])) _imputacion = Conversions.ToInteger(row["imputacion"]);
                        if (!Information.IsDBNull(row["marcaFlujo"])) _marcaFlujo = Conversions.ToInteger(row["marcaFlujo"]);

                        ok = true;
                    }
                
            }
            else
            {

                // Database path: matches on both cuenta and periodo, so the same account code in
                // another period is not found.
                Filtro = " SELECT * FROM conPlanCuentas ";
                Filtro = Filtro + " WHERE cuenta  = '" + Comillas(_cuenta) + "'";
                Filtro = Filtro + " AND   periodo = " + _periodo.ToString();
                rd = _bd.obtenerDatos(Filtro);
                if (rd.Read())
                {
                    if (!Information.IsDBNull(rd["descripcion"])) _descripcion = Conversions.ToString(rd["descripcion"]);
                    if (!Information.IsDBNull(rd["marcaCtacte"])) _marcaCtacte = Conversions.ToInteger(rd["marcaCtacte"]);
                    if (!Information.IsDBNull(rd["marcaDocumento"])) _marcaDocumento = Conversions.ToInteger(rd["marcaDocumento"]);
                    if (!Information.IsDBNull(rd["marcaItem"])) _marcaItem = Conversions.ToInteger(rd["marcaItem"]);
                    if (!Information.IsDBNull(rd["marcaMoneda"])) _marcaMoneda = Conversions.ToInteger(rd["marcaMoneda"]);
                    if (!Information.IsDBNull(rd["marcaNegocio"])) _marcaNegocio = Conversions.ToInteger(rd["marcaNegocio"]);
                    if (!Information.IsDBNull(rd["marcaAnalisis"])) _marcaAnalisis = Conversions.ToInteger(rd["marcaAnalisis"]);
                    if (!Information.IsDBNull(rd["tipoAnalisis"])) _tipoAnalisis = Conversions.ToInteger(rd["tipoAnalisis"]);
                    if (!Information.IsDBNull(rd["Ifrs"])) _ifrs = Conversions.ToString(rd["Ifrs"]);
                    if (!Information.IsDBNull(rd["clasForm1847"])) _clasForm1847 = Conversions.ToString(rd["clasForm1847"]);
                    if (!Information.IsDBNull(rd["codForm22"])) _codForm22 = Conversions.ToString(rd["codForm22"]);
                    if (!Information.IsDBNull(rd["naturaleza"])) _naturaleza = Conversions.ToInteger(rd["naturaleza"]);
                    if (!Information.IsDBNull(rd["clase"])) _clase = Conversions.ToInteger(rd["clase"]);
                    if (!Information.IsDBNull(rd["subclase"])) _subclase = Conversions.ToInteger(rd["subclase"]);
                    if (!Information.IsDBNull(rd["imputacion"])) _imputacion = Conversions.ToInteger(rd["imputacion"]);
                    if (!Information.IsDBNull(rd["marcaFlujo"])) _marcaFlujo = Conversions.ToInteger(rd["marcaFlujo"]);

                    ok = true;
                    _isondatabase = true;

                }
                else
                {

                    // Not found: the fields keep their previous values, but Grabar will now
                    // INSERT.
                    _isondatabase = false;
                    ok = false;
                }
                rd.Close();
                _bd.CerrarBD();
            }
            return ok;
        }
        /// <summary>
        /// Looks up the same row as Leer but copies only marcaNegocio. It sets _isondatabase, so it
        /// can also serve as the existence check before Grabar.
        /// </summary>
        public bool LeerMarcaUniNeg()
        {
            bool leer_LeerMarcaUniNeg;
            string strsql = " SELECT * FROM conPlanCuentas ";
            strsql = strsql + " WHERE cuenta  = '" + Comillas(_cuenta) + "'";
            strsql = strsql + " AND   periodo = " + _periodo.ToString();
            SqlDataReader rd = _bd.obtenerDatos(strsql);
            if (rd.Read())
            {
                if (!Information.IsDBNull(rd["marcaNegocio"])) _marcaNegocio = Conversions.ToInteger(rd["marcaNegocio"]);
                _isondatabase = true;
                leer_LeerMarcaUniNeg = true;

            }
            else
            {
                _isondatabase = false;
                
                leer_LeerMarcaUniNeg = false;
            }
            rd.Close();
            _bd.CerrarBD();
            return leer_LeerMarcaUniNeg;
        }
        /// <summary>
        /// Only checks whether conPlanIFRS has a row for Cuenta and Periodo; no column is copied
        /// into the fields. The flag it sets is what Grabar_IFRS reads to choose between UPDATE and
        /// INSERT.
        /// </summary>
        public bool Leer_IFRS()
        {
            bool leer_IFRS;
            string strsql = " SELECT * FROM conPlanIFRS WHERE ";
            strsql = strsql + "     cuenta = '" + Comillas(_cuenta) + "'";
            strsql = strsql + " AND periodo = " + _periodo.ToString();
            SqlDataReader rd = _bd.obtenerDatos(strsql);
            if (rd.Read())
            {
                _isondatabase = true;
                leer_IFRS = true;

            }
            else
            {
                _isondatabase = false;

                leer_IFRS = false;
            }
            rd.Close();
            _bd.CerrarBD();
            return leer_IFRS;
        }
        /// <summary>
        /// Writes the current fields to conPlanIFRS, as an UPDATE of the row matching Cuenta and
        /// Periodo when _isondatabase is true, else as an INSERT. The flag is not checked against
        /// the database here, so it must come from Leer_IFRS, Uso or a previous save. It returns
        /// true whatever EjecutarSQL reports.
        /// </summary>
        public bool Grabar_IFRS()
        {

            string strsql = "";
            if (_isondatabase)
            {

                strsql = strsql + " UPDATE conPlanIFRS ";
                strsql = strsql + "   SET [periodo] = " + _periodo.ToString();
                strsql = strsql + "  ,[cuenta] = '" + Comillas(_cuenta) + "'";
                strsql = strsql + "  ,[descripcion] ='" + Comillas(_descripcion) + "'";
                strsql = strsql + "  ,[marcaCtacte] = " + _marcaCtacte.ToString();
                strsql = strsql + "  ,[marcaDocumento] = " + _marcaDocumento.ToString();
                strsql = strsql + "  ,[marcaItem] = " + _marcaItem.ToString();
                strsql = strsql + "  ,[marcaMoneda] =" + _marcaMoneda.ToString();
                strsql = strsql + "  ,[marcaNegocio] = " + _marcaNegocio.ToString();
                strsql = strsql + "  ,[tipoAnalisis] = " + _tipoAnalisis.ToString();
                strsql = strsql + "  ,[Ifrs] = '" + Comillas(_ifrs) + "'";
                strsql = strsql + "  ,[ClasForm1847] = '" + Comillas(_clasForm1847) + "'";
                strsql = strsql + "  ,[CodForm22] = '" + Comillas(CodForm22) + "'";
                strsql = strsql + "  ,[Naturaleza] = " + Conversions.ToString(_naturaleza);
                strsql = strsql + "  ,[Clase] = " + Conversions.ToString(_clase);
                strsql = strsql + "  ,[Subclase] = " + Conversions.ToString(_subclase);
                strsql = strsql + "  ,[Imputacion] = " + Conversions.ToString(_imputacion);
                // The UPDATE branch stamps fixed audit user text and the server time, and leaves
                // fecing alone; the Loging and Logmod properties are used only by the INSERT
                // branch.
                strsql = strsql + "  ,[loging] = 'admin'";
                strsql = strsql + "  ,[logmod] = 'admin'";
                strsql = strsql + "  ,[fecmod] =getdate()";
                strsql = strsql + "    WHERE cuenta = '" + Comillas(_cuenta) + "'";
                strsql = strsql + "    AND periodo= " + Conversions.ToString(_periodo);
            }
            else
            {
                strsql = strsql + " INSERT INTO [conPlanIFRS]";
                strsql = strsql + " ([periodo]";
                strsql = strsql + " ,[cuenta]";
                strsql = strsql + " ,[descripcion]";
                strsql = strsql + " ,[marcaCtacte]";
                strsql = strsql + " ,[marcaDocumento]";
                strsql = strsql + " ,[marcaItem]";
                strsql = strsql + " ,[marcaMoneda]";
                strsql = strsql + " ,[marcaNegocio]";
                strsql = strsql + " ,[tipoAnalisis]";
                strsql = strsql + " ,[Ifrs]";
                strsql = strsql + " ,[ClasForm1847]";
                strsql = strsql + " ,[CodForm22]";
                strsql = strsql + " ,[Naturaleza]";
                strsql = strsql + " ,[Clase]";
                strsql = strsql + " ,[Subclase]";
                strsql = strsql + " ,[Imputacion]";
                strsql = strsql + " ,[loging]";
                strsql = strsql + " ,[fecing]";
                strsql = strsql + " ,[logmod]";
                strsql = strsql + " ,[fecmod])";
                strsql = strsql + " VALUES(";
                strsql = strsql + _periodo.ToString();
                strsql = strsql + ", '" + Comillas(_cuenta) + "'";
                strsql = strsql + ",'" + Comillas(_descripcion) + "'";
                strsql = strsql + " ," + _marcaCtacte.ToString();
                strsql = strsql + " ," + _marcaDocumento.ToString();
                strsql = strsql + " ," + _marcaItem.ToString();
                strsql = strsql + " ," + _marcaMoneda.ToString();
                strsql = strsql + " ," + _marcaNegocio.ToString();
                strsql = strsql + " ," + _tipoAnalisis.ToString();
                strsql = strsql + " ,'" + Comillas(_ifrs) + "'";
                strsql = strsql + " ,'" + Comillas(_clasForm1847) + "'";
                strsql = strsql + " ,'" + Comillas(_codForm22) + "'";
                // Integer fields are written as plain numbers, so a field never set or read goes
                // in as 0 rather than NULL.
                strsql = strsql + " ," + _naturaleza.ToString();
                strsql = strsql + " ," + _clase.ToString();
                strsql = strsql + " ," + _subclase.ToString();
                strsql = strsql + " ," + _imputacion.ToString();
                strsql = strsql + " ,'" + Comillas(_loging) + "'";
                strsql = strsql + " ,getdate()";
                strsql = strsql + " ,'" + Comillas(_logmod) + "'";
                strsql = strsql + " ,getdate()";
                strsql = strsql + ")";
            }

            _bd.EjecutarSQL(strsql);
            // Set even on the insert path, so a second save of the same object becomes an UPDATE.
            _isondatabase = true;
            return true;
        }
        /// <summary>
        /// Same insert-or-update logic as Grabar_IFRS but against conPlanCuentas, normally after
        /// Leer has set _isondatabase. Neither statement writes marcaAnalisis or marcaFlujo, so
        /// those fields are read by Leer but never saved.
        /// </summary>
        public bool Grabar()
        {

            string strsql = "";
            if (_isondatabase)
            {

                strsql = strsql + " UPDATE conPlanCuentas ";
                strsql = strsql + "   SET [periodo] = " + _periodo.ToString();
                strsql = strsql + "  ,[cuenta] = '" + Comillas(_cuenta) + "'";
                strsql = strsql + "  ,[descripcion] ='" + Comillas(_descripcion) + "'";
                strsql = strsql + "  ,[marcaCtacte] = " + _marcaCtacte.ToString();
                strsql = strsql + "  ,[marcaDocumento] = " + _marcaDocumento.ToString();
                strsql = strsql + "  ,[marcaItem] = " + _marcaItem.ToString();
                strsql = strsql + "  ,[marcaMoneda] =" + _marcaMoneda.ToString();
                strsql = strsql + "  ,[marcaNegocio] = " + _marcaNegocio.ToString();
                strsql = strsql + "  ,[tipoAnalisis] = " + _tipoAnalisis.ToString();
                strsql = strsql + "  ,[Ifrs] = '" + Comillas(_ifrs) + "'";
                strsql = strsql + "  ,[ClasForm1847] = '" + Comillas(_clasForm1847) + "'";
                strsql = strsql + "  ,[CodForm22] = '" + Comillas(CodForm22) + "'";
                strsql = strsql + "  ,[Naturaleza] = " + Conversions.ToString(_naturaleza);
                strsql = strsql + "  ,[Clase] = " + Conversions.ToString(_clase);
                strsql = strsql + "  ,[Subclase] = " + Conversions.ToString(_subclase);
                strsql = strsql + "  ,[Imputacion] = " + Conversions.ToString(_imputacion);
                strsql = strsql + "  ,[loging] = 'admin'";
                strsql = strsql + "  ,[logmod] = 'admin'";
                strsql = strsql + "  ,[fecmod] =getdate()";
                strsql = strsql + "    WHERE cuenta = '" + Comillas(_cuenta) + "'";
                strsql = strsql + "    AND periodo= " + Conversions.ToString(_periodo);
            }
            else
            {
                strsql = strsql + " INSERT INTO [conPlanCuentas]";
                strsql = strsql + " ([periodo]";
                strsql = strsql + " ,[cuenta]";
                strsql = strsql + " ,[descripcion]";
                strsql = strsql + " ,[marcaCtacte]";
                strsql = strsql + " ,[marcaDocumento]";
                strsql = strsql + " ,[marcaItem]";
                strsql = strsql + " ,[marcaMoneda]";
                strsql = strsql + " ,[marcaNegocio]";
                strsql = strsql + " ,[tipoAnalisis]";
                strsql = strsql + " ,[Ifrs]";
                strsql = strsql + " ,[ClasForm1847]";
                strsql = strsql + " ,[CodForm22]";
                strsql = strsql + " ,[Naturaleza]";
                strsql = strsql + " ,[Clase]";
                strsql = strsql + " ,[Subclase]";
                strsql = strsql + " ,[Imputacion]";
                strsql = strsql + " ,[loging]";
                strsql = strsql + " ,[fecing]";
                strsql = strsql + " ,[logmod]";
                strsql = strsql + " ,[fecmod])";
                strsql = strsql + " VALUES(";
                strsql = strsql + _periodo.ToString();
                strsql = strsql + ", '" + Comillas(_cuenta) + "'";
                strsql = strsql + ",'" + Comillas(_descripcion) + "'";
                strsql = strsql + " ," + _marcaCtacte.ToString();
                strsql = strsql + " ," + _marcaDocumento.ToString();
                strsql = strsql + " ," + _marcaItem.ToString();
                strsql = strsql + " ," + _marcaMoneda.ToString();
                strsql = strsql + " ," + _marcaNegocio.ToString();
                strsql = strsql + " ," + _tipoAnalisis.ToString();
                strsql = strsql + " ,'" + Comillas(_ifrs) + "'";
                strsql = strsql + " ,'" + Comillas(_clasForm1847) + "'";
                strsql = strsql + " ,'" + Comillas(_codForm22) + "'";
                strsql = strsql + " ," + _naturaleza.ToString();
                strsql = strsql + " ," + _clase.ToString();
                strsql = strsql + " ," + _subclase.ToString();
                strsql = strsql + " ," + _imputacion.ToString();
                strsql = strsql + " ,'" + Comillas(_loging) + "'";
                strsql = strsql + " ,getdate()";
                strsql = strsql + " ,'" + Comillas(_logmod) + "'";
                strsql = strsql + " ,getdate()";
                strsql = strsql + ")";
            }


            _bd.EjecutarSQL(strsql);
            _isondatabase = true;
            return true;
        }
        /// <summary>
        /// Deletes the row for Cuenta and Periodo from conPlanCuentas when tipo is 1 and from
        /// conPlanIFRS for any other value, returning EjecutarSQL's result.
        /// </summary>
        public bool Borrar(int tipo)
        {

            bool resultado = false;
            string strsql;
            if (tipo == 1)
            {
                strsql = " DELETE conPlanCuentas ";
                strsql = strsql + " WHERE  cuenta = '" + Comillas(_cuenta) + "'";
                strsql = strsql + " AND  periodo = " + _periodo.ToString();
            }
            else
            {
                strsql = " DELETE conPlanIFRS ";
                strsql = strsql + " WHERE  cuenta = '" + Comillas(_cuenta) + "'";
                strsql = strsql + " AND  periodo = " + _periodo.ToString();
            }

            resultado = _bd.EjecutarSQL(strsql);
            return resultado;
        }
        /// <summary>
        /// Unlike Borrar, this filters on cuenta only, so the account is removed from conPlanIFRS
        /// in every period. It returns true whatever EjecutarSQL reports.
        /// </summary>
        public bool Borrar_IFRS()
        {

            bool resultado = false;
            string strsql = " DELETE conPlanIFRS ";
            strsql = strsql + " WHERE  cuenta = '" + Comillas(_cuenta) + "'";
            _bd.EjecutarSQL(strsql);
            resultado = true;

            return resultado;
        }
        /// <summary>
        /// Deletes every row with the current Naturaleza, across all periods and accounts; tipo 1
        /// targets conPlanCuentas, any other value conPlanIFRS.
        /// </summary>
        public bool Eliminar_Naturaleza(int tipo)
        {

            bool resultado = false;
            string strsql = Conversions.ToString(Interaction.IIf(tipo == 1, " DELETE conPlanCuentas ", "DELETE conPlanIFRS "));
            strsql = strsql + " WHERE  Naturaleza = " + this._naturaleza.ToString() + "";

            resultado = _bd.EjecutarSQL(strsql);
            return resultado;
        }
        /// <summary>
        /// Narrower than Eliminar_Naturaleza: rows must match both Naturaleza and Clase, again in
        /// every period.
        /// </summary>
        public bool Eliminar_Clase(int tipo)
        {

            bool resultado = false;
            string strsql = Conversions.ToString(Interaction.IIf(tipo == 1, " DELETE conPlanCuentas ", "DELETE conPlanIFRS "));
            strsql = strsql + " WHERE Naturaleza = " + this._naturaleza.ToString() + "";
            strsql = strsql + " AND Clase = " + this._clase.ToString() + "";
            resultado = _bd.EjecutarSQL(strsql);
            return resultado;
        }
        /// <summary>
        /// Narrowest of the three: Naturaleza, Clase and Subclase must all match; Periodo and
        /// Cuenta are not used.
        /// </summary>
        public bool Eliminar_Subclase(int tipo)
        {

            bool resultado = false;
            string strsql = Conversions.ToString(Interaction.IIf(tipo == 1, " DELETE conPlanCuentas ", "DELETE conPlanIFRS "));
            strsql = strsql + " WHERE Naturaleza = " + this._naturaleza.ToString() + "";
            strsql = strsql + " AND Clase = " + this._clase.ToString() + "";
            strsql = strsql + " AND SubClase = " + this._subclase.ToString();
            resultado = _bd.EjecutarSQL(strsql);
            return resultado;
        }
        /// <summary>
        /// Returns true when the account is referenced. With tipo 1 it counts conComprobantes
        /// entries posted to Cuenta in the year equal to Periodo; otherwise it counts
        /// conPlanCuentas rows in that period whose IFRS column holds Cuenta. A count above zero
        /// also sets _isondatabase to true.
        /// </summary>
        public bool Uso(int tipo)
        {
            bool resultado = false;
            string strsql;
            if (tipo == 1)
            {
                strsql = " SELECT COUNT(numero) as Total FROM conComprobantes WHERE cuenta = '" + Comillas(_cuenta) + "'";
                // The 0 placed before the period still gives a valid number: Periodo 2023 produces
                // year(fecha) =02023, which SQL reads as 2023, and Periodo 0 produces =00.
                strsql = strsql + " AND year(fecha) =0" + Conversions.ToString(_periodo);
            }
            else
            {
                strsql = " SELECT COUNT(*) as Total FROM conPlanCuentas WHERE IFRS = '" + Comillas(_cuenta) + "'";
                strsql = strsql + " AND PERIODO =0" + Conversions.ToString(_periodo);
            }
            SqlDataReader rd = _bd.obtenerDatos(strsql);
            if (rd.HasRows)
            {
                rd.Read();
                // Total arrives as a boxed object, so the comparison with 0 is done through the
                // late-bound Visual Basic operator rather than a typed compare.
                if (Operators.ConditionalCompareObjectGreater(rd["Total"], 0, false))
                {
                    resultado = true;
                    _isondatabase = true;
                }

            }
            else
            {
                _isondatabase = false;
                 resultado = false;
            }
            rd.Close();
            _bd.CerrarBD();
            return resultado;

        }
        /// <summary>
        /// Returns true when the chosen table has at least one account. tipo 1 selects
        /// conPlanCuentas and any other value conPlanifrs. The periodo argument only decides
        /// whether a period filter is added; the period compared is the Periodo property, so e.g.
        /// Existen(5, 1) with Periodo 2023 tests for rows of 2023.
        /// </summary>
        public bool Existen(int periodo, int tipo)
        {
           
            bool resultado = false;
            string strsql;

            // This assignment is always replaced by one of the branches below, which cover every
            // tipo and periodo combination.
            if (periodo == 0)
                strsql = " SELECT top 1 cuenta FROM conPlanCuentas";
            if (tipo == 1)
                if (periodo == 0)
                    strsql = " SELECT top 1 cuenta FROM conPlanCuentas";
                else
                {
                    strsql = " SELECT top 1 cuenta FROM conPlanCuentas WHERE periodo = " + Conversions.ToString(this._periodo);
  
                }
            else
            {
                if (periodo == 0)
                    strsql = " SELECT top 1 cuenta FROM conPlanifrs";
                else
                {
                    strsql = " SELECT top 1 cuenta FROM conPlanifrs WHERE periodo = " + Conversions.ToString(this._periodo);

                }
            }


            // Only the presence of a row matters; a hit leaves _isondatabase unchanged, while no
            // rows clears it.
            SqlDataReader rd = _bd.obtenerDatos(strsql);
            if (rd.HasRows)
                resultado = true;
            else
            {
                _isondatabase = false;
                 resultado = false;
            }
            rd.Close();
            _bd.CerrarBD();
            return resultado;

        }
    }
}
