/*
 * Keeps one customer of the conCtacte table in memory, together with one of its branches in
 * ConSucursales and one dispatch address in condirecciones, and reads and writes them through the
 * _bd object built from a connection string. The Leer methods fill fields from the first matching
 * row. The Grabar methods build UPDATE or INSERT text from those fields, and the Borrar methods
 * delete by the customer key. All three record kinds share the _isondatabase flag, so the last
 * read or write decides whether the next save updates or inserts. Further methods run stored
 * procedures for usage counts, region lookup and server file and folder tasks.
 */
using System;
using System.Linq;
using Finanzas;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Finanzas
{
    public class Clientes
    {
        /// <summary>
        /// Goes into every UPDATE and INSERT without quotes or a leading 0, so it must hold numeric
        /// SQL text such as 1 before any save. _plapag and _plapagProv are written the same way
        /// except in the INSERT of Grabar. _status is written this way in the UPDATE statements.
        /// </summary>
        string _tipo;
        string _rutcte;
        string _codcte;
        string _codsuc;
        string _coddes;
        string _nomsuc;
        string _digcte;
        string _nomcte;
        string _dircte;
        /// <summary>
        /// _comcte, _ciucte and _regcte are ints. Saves mostly write them as "0" followed by the
        /// number, so 13 becomes 013, which SQL reads as 13. leer_comuna uses _comcte as the
        /// IdComuna key.
        /// </summary>
        int    _comcte;
        int    _ciucte;
        int    _regcte;
        string _dirdes;
        string _comdes;
        string _ciudes;
        string _regdes;
        string _foncte1;
        string _foncte2;
        string _faxcte1;
        string _emacte;
        string _gircte;
        string _codpag;
        string _plapag;
        string _plapagProv;
        string _coment;
        string _bancopago;
        string _cuentapago;
        string _tipoCuenta;
        string _cuentaclientes;
        string _status;
        string _fecsta;
        string _motivo;
        /// <summary>
        /// _maxcred and _uticred hold numbers as text. Most saves put a 0 in front, so null or
        /// empty text becomes 0 and "1500" becomes 01500.
        /// </summary>
        string _maxcred;
        string _uticred;
        string _discred;
        string _ingcte;
        string _codlis;
        string _codven;
        string _codcen;
        string _cobrador;
        string _dirsuc;
        string _comsuc;
        string _ciusuc;
        string _regsuc;
        string _fonsuc;
        string _faxsuc;
        /// <summary>
        /// _nomreg, _nomcom and _nomciu hold names rather than codes. Grabar_Cliente writes them
        /// into regdes, comdes and ciudes of the new dispatch address, and leer_comuna fills
        /// _nomcom.
        /// </summary>
        string _nomreg;
        string _nomcom;
        string _nomciu;
        string _ciudad;
        /// <summary>
        /// Leer sets this to the text -1 when the column is null. Grabar_Cliente writes it back as
        /// 0 followed by the value, giving 0-1, which SQL evaluates to -1.
        /// </summary>
        string _medpag;
        /// <summary>
        /// Read only by Region_PorComuna, as the comuna key passed to the stored procedure.
        /// </summary>
        string _idcomuna;
        string _ctacontable;
        string _pagocliente;

        /// <summary>
        /// Created in the constructor and used by every method that touches the database. Leer,
        /// LeerNombre and Grabar_CtaCte_ObtenerRRHH also call its CerrarBD after their statement.
        /// </summary>
        BD _bd;
        /// <summary>
        /// Set true when a read finds a row or a save succeeds, and also after any GrabarDespacho
        /// call. Set false by the Borrar methods and by reads that find nothing. Every Grabar
        /// method checks it to choose between UPDATE and INSERT. Because the customer, branch and
        /// address methods share this one flag, reading a missing branch after Leer makes the next
        /// customer save try an INSERT.
        /// </summary>
        bool _isondatabase;
        string _grupo1;
        string _grupo2;
        string _grupo3;
        string _hcpago;
        string _hrcheque;
        string _tipocliente;
     
        #region CONSTRUCTOR
        /// <summary>
        /// Only _cuentapago starts as empty text; every other text field starts null. Inside quotes
        /// a null reaches SQL as '', and after a 0 prefix it reaches SQL as 0.
        /// </summary>
        public Clientes(string strCon)
        {
            _cuentapago="";
            _bd = new BD(strCon);
        }
        #endregion
        #region PROPIEDADES PUBLICAS
        public string tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
        public string codcte
        {
            get { return _codcte; }
            set { _codcte = value; }
        }
        public string codsuc
        {
            get { return _codsuc; }
            set { _codsuc = value; }
        }
        public string coddes
        {
            get { return _coddes; }
            set { _coddes = value; }
        }
        public string nomsuc
        {
            get { return _nomsuc; }
            set { _nomsuc = value; }
        }
        public string nomcte
        {
            get { return _nomcte; }
            set { _nomcte = value; }
        }
        public string rutcte
        {
            get { return _rutcte; }
            set { _rutcte = value; }
        }
        public string digcte
        {
            get { return _digcte; }
            set { _digcte = value; }
        }
        public string dircte
        {
            get { return _dircte; }
            set { _dircte = value; }
        }
        public string dirsuc
        {
            get { return _dirsuc; }
            set { _dirsuc = value; }
        }
        public string comsuc
        {
            get { return _comsuc; }
            set { _comsuc = value; }
        }
        public string ciusuc
        {
            get { return _ciusuc; }
            set { _ciusuc = value; }
        }
        public string regsuc
        {
            get { return _regsuc; }
            set { _regsuc = value; }
        }
        public string comdes
        {
            get { return _comdes; }
            set { _comdes = value; }
        }
        public string ciudes
        {
            get { return _ciudes; }
            set { _ciudes = value; }
        }
        public string regdes
        {
            get { return _regdes; }
            set { _regdes = value; }
        }
        public string fonsuc
        {
            get { return _fonsuc; }
            set { _fonsuc = value; }
        }
        public string faxsuc
        {
            get { return _faxsuc; }
            set { _faxsuc = value; }
        }
        public string dirdes
        {
            get { return _dirdes; }
            set { _dirdes = value; }
        }
        public string gircte
        {
            get { return _gircte; }
            set { _gircte = value; }
        }
        public int comcte
        {
            get { return _comcte; }
            set { _comcte = value; }
        }
        public int ciucte
        {
            get { return _ciucte; }
            set { _ciucte = value; }
        }
        public int regcte
        {
            get { return _regcte; }
            set { _regcte = value; }
        }
        public string foncte1
        {
            get { return _foncte1; }
            set { _foncte1 = value; }
        }
        public string foncte2
        {
            get { return _foncte2; }
            set { _foncte2 = value; }
        }
        public string emacte
        {
            get { return _emacte; }
            set { _emacte = value; }
        }
        public string faxcte1
        {
            get { return _faxcte1; }
            set { _faxcte1 = value; }
        }
        public string codpag
        {
            get { return _codpag; }
            set { _codpag = value; }
        }
        public string plapag
        {
            get { return _plapag; }
            set { _plapag = value; }
        }
        public string plapagProv
        {
            get { return _plapagProv; }
            set { _plapagProv = value; }
        }
        public string coment
        {
            get { return _coment; }
            set { _coment = value; }
        }
        public string bancopago
        {
            get { return _bancopago; }
            set { _bancopago = value; }
        }
        public string cuentapago
        {
            get { return _cuentapago; }
            set { _cuentapago = value; }
        }
        public string cuentaclientes
        {
            get { return _cuentaclientes; }
            set { _cuentaclientes = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string fecsta
        {
            get { return _fecsta; }
            set { _fecsta = value; }
        }
        public string motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }
        public string maxcred
        {
            get { return _maxcred; }
            set { _maxcred = value; }
        }
        public string uticred
        {
            get { return _uticred; }
            set { _uticred = value; }
        }
        public string discred
        {
            get { return _discred; }
            set { _discred = value; }
        }
        public string ingcte
        {
            get { return _ingcte; }
            set { _ingcte = value; }
        }
        public string codlis
        {
            get { return _codlis; }
            set { _codlis = value; }
        }
        public string codcen
        {
            get { return _codcen; }
            set { _codcen = value; }
        }
        public string codven
        {
            get { return _codven; }
            set { _codven = value; }
        }
        public string cobrador
        {
            get { return _cobrador; }
            set { _cobrador = value; }
        }
        public string nomreg
        {
            get { return _nomreg; }
            set { _nomreg = value; }
        }
        public string nomcom
        {
            get { return _nomcom; }
            set { _nomcom = value; }
        }
        public string nomciu
        {
            get { return _nomciu; }
            set { _nomciu = value; }
        }
        public string ciudad
        {
            get { return _ciudad; }
            set { _ciudad = value; }
        }
        public string medpag
        {
            get { return _medpag; }
            set { _medpag = value; }
        }
        public string idcomuna
        {
            get { return _idcomuna; }
            set { _idcomuna = value; }
        }
        public string ctacontable
        {
            get { return _ctacontable; }
            set { _ctacontable = value; }
        }
        public string grupo1
        {
            get { return _grupo1; }
            set { _grupo1 = value; }
        }
        public string grupo2
        {
            get { return _grupo2; }
            set { _grupo2 = value; }
        }
        public string grupo3
        {
            get { return _grupo3; }
            set { _grupo3 = value; }
        }
        public string pagocliente
        {
            get { return _pagocliente; }
            set { _pagocliente = value; }
        }
        public string hcpago
        {
            get { return _hcpago; }
            set { _hcpago = value; }
        }
        public string hrcheque
        {
            get { return _hrcheque; }
            set { _hrcheque = value; }
        }
        public string tipocliente
        {
            get { return _tipocliente; }
            set { _tipocliente = value; }
        }
        /// <summary>
        /// Leer sets the backing field to empty text when the tipocuenta column is null, so after a
        /// successful Leer this is never null.
        /// </summary>
        public string TipoCuenta
        {
            get { return _tipoCuenta; }
            set { _tipoCuenta = value; }
        }
        #endregion
        #region METODOS PUBLICOS
        /// <summary>
        /// Loads every conCtacte column for the current rutcte into the fields and returns true
        /// when a row is found. An empty or null rutcte returns false without a query and leaves
        /// _isondatabase as it was. A null column keeps the field's previous value, except medpag,
        /// which becomes -1, and tipocuenta, which becomes empty text. So reading a second customer
        /// into the same object keeps earlier values wherever the new row has nulls.
        /// </summary>
        public bool Leer()
        {
            bool IsValid=(false);
            String sql;
            sql = " SELECT * FROM conCtacte ";
            sql = sql + " WHERE rutcte = @rutcte";
            if (!string.IsNullOrEmpty(_rutcte))
            {
                SqlDataReader dr = _bd.obtenerDatos(sql, Clave());                
                // With no reader back, the customer counts as absent, and neither the reader nor
                // the database is closed.
                if (Information.IsNothing(dr))
                {
                    _isondatabase=false;
                    IsValid=(false);
                }
                else
                {
                    // Only the first row is read, so any further rows with the same rutcte are
                    // ignored.
                    if (dr.Read())
                    {
                        if (Information.IsDBNull(dr["tipo"]) == false)
                            _tipo = Conversions.ToString(dr["tipo"]);
                        if (Information.IsDBNull(dr["nomcte"]) == false)
                            _nomcte = Conversions.ToString(dr["nomcte"]);
                        if (Information.IsDBNull(dr["codcte"]) == false)
                            _codcte = Conversions.ToString(dr["codcte"]);
                        if (Information.IsDBNull(dr["digcte"]) == false) 
                            _digcte = Conversions.ToString(dr["digcte"]);
                        if (Information.IsDBNull(dr["dircte"]) == false)
                            _dircte = Conversions.ToString(dr["dircte"]);
                        // These three columns are converted with Conversions.ToInteger, which
                        // throws if the stored value cannot be read as an integer.
                        if(Information.IsDBNull(dr["comcte"]) == false)
                            _comcte = Conversions.ToInteger(dr["comcte"]);
                        if(Information.IsDBNull(dr["ciucte"]) == false)
                            _ciucte = Conversions.ToInteger(dr["ciucte"]);
                        if(Information.IsDBNull(dr["regcte"]) == false)
                            _regcte = Conversions.ToInteger(dr["regcte"]);
                        if (Information.IsDBNull(dr["foncte1"]) == false)
                            _foncte1 = Conversions.ToString(dr["foncte1"]);
                        if(Information.IsDBNull(dr["foncte2"]) == false)
                            _foncte2 = Conversions.ToString(dr["foncte2"]);
                        if(Information.IsDBNull(dr["faxcte1"]) == false)
                            _faxcte1 = Conversions.ToString(dr["faxcte1"]);
                        if(Information.IsDBNull(dr["emacte"]) == false)
                            _emacte = Conversions.ToString(dr["emacte"]);
                        if(Information.IsDBNull(dr["gircte"]) == false)
                            _gircte = Conversions.ToString(dr["gircte"]);
                        if(Information.IsDBNull(dr["coment"]) == false)
                            _coment = Conversions.ToString(dr["coment"]);
                        if(Information.IsDBNull(dr["codpag"]) == false)
                            _codpag = Conversions.ToString(dr["codpag"]);
                        if(Information.IsDBNull(dr["plapag"]) == false)
                            _plapag = Conversions.ToString(dr["plapag"]);
                        if (Information.IsDBNull(dr["plapagProV"]) == false)
                            _plapagProv = Conversions.ToString(dr["plapagProV"]);
                        if(Information.IsDBNull(dr["cuentapago"]) == false)
                            _cuentapago = Conversions.ToString(dr["cuentapago"]);
                        if(Information.IsDBNull(dr["cuentaclientes"]) == false)
                            _cuentaclientes = Conversions.ToString(dr["cuentaclientes"]);
                        if(Information.IsDBNull(dr["status"]) == false)
                            _status = Conversions.ToString(dr["status"]);
                        if(Information.IsDBNull(dr["fecsta"]) == false)
                            _fecsta = Conversions.ToString(dr["fecsta"]);
                        if(Information.IsDBNull(dr["motivo"]) == false)
                            _motivo = Conversions.ToString(dr["motivo"]);
                        if(Information.IsDBNull(dr["maxcred"]) == false)
                            _maxcred = Conversions.ToString(dr["maxcred"]);
                        if(Information.IsDBNull(dr["uticred"]) == false)
                            _uticred = Conversions.ToString(dr["uticred"]);
                        if(Information.IsDBNull(dr["discred"]) == false)
                            _discred = Conversions.ToString(dr["discred"]);
                        if(Information.IsDBNull(dr["ingcte"]) == false)
                            _ingcte = Conversions.ToString(dr["ingcte"]);
                        if(Information.IsDBNull(dr["codlis"]) == false)
                            _codlis = Conversions.ToString(dr["codlis"]);
                        if(Information.IsDBNull(dr["codcen"]) == false)
                            _codcen = Conversions.ToString(dr["codcen"]);
                        if(Information.IsDBNull(dr["codven"]) == false)
                            _codven = Conversions.ToString(dr["codven"]);
                        if(Information.IsDBNull(dr["cobrador"]) == false)
                            _cobrador = Conversions.ToString(dr["cobrador"]);
                        // A null medpag does not keep the old value; it is replaced with the text
                        // -1.
                        if (Information.IsDBNull(dr["medpag"]) == false)
                            _medpag = Conversions.ToString(dr["medpag"]);
                        else
                        { _medpag = Conversions.ToString(-1); }
                        if (Information.IsDBNull(dr["ciudad"]) == false)
                            _ciudad = Conversions.ToString(dr["ciudad"]);
                        if (Information.IsDBNull(dr["ctacontable"]) == false)
                            _ctacontable = Conversions.ToString(dr["ctacontable"]);
                        if (Information.IsDBNull(dr["grupo1"]) == false)
                            _grupo1 = Conversions.ToString(dr["grupo1"]);
                        if (Information.IsDBNull(dr["grupo2"]) == false)
                            _grupo2 = Conversions.ToString(dr["grupo2"]);
                        if (Information.IsDBNull(dr["grupo3"]) == false)
                            _grupo3 = Conversions.ToString(dr["grupo3"]);
                        if (Information.IsDBNull(dr["pagocliente"]) == false)
                            _pagocliente = Conversions.ToString(dr["pagocliente"]);
                        if (Information.IsDBNull(dr["hcpago"]) == false)
                            _hcpago = Conversions.ToString(dr["hcpago"]);
                        if (Information.IsDBNull(dr["hrcheque"]) == false)
                            _hrcheque = Conversions.ToString(dr["hrcheque"]);
                        if (Information.IsDBNull(dr["tipocliente"]) == false)
                            _tipocliente = Conversions.ToString(dr["tipocliente"]);
                        if (Information.IsDBNull(dr["tipocuenta"]) == false)
                            _tipoCuenta = Conversions.ToString(dr["tipocuenta"]);
                        else { _tipoCuenta = ""; }
                        if (Information.IsDBNull(dr["bancopago"]) == false)
                            _bancopago = Conversions.ToString(dr["bancopago"]);
                        if (Information.IsDBNull(dr["cuentapago"]) == false)
                            _cuentapago = Conversions.ToString(dr["cuentapago"]);
                        _isondatabase=true;
                        IsValid=(true);
                    }
                    else
                    {
                        _isondatabase=false;
                        IsValid=(false);
                    }
                    // Both the reader close and _bd.CerrarBD happen only when a reader came back,
                    // whether or not a row was found.
                    dr.Close();
                    _bd.CerrarBD();
                }
            }
            return IsValid;
        }
        /// <summary>
        /// Saves the customer with the narrower column set. When the flag is set it runs an UPDATE
        /// by rutcte. Otherwise it runs an INSERT that also adds a head-office branch and a
        /// dispatch address for the same rutcte. It writes medpag, which Grabar does not, but it
        /// leaves out grupo1 to grupo3, cuentaclientes, pagocliente, hcpago, hrcheque, tipocliente,
        /// bancopago, cuentapago and tipocuenta. It returns true only when the last statement
        /// succeeds, and sets the flag then.
        /// </summary>
        public bool Grabar_Cliente()
        {
            bool IsValid=(false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " UPDATE conCtacte ";
                sql = sql + " SET    nomcte  = '" + EscaparTexto(_nomcte) + "'";
                // codcte is bound here through the @codcte parameter from Clave(), while every
                // INSERT puts it into the text as a quoted literal.
                sql = sql + "       ,codcte  =  @codcte";
                sql = sql + "       ,tipo    =  " + _tipo;
                sql = sql + "       ,digcte  = '" + EscaparTexto(_digcte) + "'";
                sql = sql + "       ,dircte  = '" + EscaparTexto(_dircte) + "'";
                sql = sql + "       ,gircte  = '" + EscaparTexto(_gircte) + "'";
                // The leading 0 turns an int such as 7 into 07, which SQL reads as 7. A negative
                // value such as -2 becomes 0-2, which still evaluates to -2.
                sql = sql + "       ,comcte  =  0" + Conversions.ToString(_comcte);
                sql = sql + "       ,ciucte  =  0" + Conversions.ToString(_ciucte);
                sql = sql + "       ,regcte  =  0" + Conversions.ToString(_regcte);
                sql = sql + "       ,foncte1 = '" + EscaparTexto(_foncte1) + "'";
                sql = sql + "       ,foncte2 = '" + EscaparTexto(_foncte2) + "'";
                sql = sql + "       ,faxcte1 = '" + EscaparTexto(_faxcte1) + "'";
                sql = sql + "       ,emacte  = '" + EscaparTexto(_emacte) + "'";
                sql = sql + "       ,codpag  = 0" + _codpag;
                sql = sql + "       ,plapag  = " + _plapag;
                sql = sql + "       ,plapagProv  = " + _plapagProv;
                sql = sql + "       ,coment  = '" + EscaparTexto(_coment) + "'";
                sql = sql + "       ,status  = " + _status;
                sql = sql + "       ,fecsta  = '" + EscaparTexto(_fecsta) + "'";
                sql = sql + "       ,motivo  = '" + EscaparTexto(_motivo) + "'";
                sql = sql + "       ,maxcred = 0" + _maxcred;
                sql = sql + "       ,uticred = 0" + _uticred;
                sql = sql + "       ,ingcte = '" + EscaparTexto(_ingcte) + "'";
                sql = sql + "       ,codlis = 0" + _codlis;
                sql = sql + "       ,codven = 0" + _codven;
                sql = sql + "       ,codcen = 0" + _codcen;            
                sql = sql + "       ,cobrador = 0" + _cobrador;
                sql = sql + "       ,ctacontable = '" + EscaparTexto(ctacontable) + "'";
                sql = sql + "       ,medpag = 0"  + _medpag;               
                // Each update stamps logmod with MdlVariables.login_id and fecmod with the
                // server's GETDATE().
                sql = sql + "       ,logmod = '" + MdlVariables.login_id + "'";
                sql = sql + "       ,ciudad = '" + EscaparTexto(_ciudad) + "'";
                sql = sql + "       ,fecmod = GETDATE()";             
                sql = sql + " WHERE  rutcte  =  @rutcte";
                // On failure the result stays false and _isondatabase stays true, because it was
                // already true to reach this branch.
                if(_bd.EjecutarSQL(sql, Clave()) == true)
                {
                    _isondatabase = true;
                    IsValid = (true);
                }
            }
            else
            {
                // New customer: the conCtacte row goes in first. If it fails, the method returns
                // false before the branch and address inserts are tried.
                sql = " INSERT INTO conCtacte (rutcte ";
                sql = sql + ",codcte ";
                sql = sql + ",nomcte ";
                sql = sql + ",digcte ";
                sql = sql + ",dircte ";
                sql = sql + ",gircte ";
                sql = sql + ",comcte ";
                sql = sql + ",ciucte ";
                sql = sql + ",regcte ";
                sql = sql + ",foncte1 ";
                sql = sql + ",foncte2 ";
                sql = sql + ",faxcte1 ";
                sql = sql + ",emacte ";
                sql = sql + ",codpag ";
                sql = sql + ",plapag ";
                sql = sql + ",plapagProv ";
                sql = sql + ",coment ";
                sql = sql + ",tipo ";
                sql = sql + ",status ";
                sql = sql + ",fecsta ";
                sql = sql + ",motivo ";
                sql = sql + ",maxcred ";
                sql = sql + ",uticred ";
                sql = sql + ",ingcte ";
                sql = sql + ",codlis ";
                sql = sql + ",codven ";
                sql = sql + ",codcen ";                
                sql = sql + ",cobrador ";
                sql = sql + ",medpag ";
                sql = sql + ",ctacontable ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",ciudad ";
                sql = sql + ",fecmod ";
                sql = sql + ")";
                sql = sql + " VALUES ( @rutcte";
                sql = sql + "        , '" + EscaparTexto(_codcte) + "'";
                sql = sql + "        , '" + EscaparTexto(_nomcte) + "'";
                sql = sql + "        , '" + EscaparTexto(_digcte) + "'";
                sql = sql + "        , '" + EscaparTexto(_dircte) + "'";
                sql = sql + "        , '" + EscaparTexto(_gircte) + "'";
                sql = sql + "        , 0" + Conversions.ToString(_comcte);
                sql = sql + "        , 0" + Conversions.ToString(_ciucte);
                sql = sql + "        , 0" + Conversions.ToString(_regcte);
                sql = sql + "        , '" + EscaparTexto(_foncte1) + "'";
                sql = sql + "        , '" + EscaparTexto(_foncte2) + "'";
                sql = sql + "        , '" + EscaparTexto(_faxcte1) + "'";
                sql = sql + "        , '" + EscaparTexto(_emacte) + "'";
                sql = sql + "        , 0" + _codpag;
                sql = sql + "        , " + _plapag;
                sql = sql + "        , " + _plapagProv;
                sql = sql + "        , '" + EscaparTexto(_coment) + "'";
                sql = sql + "        , " + _tipo;
                // status is inserted as the constant 0, whatever _status holds.
                sql = sql + "        , 0";
                sql = sql + "        , '" + EscaparTexto(_fecsta) + "'";
                sql = sql + "        , '" + EscaparTexto(_motivo) + "'";
                sql = sql + "        , 0" + _maxcred;
                sql = sql + "        , 0" + _uticred;
                sql = sql + "        , '" + EscaparTexto(_ingcte) + "'";
                sql = sql + "        , 0" + _codlis;
                sql = sql + "        , 0" + _codven;
                sql = sql + "        , 0" + _codcen;                
                sql = sql + "        , 0" + _cobrador;               
                sql = sql + "        , 0" + _medpag;
                sql = sql + "        , '" + EscaparTexto(_ctacontable) + "'";
                // loging and logmod both get the current login, and fecing and fecmod both get
                // GETDATE(), so a new row starts with matching creation and change stamps.
                sql = sql + "        , '" + MdlVariables.login_id + "'";               
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        ,'" + EscaparTexto(_ciudad) + "'";
                sql = sql + "        , GETDATE()";               
                sql = sql + ")";
                if (!_bd.EjecutarSQL(sql, Clave())) return false;

                // Adds branch 1, named CASA MATRIZ, from the customer's own data. dirdes and
                // dirsuc both get _dircte, and it also copies the comuna, city and region codes,
                // the first phone and fax, and the city text. The int codes go in without the 0
                // prefix.
                sql = " INSERT INTO ConSucursales (";
                sql = sql + "rutcte ";
                sql = sql + ",codsuc ";
                sql = sql + ",nomsuc ";
                sql = sql + ",dirdes ";
                sql = sql + ",dirsuc ";
                sql = sql + ",comsuc ";
                sql = sql + ",ciusuc ";
                sql = sql + ",regsuc ";
                sql = sql + ",fonsuc ";
                sql = sql + ",faxsuc ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                sql = sql + ",ciudad ";
                sql = sql + ")";
                sql = sql + " VALUES ( ";
                sql = sql + "          @rutcte";
                sql = sql + "        ,1" ;
                sql = sql + "        ,'CASA MATRIZ'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        , " + Conversions.ToString(_comcte);
                sql = sql + "        , " + Conversions.ToString(_ciucte);
                sql = sql + "        , " + Conversions.ToString(_regcte);
                sql = sql + "        ,'" + EscaparTexto(_foncte1) + "'";
                sql = sql + "        ,'" + EscaparTexto(_faxcte1) + "'";
                sql = sql + "        , '" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + EscaparTexto(_ciudad) + "'";
                sql = sql + ")";
                // The result of the branch insert is not checked. The method's result depends only
                // on the address insert that follows.
                _bd.EjecutarSQL(sql, Clave());

                // The dispatch address takes the customer's address plus the names in _nomcom,
                // _nomciu and _nomreg, not the int codes. Those name fields therefore have to be
                // set before a new customer is saved, or empty text is stored.
                sql = " INSERT INTO condirecciones (";
                sql = sql + "rutcte ";
                sql = sql + ",dirdes ";
                sql = sql + ",comdes ";
                sql = sql + ",ciudes ";
                sql = sql + ",regdes ";
                sql = sql + ")";
                sql = sql + " VALUES ( ";
                sql = sql + "         @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomcom) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomciu) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomreg) + "'";
                sql = sql + ")";
                if (_bd.EjecutarSQL(sql, Clave()) == true)
                {
                    _isondatabase = true;
                    IsValid = (true);
                }
            }
            return IsValid;
        }
        /// <summary>
        /// Saves the customer with the wider column set, including grupo1 to grupo3,
        /// cuentaclientes, pagocliente, hcpago, hrcheque, tipocliente, bancopago, cuentapago and
        /// tipocuenta, but not medpag. It builds one statement, an UPDATE by rutcte or an INSERT
        /// depending on _isondatabase, and runs it once. No branch or address rows are added. It
        /// returns false on failure and leaves the flag alone; on success it sets the flag.
        /// </summary>
        public bool Grabar()
        {
            String sql;
            if (_isondatabase == true)
            {
                sql = " UPDATE conCtacte ";
                sql = sql + " SET    nomcte  = '" + EscaparTexto(_nomcte) + "'";
                sql = sql + "       ,codcte  =  @codcte";
                sql = sql + "       ,tipo    =  " + _tipo;
                sql = sql + "       ,digcte  = '" + EscaparTexto(_digcte) + "'";
                sql = sql + "       ,dircte  = '" + EscaparTexto(_dircte) + "'";
                sql = sql + "       ,gircte  = '" + EscaparTexto(_gircte) + "'";
                sql = sql + "       ,comcte  =  0" + Conversions.ToString(_comcte);
                sql = sql + "       ,ciucte  =  0" + Conversions.ToString(_ciucte);
                sql = sql + "       ,regcte  =  0" + Conversions.ToString(_regcte);
                sql = sql + "       ,foncte1 = '" + EscaparTexto(_foncte1) + "'";
                sql = sql + "       ,foncte2 = '" + EscaparTexto(_foncte2) + "'";
                sql = sql + "       ,faxcte1 = '" + EscaparTexto(_faxcte1) + "'";
                sql = sql + "       ,emacte  = '" + EscaparTexto(_emacte) + "'";
                sql = sql + "       ,codpag  = 0" + _codpag;
                sql = sql + "       ,plapag  = " + _plapag;
                sql = sql + "       ,plapagpROV  = " + _plapagProv;
                sql = sql + "       ,coment  = '" + EscaparTexto(_coment) + "'";
                sql = sql + "       ,status  = " + _status;
                sql = sql + "       ,fecsta  = '" + EscaparTexto(_fecsta) + "'";
                sql = sql + "       ,motivo  = '" + EscaparTexto(_motivo) + "'";
                // In this UPDATE, maxcred and uticred go in bare, so both must hold numeric text.
                // The INSERT below puts a 0 in front of them.
                sql = sql + "       ,maxcred = " + _maxcred;
                sql = sql + "       ,uticred = " + _uticred;
                sql = sql + "       ,ingcte = '" + EscaparTexto(_ingcte) + "'";
                sql = sql + "       ,codlis = 0" + _codlis;
                sql = sql + "       ,codven = 0" + _codven;
                sql = sql + "       ,codcen = 0" + _codcen;
                // The three group codes and cuentaclientes are numeric columns written with a 0
                // prefix: null or empty gives 0, and "12" gives 012.
                sql = sql + "       ,grupo1 = 0" + _grupo1;
                sql = sql + "       ,grupo2 = 0" + _grupo2;
                sql = sql + "       ,grupo3 = 0" + _grupo3;
                sql = sql + "       ,cuentaclientes = 0" + _cuentaclientes;
                sql = sql + "       ,cobrador = 0" + _cobrador;
                sql = sql + "       ,ctacontable = '" + EscaparTexto(ctacontable) + "'";
                sql = sql + "       ,pagocliente = '" + EscaparTexto(pagocliente) + "'";
                sql = sql + "       ,logmod = '" + MdlVariables.login_id + "'";
                sql = sql + "       ,fecmod = GETDATE()";
                sql = sql + "       ,ciudad = '" + EscaparTexto(_ciudad) + "'";
                sql = sql + "       ,hcpago = '" + EscaparTexto(_hcpago) + "'";
                sql = sql + "       ,hrcheque = '" + EscaparTexto(_hrcheque) + "'";
                // tipocliente is quoted text in this UPDATE but 0-prefixed and unquoted in the
                // INSERT below. For a new customer it must therefore hold digits or be empty.
                sql = sql + "       ,tipocliente = '" + EscaparTexto(_tipocliente) + "'";
                sql = sql + "       ,bancopago = 0" + _bancopago;
                sql = sql + "       ,cuentapago = '" + EscaparTexto(_cuentapago) + "'";
                sql = sql + "       ,tipocuenta = '" + EscaparTexto(_tipoCuenta) + "'";
                sql = sql + " WHERE  rutcte  =  @rutcte";
            }
            else
            {
                sql = " INSERT INTO conCtacte (rutcte ";
                sql = sql + ",codcte ";
                sql = sql + ",nomcte ";
                sql = sql + ",digcte ";
                sql = sql + ",dircte ";
                sql = sql + ",gircte ";
                sql = sql + ",comcte ";
                sql = sql + ",ciucte ";
                sql = sql + ",regcte ";
                sql = sql + ",foncte1 ";
                sql = sql + ",foncte2 ";
                sql = sql + ",faxcte1 ";
                sql = sql + ",emacte ";
                sql = sql + ",codpag ";
                sql = sql + ",plapag ";
                sql = sql + ",plapagProv ";
                sql = sql + ",coment ";
                sql = sql + ",tipo ";
                sql = sql + ",status ";
                sql = sql + ",fecsta ";
                sql = sql + ",motivo ";
                sql = sql + ",maxcred ";
                sql = sql + ",uticred ";
                sql = sql + ",ingcte ";
                sql = sql + ",codlis ";
                sql = sql + ",codven ";
                sql = sql + ",codcen ";
                sql = sql + ",cuentaclientes ";
                sql = sql + ",cobrador ";
                sql = sql + ",grupo1 ";
                sql = sql + ",grupo2 ";
                sql = sql + ",grupo3 ";
                sql = sql + ",ctacontable ";
                sql = sql + ",pagocliente ";
                sql = sql + ",loging ";
                sql = sql + ",ciudad ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                // Column order must match the VALUES list: hrcheque comes before hcpago in both
                // lists, and tipocliente follows them.
                sql = sql + ",hrcheque ";
                sql = sql + ",hcpago";
                sql = sql + ",tipocliente";
                sql = sql + ",bancopago ";
                sql = sql + ",cuentapago ";
                sql = sql + ",tipocuenta ";
                sql = sql + ")";
                sql = sql + " VALUES ( @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_codcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_digcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_gircte) + "'";
                sql = sql + "        , 0" + Conversions.ToString(_comcte);
                sql = sql + "        , 0" + Conversions.ToString(_ciucte);
                sql = sql + "        , 0" + Conversions.ToString(_regcte);
                sql = sql + "        ,'" + EscaparTexto(_foncte1) + "'";
                sql = sql + "        ,'" + EscaparTexto(_foncte2) + "'";
                sql = sql + "        ,'" + EscaparTexto(_faxcte1) + "'";
                sql = sql + "        ,'" + EscaparTexto(_emacte) + "'";
                sql = sql + "        , 0" + _codpag;
                // plapag, plapagProv and status get a 0 prefix in this INSERT, so empty values
                // become 0. The UPDATE above writes them bare.
                sql = sql + "        , 0" + _plapag;
                sql = sql + "        , 0" + _plapagProv;
                sql = sql + "        ,'" + EscaparTexto(_coment) + "'";
                sql = sql + "        , " + _tipo;
                sql = sql + "        , 0" + _status;
                sql = sql + "        ,'" + EscaparTexto(_fecsta) + "'";
                sql = sql + "        ,'" + EscaparTexto(_motivo) + "'";
                sql = sql + "        , 0" + _maxcred;
                sql = sql + "        , 0" + _uticred;
                sql = sql + "        ,'" + EscaparTexto(_ingcte) + "'";
                sql = sql + "        ,0" + _codlis;
                sql = sql + "        ,0" + _codven;
                sql = sql + "        ,0" + _codcen;
                sql = sql + "        ,0" + _cuentaclientes;
                sql = sql + "        ,0" + _cobrador;
                sql = sql + "        , 0" + _grupo1;
                sql = sql + "        , 0" + _grupo2;
                sql = sql + "        , 0" + _grupo3;
                sql = sql + "        ,'" + EscaparTexto(_ctacontable) + "'";
                sql = sql + "        ,'" + EscaparTexto(_pagocliente) + "'";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        ,'" + EscaparTexto(_ciudad) + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "       ,'" + EscaparTexto(_hrcheque) + "'";
                sql = sql + "       ,'" + EscaparTexto(_hcpago) + "'";
                sql = sql + "        , 0" + _tipocliente;
                sql = sql + "        ,0" + _bancopago;
                sql = sql + "        ,'" + EscaparTexto(_cuentapago) + "'";
                sql = sql + "        ,'" + EscaparTexto(_tipoCuenta) + "'";    
                sql = sql + ")";
            }
            // One execution serves both branches, and only a successful one marks the customer as
            // stored.
            if (!_bd.EjecutarSQL(sql, Clave())) return false;
            _isondatabase = true;

            return true;
        }
        /// <summary>
        /// Inserts a new customer with only codcte, nomcte, digcte, dircte, gircte, the comuna,
        /// city and region codes, foncte1, emacte and the audit columns. When the flag says the row
        /// already exists, no SQL is run and true is returned, so this method never updates an
        /// existing customer.
        /// </summary>
        public bool Grabar_Basico()
        {
            String sql = null;
            if (_isondatabase == false)
            {
                sql = " INSERT INTO conCtacte (rutcte ";
                sql = sql + ",codcte ";
                sql = sql + ",nomcte ";
                sql = sql + ",digcte ";
                sql = sql + ",dircte ";
                sql = sql + ",gircte ";
                sql = sql + ",comcte ";
                sql = sql + ",ciucte ";
                sql = sql + ",regcte ";
                sql = sql + ",foncte1 ";
                sql = sql + ",emacte ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                sql = sql + ")";
                sql = sql + " VALUES ( @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_codcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_digcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_gircte) + "'";
                sql = sql + "        , 0" + Conversions.ToString(_comcte);
                sql = sql + "        , 0" + Conversions.ToString(_ciucte);
                sql = sql + "        , 0" + Conversions.ToString(_regcte);
                sql = sql + "        ,'" + EscaparTexto(_foncte1) + "'";
                sql = sql + "        ,'" + EscaparTexto(_emacte) + "'";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + ")";
            }
            // sql stays null when the customer already exists, and that skips the execution.
            if (sql != null && !_bd.EjecutarSQL(sql, Clave())) return false;
            _isondatabase = true;

            return true;
        }
        /// <summary>
        /// When the flag is set, deletes the customer's rows by rutcte from conCtacte,
        /// conSucursales, conDirecciones and conContactos, in that order. The result of each delete
        /// is ignored, so true means the deletes were issued, not that rows were removed. The flag
        /// is cleared either way, so a later save inserts.
        /// </summary>
        public bool Borrar()
        {
            bool IsValid=(false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " DELETE conCtacte ";
                sql = sql + " WHERE  rutcte = @rutcte";
                _bd.EjecutarSQL(sql, Clave());
                sql = " DELETE conSucursales ";
                sql = sql + " WHERE  rutcte = @rutcte";
                _bd.EjecutarSQL(sql, Clave());
                sql = " DELETE conDirecciones ";
                sql = sql + " WHERE  rutcte = @rutcte";
                _bd.EjecutarSQL(sql, Clave());
                sql = " DELETE conContactos ";
                sql = sql + " WHERE  rutcte = @rutcte";
                _bd.EjecutarSQL(sql, Clave());
                IsValid = (true);
            }
            _isondatabase = false;

            return IsValid;
        }
        /// <summary>
        /// Loads the branch given by rutcte and codsuc into the branch fields and sets the shared
        /// flag according to whether the branch exists. An empty or null rutcte returns false
        /// without a query. Unlike Leer, this method does not call _bd.CerrarBD after closing the
        /// reader.
        /// </summary>
        public bool LeerSucursal()
        {
            bool IsValid=(false);
            String sql;
            sql = " SELECT * FROM ConSucursales ";
            sql = sql + " WHERE rutcte = @rutcte";
            // _codsuc is placed bare in the WHERE clause, so it must hold a number. "3" selects
            // branch 3.
            sql = sql + " AND codsuc = " + _codsuc;
            sql = sql + " ORDER BY codsuc";
            if (!string.IsNullOrEmpty(_rutcte))
            {
                SqlDataReader dr = _bd.obtenerDatos(sql, Clave());                
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["nomsuc"]) == false)
                        _nomsuc = Conversions.ToString(dr["nomsuc"]);
                    if (Information.IsDBNull(dr["codsuc"]) == false)
                        _codsuc = Conversions.ToString(dr["codsuc"]);
                    if (Information.IsDBNull(dr["dirdes"]) == false)
                        _dirdes = Conversions.ToString(dr["dirdes"]);
                    if (Information.IsDBNull(dr["dirsuc"]) == false)
                        _dirsuc = Conversions.ToString(dr["dirsuc"]);
                    if (Information.IsDBNull(dr["comsuc"]) == false)
                        _comsuc = Conversions.ToString(dr["comsuc"]);
                    if (Information.IsDBNull(dr["ciusuc"]) == false)
                        _ciusuc = Conversions.ToString(dr["ciusuc"]);
                    if (Information.IsDBNull(dr["regsuc"]) == false)
                        _regsuc = Conversions.ToString(dr["regsuc"]);
                    if (Information.IsDBNull(dr["fonsuc"]) == false)
                        _fonsuc = Conversions.ToString(dr["fonsuc"]);
                    if (Information.IsDBNull(dr["faxsuc"]) == false)
                        _faxsuc = Conversions.ToString(dr["faxsuc"]);
                    _isondatabase = true;
                    IsValid = (true);
                }
                else
                {
                    _isondatabase=false;
                    IsValid=(false);
                }
                dr.Close();
            }
            return IsValid;
        }
        /// <summary>
        /// Same lookup as LeerSucursal, but it also reads the branch's ciudad into _ciudad. Because
        /// the customer and the branch share that field, this replaces the city that Leer loaded,
        /// and a later customer save writes the branch city.
        /// </summary>
        public bool LeerSucursal_Cliente()
        {
            bool IsValid = (false);
            String sql;
            sql = " SELECT * FROM ConSucursales ";
            sql = sql + " WHERE rutcte = @rutcte";
            sql = sql + " AND codsuc = " + _codsuc;
            sql = sql + " ORDER BY codsuc";
            if (!string.IsNullOrEmpty(_rutcte))
            {
                SqlDataReader dr = _bd.obtenerDatos(sql, Clave());
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["nomsuc"]) == false)
                        _nomsuc = Conversions.ToString(dr["nomsuc"]);
                    if (Information.IsDBNull(dr["codsuc"]) == false)
                        _codsuc = Conversions.ToString(dr["codsuc"]);
                    if (Information.IsDBNull(dr["dirdes"]) == false)
                        _dirdes = Conversions.ToString(dr["dirdes"]);
                    if (Information.IsDBNull(dr["dirsuc"]) == false)
                        _dirsuc = Conversions.ToString(dr["dirsuc"]);
                    if (Information.IsDBNull(dr["comsuc"]) == false)
                        _comsuc = Conversions.ToString(dr["comsuc"]);
                    if (Information.IsDBNull(dr["ciusuc"]) == false)
                        _ciusuc = Conversions.ToString(dr["ciusuc"]);
                    if (Information.IsDBNull(dr["regsuc"]) == false)
                        _regsuc = Conversions.ToString(dr["regsuc"]);
                    if (Information.IsDBNull(dr["fonsuc"]) == false)
                        _fonsuc = Conversions.ToString(dr["fonsuc"]);
                    if (Information.IsDBNull(dr["faxsuc"]) == false)
                        _faxsuc = Conversions.ToString(dr["faxsuc"]);
                    if (Information.IsDBNull(dr["ciudad"]) == false)
                        _ciudad = Conversions.ToString(dr["ciudad"]);
                    _isondatabase = true;
                    IsValid = (true);
                }
                else
                {
                    _isondatabase = false;
                    IsValid = (false);
                }
                dr.Close();
            }
            return IsValid;
        }
        /// <summary>
        /// Saves the branch: an UPDATE by rutcte and codsuc when the flag is set, otherwise an
        /// INSERT. comsuc, ciusuc and regsuc are bare in the UPDATE and 0-prefixed in the INSERT.
        /// No audit or ciudad columns are written; GrabarSucursal_Cliente writes those.
        /// </summary>
        public bool GrabarSucursal()
        {
            bool IsValid = (false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " UPDATE ConSucursales ";
                sql = sql + " SET    nomsuc  = '" + EscaparTexto(_nomsuc) + "'";
                sql = sql + "       ,dirdes  = '" + EscaparTexto(_dirdes) + "'";
                sql = sql + "       ,dirsuc  = '" + EscaparTexto(_dirsuc) + "'";
                sql = sql + "       ,comsuc  =  " + _comsuc;
                sql = sql + "       ,ciusuc  =  " + _ciusuc;
                sql = sql + "       ,regsuc  =  " + _regsuc;
                sql = sql + "       ,fonsuc  = '" + EscaparTexto(_fonsuc) + "'";
                sql = sql + "       ,faxsuc  = '" + EscaparTexto(_faxsuc) + "'";
                sql = sql + " WHERE  rutcte  =  @rutcte";
                // The branch key is spliced in bare, so _codsuc must be numeric text for the
                // UPDATE to target one branch.
                sql = sql + " AND codsuc =  " + _codsuc;
            }
            else
            {
                sql = " INSERT INTO ConSucursales (";
                sql = sql + "rutcte ";
                sql = sql + ",codsuc ";
                sql = sql + ",nomsuc ";
                sql = sql + ",dirdes ";
                sql = sql + ",dirsuc ";
                sql = sql + ",comsuc ";
                sql = sql + ",ciusuc ";
                sql = sql + ",regsuc ";
                sql = sql + ",fonsuc ";
                sql = sql + ",faxsuc ";
                sql = sql + ")";
                sql = sql + " VALUES ( ";
                sql = sql + "         @rutcte";
                // codsuc is inserted here as quoted text, while GrabarSucursal_Cliente inserts it
                // as a bare number.
                sql = sql + "        ,'" + EscaparTexto(_codsuc) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomsuc) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dirdes) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dirsuc) + "'";
                sql = sql + "        , 0" + _comsuc;
                sql = sql + "        , 0" + _ciusuc;
                sql = sql + "        , 0" + _regsuc;
                sql = sql + "        ,'" + EscaparTexto(_fonsuc) + "'";
                sql = sql + "        ,'" + EscaparTexto(_faxsuc) + "'";
                sql = sql + ")";
            }
            // Success sets the shared flag, so a following customer save will update instead of
            // insert.
            if (_bd.EjecutarSQL(sql, Clave()) == true)
            {
                _isondatabase = true;
                IsValid = (true);
            }
            return IsValid;
        }
        /// <summary>
        /// Branch save that also writes ciudad and the login and date audit columns. With the flag
        /// set it updates the row for rutcte and codsuc; otherwise it inserts a new row. Success
        /// sets the flag. Failure returns false and leaves the flag as it was.
        /// </summary>
        public bool GrabarSucursal_Cliente()
        {
            bool IsValid = (false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " UPDATE ConSucursales ";
                sql = sql + " SET    nomsuc  = '" + EscaparTexto(_nomsuc) + "'";
                sql = sql + "       ,dirdes  = '" + EscaparTexto(_dirdes) + "'";
                sql = sql + "       ,dirsuc  = '" + EscaparTexto(_dirsuc) + "'";
                sql = sql + "       ,comsuc  =  " + _comsuc;
                sql = sql + "       ,ciusuc  =  " + _ciusuc;
                sql = sql + "       ,regsuc  =  " + _regsuc;
                sql = sql + "       ,fonsuc  = '" + EscaparTexto(_fonsuc) + "'";
                sql = sql + "       ,faxsuc  = '" + EscaparTexto(_faxsuc) + "'";
                sql = sql + "       ,ciudad  = '" + EscaparTexto(_ciudad) + "'";
                sql = sql + "       ,logmod = '" + MdlVariables.login_id + "'";
                sql = sql + "       ,fecmod = GETDATE() ";
                sql = sql + " WHERE  rutcte  =  @rutcte";
                sql = sql + " AND codsuc =  " + _codsuc;
            }
            else
            {
                sql = " INSERT INTO ConSucursales (";
                sql = sql + "rutcte ";
                sql = sql + ",codsuc ";
                sql = sql + ",nomsuc ";
                sql = sql + ",dirdes ";
                sql = sql + ",dirsuc ";
                sql = sql + ",comsuc ";
                sql = sql + ",ciusuc ";
                sql = sql + ",regsuc ";
                sql = sql + ",fonsuc ";
                sql = sql + ",faxsuc ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                sql = sql + ",ciudad ";
                sql = sql + ")";
                sql = sql + " VALUES ( ";
                sql = sql + "          @rutcte";
                // _codsuc goes in bare, without a 0 prefix, so it must be non-empty numeric text.
                sql = sql + "        ," + _codsuc;
                sql = sql + "        ,'" + EscaparTexto(_nomsuc) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dirdes) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dirsuc) + "'";
                sql = sql + "        , 0" + _comsuc;
                sql = sql + "        , 0" + _ciusuc;
                sql = sql + "        , 0" + _regsuc;
                sql = sql + "        ,'" + EscaparTexto(_fonsuc) + "'";
                sql = sql + "        ,'" + EscaparTexto(_faxsuc) + "'";
                sql = sql + "        , '" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + EscaparTexto(_ciudad) + "'";
                sql = sql + ")";
            }
            if (_bd.EjecutarSQL(sql, Clave()) == true)
            {
                _isondatabase = true;
                IsValid = (true);
            }
            return IsValid;
        }
        /// <summary>
        /// When the flag is set, deletes one branch and its contacts, both matched by rutcte and
        /// codsuc. The delete results are not checked, and the flag is cleared whatever happens.
        /// </summary>
        public bool BorrarSucursal()
        {
            bool IsValid=(false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " DELETE ConSucursales ";
                sql = sql + " WHERE  rutcte = @rutcte";
                // Contacts are removed only for the same codsuc, so contacts of other branches of
                // this customer remain.
                sql = sql + " AND codsuc = " + _codsuc;
                _bd.EjecutarSQL(sql, Clave());
                sql = " DELETE ConContactos ";
                sql = sql + " WHERE  rutcte = @rutcte";
                sql = sql + " AND codsuc = " + _codsuc;
                _bd.EjecutarSQL(sql, Clave());
                IsValid = (true);
            }
            _isondatabase = false;
            return IsValid;
        }
        /// <summary>
        /// Loads one dispatch address by rutcte and coddes and sets the shared flag from whether a
        /// row was found. The 0 prefix makes an empty coddes match 0 and turns 5 into 05. An empty
        /// rutcte returns false without a query.
        /// </summary>
        public bool LeerDespacho()
        {
            bool IsValid=(false);
            String sql;
            sql = " SELECT * FROM condirecciones ";
            sql = sql + " WHERE rutcte = @rutcte";
            sql = sql + " AND coddes = 0" + _coddes;
            if (!string.IsNullOrEmpty(_rutcte))
            {
                SqlDataReader dr = _bd.obtenerDatos(sql, Clave());                
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["coddes"]) == false)
                        _coddes = Conversions.ToString(dr["coddes"]);
                    if (Information.IsDBNull(dr["dirdes"]) == false)
                        _dirdes = Conversions.ToString(dr["dirdes"]);
                    if (Information.IsDBNull(dr["comdes"]) == false)
                        _comdes = Conversions.ToString(dr["comdes"]);
                    if (Information.IsDBNull(dr["ciudes"]) == false)
                        _ciudes = Conversions.ToString(dr["ciudes"]);
                    if (Information.IsDBNull(dr["regdes"]) == false)
                        _regdes = Conversions.ToString(dr["regdes"]);
                    _isondatabase = true;
                    IsValid = (true);
                }
                else
                {
                    _isondatabase=false;
                    IsValid=(false);
                }
                dr.Close();
            }
            return IsValid;
        }
        /// <summary>
        /// Finds a dispatch address by customer number and address text, without the Clave()
        /// parameters. Both values go straight into the SQL text, the address trimmed and with its
        /// quotes doubled. The flag is cleared first, so it ends true only if a row matched. A null
        /// direccion throws from Trim before any query. _rutcte is not changed, so later saves
        /// still use the object's own key.
        /// </summary>
        public bool LeerDespachoNombre(int cliente, string direccion)
        {
            bool IsValid=(false);
            _isondatabase=(false);
            String sql;
            sql = " SELECT * FROM condirecciones ";
            sql = sql + " WHERE rutcte = " + Conversions.ToString(cliente);
            sql = sql + " AND dirdes = '" + EscaparTexto(direccion.Trim()) + "'";            
            SqlDataReader dr = _bd.obtenerDatos(sql);            
            if (dr.Read())
            {
                if (Information.IsDBNull(dr["coddes"]) == false)
                    _coddes = Conversions.ToString(dr["coddes"]);
                if (Information.IsDBNull(dr["dirdes"]) == false)
                    _dirdes = Conversions.ToString(dr["dirdes"]);
                if (Information.IsDBNull(dr["comdes"]) == false)
                    _comdes = Conversions.ToString(dr["comdes"]);
                if (Information.IsDBNull(dr["ciudes"]) == false)
                    _ciudes = Conversions.ToString(dr["ciudes"]);
                if (Information.IsDBNull(dr["regdes"]) == false)
                    _regdes = Conversions.ToString(dr["regdes"]);
                IsValid = (true);
                _isondatabase = true;
            }            
            dr.Close();
            return IsValid;
        }
        /// <summary>
        /// Updates the address for rutcte and coddes when the flag is set; otherwise inserts a new
        /// row without a coddes value. The execution result is not used: the method always sets the
        /// flag and returns true.
        /// </summary>
        public bool GrabarDespacho()
        {
            String sql;
            if (_isondatabase == true)
            {
                sql = " UPDATE condirecciones ";
                sql = sql + " SET    dirdes  = '" + EscaparTexto(_dirdes) + "'";
                sql = sql + "       ,comdes  = '" + EscaparTexto(_comdes) + "'";
                sql = sql + "       ,ciudes  = '" + EscaparTexto(_ciudes) + "'";
                sql = sql + "       ,regdes  = '" + EscaparTexto(_regdes) + "'";
                sql = sql + " WHERE  rutcte  =  @rutcte";
                // coddes is spliced in bare here, unlike the 0-prefixed form in LeerDespacho, so
                // it must hold a number.
                sql = sql + " AND coddes =  " + _coddes;
            }
            else
            {
                sql = " INSERT INTO condirecciones (";
                sql = sql + "rutcte ";
                sql = sql + ",dirdes ";
                sql = sql + ",comdes ";
                sql = sql + ",ciudes ";
                sql = sql + ",regdes ";
                sql = sql + ")";
                sql = sql + " VALUES ( ";
                sql = sql + "         @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_dirdes) + "'";
                sql = sql + "        ,'" + EscaparTexto(_comdes) + "'";
                sql = sql + "        ,'" + EscaparTexto(_ciudes) + "'";
                sql = sql + "        ,'" + EscaparTexto(_regdes) + "'";
                sql = sql + ")";
            }
            _bd.EjecutarSQL(sql, Clave());
            _isondatabase = true;
            return true;
        }
        /// <summary>
        /// Always inserts a new address row, whatever the flag says. It returns the execution
        /// result and does not change _isondatabase, so calling it several times adds one row per
        /// call for the same customer.
        /// </summary>
        public bool GrabarDespachoCarga()
        {
            String sql;

            sql = " INSERT INTO condirecciones (";
            sql = sql + "rutcte ";
            sql = sql + ",dirdes ";
            sql = sql + ",comdes ";
            sql = sql + ",ciudes ";
            sql = sql + ",regdes ";
            sql = sql + ")";
            sql = sql + " VALUES ( ";
            sql = sql + "         @rutcte";
            sql = sql + "        ,'" + EscaparTexto(_dirdes) + "'";
            sql = sql + "        ,'" + EscaparTexto(_comdes) + "'";
            sql = sql + "        ,'" + EscaparTexto(_ciudes) + "'";
            sql = sql + "        ,'" + EscaparTexto(_regdes) + "'";
            sql = sql + ")";

            return _bd.EjecutarSQL(sql, Clave());
        }
        /// <summary>
        /// When the flag is set, deletes the address for rutcte and coddes without checking the
        /// result. The flag is cleared in every case, so a following GrabarDespacho inserts.
        /// </summary>
        public bool BorrarDespacho()
        {
            bool IsValid=(false);
            String sql;
            if (_isondatabase == true)
            {
                sql = " DELETE condirecciones ";
                sql = sql + " WHERE  rutcte = @rutcte";
                sql = sql + " AND coddes = " + _coddes;
                _bd.EjecutarSQL(sql, Clave());
                IsValid = (true);
            }
            _isondatabase = false;

            return IsValid;
        }
        /// <summary>
        /// Returns the Region column of the first row from sp_SolRegion_Sel_Por_Comuna for
        /// _idcomuna. It returns empty text when no row or a null region comes back. The 0 prefix
        /// sends 0 for an empty _idcomuna and 013 for 13.
        /// </summary>
        public string Region_PorComuna()
        {
            string _region="";
            string sql;
            sql = "exec sp_SolRegion_Sel_Por_Comuna 0" + _idcomuna;
            SqlDataReader dr = _bd.obtenerDatos(sql);
            // IsDBNull is true only for DBNull, and a reader is never DBNull, so any returned
            // reader goes to the reading branch.
            if (Information.IsDBNull(dr))
            {
            }
            else
            {      
                if (dr.Read())
                    if (Information.IsDBNull(dr["Region"]) == false)
                        _region = Conversions.ToString(dr["Region"]);
                dr.Close();
            }
            return _region;
        }
        /// <summary>
        /// Runs sp_solBusca_Archivo with the file name and search unit and reads every row. The
        /// result is false if any row has a null estado or an estado equal to N, and true
        /// otherwise, including when no rows come back. For example, rows S, N, S give false.
        /// </summary>
        public bool Buscar_Archivo(string archivo,string unidad_busqueda)
        {
            bool _valido = true;
            string sql;
            SqlDataReader dr;

            sql = "exec sp_solBusca_Archivo ";
            sql = sql + "'" + EscaparTexto(archivo) + "'";
            sql = sql + ", '" + EscaparTexto(unidad_busqueda) + "'";
            dr = _bd.obtenerDatos(sql);

            // The loop does not stop at the first N, so every row is read before the reader is
            // closed.
            while (dr.Read())
            {
                if (Information.IsDBNull(dr["estado"]) == false)
                {
                    if (dr["estado"].ToString() == "N")
                        _valido = false;
                }
                else
                {
                    _valido = false;
                }
            }
            dr.Close();  
          
            return _valido;
        }
        /// <summary>
        /// Runs sp_solMover_Archivo with the file name and MdlVariables.uni_import and scans the
        /// output rows in order. The first row containing "denegado" stops the scan with false. The
        /// first row containing "1 archivo" stops it with true. If neither appears the result stays
        /// false. A row containing both gives false, because that check comes first.
        /// </summary>
        public bool Mover_Archivo(string archivo)
        {
            bool _resultado = false;
            string sql;
            SqlDataReader dr;

            sql = "exec sp_solMover_Archivo ";
            sql = sql + "'" + EscaparTexto(archivo) + "'";
            sql = sql + ", '" + MdlVariables.uni_import + "'";
            dr = _bd.obtenerDatos(sql);

            while (dr.Read())
            {
                if (Information.IsDBNull(dr["output"]) == false)
                {
                    if (dr["output"].ToString().Contains("denegado"))
                    {
                        _resultado = false;
                        break;
                    }
                    if (dr["output"].ToString().Contains("1 archivo"))
                    {
                        _resultado = true;
                        break;
                    }
                }                
            }
            dr.Close();  
         
            return _resultado;
        }
        /// <summary>
        /// Runs sp_solActiva_Cmd_Shell and stops at the first row whose resultado contains 1
        /// (result true) or 0 (result false). The check for 1 comes first, so a value such as 10
        /// gives true. No rows, or only rows with null or other values, leave the result false.
        /// </summary>
        public bool Activar_CMDSHELL()
        {
            bool _resultado = false;
            string sql;
            SqlDataReader dr;

            sql = "exec sp_solActiva_Cmd_Shell ";
            dr = _bd.obtenerDatos(sql);

            while (dr.Read())
            {
                if (Information.IsDBNull(dr["resultado"]) == false)
                {
                    if (dr["resultado"].ToString().Contains("1"))
                    {
                        _resultado = true;
                        break;
                    }
                    if (dr["resultado"].ToString().Contains("0"))
                    {
                        _resultado = false;
                        break;
                    }
                }
            }
            dr.Close();

            return _resultado;
        }
        /// <summary>
        /// Runs sp_solCrear_Directorios with the import and export units and the directory code.
        /// Code 1 looks for existe_input, 2 for existe_backup and 3 for existe_output in the output
        /// rows. The scan stops at the first row containing the marker for the given code; any
        /// other code reads every row. The value returned is _resultado.
        /// </summary>
        public bool Crear_Directorio(int directorio)
        {
            bool _resultado = false;
            string sql;
            SqlDataReader dr;

            sql = "exec sp_solCrear_Directorios ";
            sql = sql + "'" + MdlVariables.uni_import + "'";
            sql = sql + ", '" + MdlVariables.uni_export + "'";
            sql = sql + ", " + Conversions.ToString(directorio);
            dr = _bd.obtenerDatos(sql);

            while (dr.Read())
            {
                if (Information.IsDBNull(dr["output"]) == false)
                {
                    if (directorio==1)
                        if (dr["output"].ToString().Contains("existe_input"))
                        {
                            _resultado = false;
                            break;
                        }
                    if (directorio == 2)
                        if (dr["output"].ToString().Contains("existe_backup"))
                        {
                            _resultado = false;
                            break;
                        }
                    if (directorio == 3)
                        if (dr["output"].ToString().Contains("existe_output"))
                        {
                            _resultado = false;
                            break;
                        }
                }
            }
            dr.Close();  
         
            return _resultado;
        }
        /// <summary>
        /// Looks up the upper-cased comuna description for _comcte in pricomuna and stores it
        /// through the nomcom property. Returns whether a row was found. The alias COMUNA is read
        /// as comuna, which the data reader still resolves because its name lookup falls back to
        /// ignoring case.
        /// </summary>
        public bool leer_comuna()
        {
            bool IsValid = (false);
            // The 0 prefix makes _comcte 0 query IdComuna 00, which SQL reads as 0, and _comcte 45
            // query 045.
            string sql = ("SELECT UPPER(Descripcion) AS COMUNA FROM pricomuna WHERE IdComuna=0" + Conversions.ToString(_comcte));
            SqlDataReader dr = _bd.obtenerDatos(sql);
            if (Information.IsDBNull(dr))
            {
            }
            else
            {
                IsValid = dr.Read();
                if (IsValid)
                    if (Information.IsDBNull(dr["comuna"]) == false)
                        nomcom = Conversions.ToString(dr["comuna"]);
                dr.Close();
            }
             return IsValid;
        }
        /// <summary>
        /// Asks sp_conCuentaCorriente_Uso how much the customer is used and builds a message with
        /// one line per area whose count is above zero: TOTVEN for sales, TOTCOT for quotes and
        /// TOTINV for inventory. For counts 3, 0 and 1 the text has two lines, the sales line and
        /// then the inventory line, each ending in CR LF. Empty text means no use was reported.
        /// </summary>
        public string Cliente_Uso()
        {
            String uso = Conversions.ToString(false);
            String sql = "exec sp_conCuentaCorriente_Uso @rutcte";
            
            SqlDataReader dr = _bd.obtenerDatos(sql, Clave());
            uso = "";
            // Only the first row is considered, and HasRows guards the read, so a procedure that
            // returns no rows yields empty text.
            if (dr.HasRows)
                if (dr.Read())
                {
                    if (Conversions.ToInteger(dr["TOTVEN"]) > 0)
                        uso += "* Sistema de Ventas" + "\r\n";
                    if (Conversions.ToInteger(dr["TOTCOT"]) > 0)
                        uso += "* Cotizaciones" + "\r\n";                    
                    if (Conversions.ToInteger(dr["TOTINV"]) > 0)
                        uso += "* Sistema de Inventario" + "\r\n";                    
                }
            dr.Close();
            return uso;
        }
        public string Sucursal_Uso()
        {
            String uso = Conversions.ToString(false);
            String sql = "exec sp_conSucursal_uso @rutcte";
            sql = sql + " ,0" + _codsuc;
            SqlDataReader dr = _bd.obtenerDatos(sql, Clave());
            uso = "";
            if (Information.IsNothing(dr))
            { }
            else
            {
                if (dr.HasRows)
                    if (dr.Read())
                    {
                        if (Conversions.ToInteger(dr["TOTVEN"]) > 0)
                            uso += "* Sistema de Ventas" + "\r\n";
                        if (Conversions.ToInteger(dr["TOTCOT"]) > 0)
                            uso += "* Cotizaciones" + "\r\n";
                        if (Conversions.ToInteger(dr["TOTINV"]) > 0)
                            uso += "* Sistema de Inventario" + "\r\n";
                    }
                dr.Close();
            }
            return uso;
        }
        /// <summary>
        /// Same check for one contact of the current branch. _codsuc and codcon are passed each
        /// with a 0 prefix, so contact 4 of branch 2 sends 02 and 04.
        /// </summary>
        public string Contacto_Uso(int codcon)
        {
            String uso = Conversions.ToString(false);
            String sql = "exec sp_ConContacto_uso @rutcte";
            sql = sql + " ,0" + _codsuc;
            sql = sql + " ,0" + Conversions.ToString(codcon);

            SqlDataReader dr = _bd.obtenerDatos(sql, Clave());
            uso = "";
            if (Information.IsNothing(dr))
            { }
            else
            {
                if (dr.HasRows)
                    if (dr.Read())
                    {
                        if (Conversions.ToInteger(dr["TOTVEN"]) > 0)
                            uso += "* Sistema de Ventas" + "\r\n";
                        if (Conversions.ToInteger(dr["TOTCOT"]) > 0)
                            uso += "* Cotizaciones" + "\r\n";
                        if (Conversions.ToInteger(dr["TOTINV"]) > 0)
                            uso += "* Sistema de Inventario" + "\r\n";
                    }
                dr.Close();
            }
            return uso;
        }
        /// <summary>
        /// Lighter version of Leer that loads only tipo, nomcte, rutcte, digcte and ctacontable,
        /// with the same flag handling and closing. It also copies rutcte back from the row, so
        /// _rutcte takes the stored text form of the key.
        /// </summary>
        public bool LeerNombre()
        {
            bool IsValid = (false);
            String sql;
            sql = " SELECT tipo,nomcte,rutcte, digcte,ctacontable FROM conCtacte ";
            sql = sql + " WHERE rutcte = @rutcte";
            // An empty or null rutcte skips the query, returns false and leaves the flag
            // unchanged, as in Leer.
            if (!string.IsNullOrEmpty(_rutcte))
            {
                SqlDataReader dr = _bd.obtenerDatos(sql, Clave());
                if (Information.IsNothing(dr))
                {
                    _isondatabase = false;
                    IsValid = (false);
                }
                else
                {
                    if (dr.Read())
                    {
                        if (Information.IsDBNull(dr["tipo"]) == false)
                            _tipo = Conversions.ToString(dr["tipo"]);
                        if (Information.IsDBNull(dr["nomcte"]) == false)
                            _nomcte = Conversions.ToString(dr["nomcte"]);
                        if (Information.IsDBNull(dr["rutcte"]) == false)
                            _rutcte = Conversions.ToString(dr["rutcte"]);
                        if (Information.IsDBNull(dr["digcte"]) == false)
                            _digcte = Conversions.ToString(dr["digcte"]);
                        if (Information.IsDBNull(dr["ctacontable"]) == false)
                            _ctacontable = Conversions.ToString(dr["ctacontable"]);
                        _isondatabase = true;
                        IsValid = (true);
                    }
                    else
                    {
                        _isondatabase = false;
                        IsValid = (false);
                    }
                    dr.Close();
                    _bd.CerrarBD();
                }
            }
            return IsValid;
        }
        /// <summary>
        /// Minimal insert of codcte, digcte, nomcte, gircte, dircte and regcte plus the audit
        /// columns. When the flag says the customer already exists, nothing runs and true is
        /// returned. Success sets the flag.
        /// </summary>
        public bool Grabar_CtaCte()
        {
            String sql = null;
            if (_isondatabase == false)
            {
                sql = " INSERT INTO conCtacte (rutcte ";
                sql = sql + ",codcte ";
                sql = sql + ",digcte ";
                sql = sql + ",nomcte ";
                sql = sql + ",gircte ";
                sql = sql + ",dircte ";
                sql = sql + ",regcte ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                sql = sql + ")";
                sql = sql + " VALUES ( @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_codcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_digcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_gircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        , 0" + Conversions.ToString(_regcte);
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + ")";
            }
            if (sql != null && !_bd.EjecutarSQL(sql, Clave())) return false;
            _isondatabase = true;

            return true;
        }
        /// <summary>
        /// Inserts a customer with codes, contact data and tipo, and sets importador to the
        /// constant 1. A statement is built only when the flag is false, but the calls to
        /// _bd.EjecutarSQL and _bd.CerrarBD happen in both cases. It returns the execution result
        /// and never changes _isondatabase.
        /// </summary>
        public bool Grabar_CtaCte_ObtenerRRHH()
        {
            bool respuesta;
            String sql = null;
            if (_isondatabase == false)
            {
                sql = " INSERT INTO conCtacte (rutcte ";
                sql = sql + ",codcte ";
                sql = sql + ",nomcte ";
                sql = sql + ",digcte ";
                sql = sql + ",dircte ";
                sql = sql + ",gircte ";
                sql = sql + ",comcte ";
                sql = sql + ",ciucte ";
                sql = sql + ",regcte ";
                sql = sql + ",foncte1 ";
                sql = sql + ",emacte ";
                sql = sql + ",tipo ";
                sql = sql + ",importador ";
                sql = sql + ",loging ";
                sql = sql + ",fecing ";
                sql = sql + ",logmod ";
                sql = sql + ",fecmod ";
                sql = sql + ")";
                sql = sql + " VALUES ( @rutcte";
                sql = sql + "        ,'" + EscaparTexto(_codcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_nomcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_digcte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_dircte) + "'";
                sql = sql + "        ,'" + EscaparTexto(_gircte) + "'";
                sql = sql + "        , 0" + Conversions.ToString(_comcte);
                sql = sql + "        , 0" + Conversions.ToString(_ciucte);
                sql = sql + "        , 0" + Conversions.ToString(_regcte);
                sql = sql + "        ,'" + EscaparTexto(_foncte1) + "'";
                sql = sql + "        ,'" + EscaparTexto(_emacte) + "'";
                sql = sql + "        , " + _tipo;
                sql = sql + "        , 1";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + "        ,'" + MdlVariables.login_id + "'";
                sql = sql + "        , GETDATE()";
                sql = sql + ")";
            }
            
            // CerrarBD is called whatever the execution returned.
            respuesta = _bd.EjecutarSQL(sql, Clave());
            _bd.CerrarBD();
            return respuesta;
        }
        #endregion
        #region METODOS PRIVADOS
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null stays null, and placed between quotes it gives '', so null text fields are
        /// stored as empty text.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>The customer's key and code as the parameters @rutcte and @codcte; a missing value goes as empty text.</summary>
        private SqlParameter[] Clave()
        {
            return new[] { new SqlParameter("@rutcte", _rutcte ?? ""), new SqlParameter("@codcte", _codcte ?? "") };
        }
        #endregion
    }
}
