/*
 * Maps one row of the cobSocios table onto a mutable object. Callers set a key field (_numerosocio
 * or _rutsoc), call one of the Leer methods to copy columns into fields, change properties, and
 * then call GrabarSocios, ActualizaSocios, ActualizaAprobacion or eliminarSocios to write back.
 * Every statement is SQL text built by concatenation: text goes through EscaparTexto, dates
 * through MdlVariables.FechaSql and integers through Conversions.ToString, and all of it is handed
 * to the single _bd made in the constructor. The Leer variants differ only in their WHERE key and
 * in which columns they copy, so which fields are current after a read depends on which variant
 * ran. The two listar methods instead send a stored procedure call built from a string dictionary
 * and return its DataSet, leaving the object's fields alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;

namespace Finanzas
{
    /// <summary>
    /// Field values persist between calls. A read overwrites only the columns it copies that are
    /// not DBNull, so an instance reused for a second socio can hold values from both rows unless
    /// it is new.
    /// </summary>
    public class ClsSocios
    {
        /// <summary>
        /// Filled only by the reads. GrabarSocios and ActualizaSocios never write it, and
        /// ActualizaSocios keys on numsocio instead.
        /// </summary>
        private int _idsocio;
        private DateTime _fecha;
        /// <summary>
        /// Key for LeerRut, LeerRutPago, LeerInscripcion and LeerRutSocio, and together with
        /// _numerosocio for LeerRutNumSocio. Those reads skip the query entirely when it is 0 or
        /// negative.
        /// </summary>
        private int _rutsoc;
        private string _digsoc;
        /// <summary>
        /// Stored in the column numsocio, not numerosocio. Key for Leer, LeerSocio,
        /// ActualizaSocios, ActualizaAprobacion and eliminarSocios.
        /// </summary>
        private int _numerosocio;
        private int _año;
        private string _apepat;
        private string _apemat;
        private string _nombres;
        private int _centrocosto;
        /// <summary>
        /// Kept as an int although the numlicencia property exposes it as a string, so INSERT and
        /// UPDATE write it unquoted.
        /// </summary>
        private int _numlicencia;
        /// <summary>
        /// GrabarSocios ignores this field and _statuss and inserts an empty string for both. Only
        /// ActualizaSocios writes them, and only Leer loads them.
        /// </summary>
        private string _registro;
        private string _sede;
        private string _ejecutivo;
        private int _tipopago;
        private string _statuss;
        private string _inscripcion;
        private string _plann;
        private DateTime _nacimiento;
        private int _sexo;
        private string _tituloprof1;
        private string _institucion1;
        private int _año1;
        private string _tituloprof2;
        private string _institucion2;
        private int _año2;
        private string _especialidad1;
        private string _actividad1;
        private string _especialidad2;
        private string _actividad2;
        private string _email1;
        private string _email2;
        private int _celular;
        private string _direcparticular;
        private int _comunapart;
        private string _ciudadpart;
        private int _telefonopart;
        /// <summary>
        /// Maps to the column direccomercial, not to a column of the same name.
        /// </summary>
        private string _direccioncomercial;
        private int _comunacom;
        private string _ciudadcom;
        private int _telefonocom;
        private string _casilla;
        private string _correo;
        private string _envboletin;
        private DateTime _fecentregasello;
        private int _inscrito;
        private int _estado;
        private string _numaprob;
        /// <summary>
        /// Reset to null by Leer and LeerRut when the row's foto is DBNull. No INSERT or UPDATE
        /// statement here writes this field.
        /// </summary>
        private byte[] _foto;
        /// <summary>
        /// Created once in the constructor and never replaced. Every query and command below goes
        /// through this same instance.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// Set true when a read finds a row and false when the query result is null or has no rows.
        /// It is left unchanged when the key guard skips the query.
        /// </summary>
        private bool _isondatabase;
        /// <summary>
        /// Maps to the column fecfallecido. It holds DateTime.MinValue until it is set or read from
        /// a non-null column.
        /// </summary>
        private DateTime _fallecido;

        /// <summary>
        /// The connection string is passed straight to the _bd built here. The SetSentencia and
        /// ObtenerDataset pair in the listar methods relies on that one shared object.
        /// </summary>
        public ClsSocios(string strCon) { _bd = new BD(strCon); }

        /// <summary>
        /// Doubles each single quote so the value fits between the quotes the callers add, so a'b
        /// becomes a''b. A null comes back null, and C# concatenation then leaves an empty literal
        /// '' rather than SQL NULL.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Produces text for an unquoted numeric argument. The word NULL, in any case and with
        /// surrounding spaces, becomes the keyword NULL; anything else must parse as a decimal in
        /// the invariant culture.
        /// </summary>
        private static string ValorNumerico(string valor)
        {
            if (valor != null && string.Equals(valor.Trim(), "NULL", StringComparison.OrdinalIgnoreCase)) return "NULL";
            // Only a leading sign, one decimal point and outer whitespace are allowed. So ' -12.50
            // ' gives -12.50, because decimal keeps the scale, while '1,000', '1e3', an empty
            // string or null throw before any SQL is sent.
            decimal numero = decimal.Parse(valor, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture);
            // Formatting back with the invariant culture keeps a point as the decimal separator
            // whatever the thread culture is.
            return numero.ToString(CultureInfo.InvariantCulture);
        }

        public int idsocio
        {
            set { _idsocio = value; }
            get { return _idsocio; }
        }
        public DateTime fecha
        {
            set { _fecha = value; }
            get { return _fecha; }
        }
        public int rutsoc
        {
            set { _rutsoc = value; }
            get { return _rutsoc; }
        }
        public string digsoc
        {
            set { _digsoc = value; }
            get { return _digsoc; }
        }
        public int numerosocio
        {
            set { _numerosocio = value; }
            get { return _numerosocio; }
        }
        public int año
        {
            set { _año = value; }
            get { return _año; }
        }
        public string apepat
        {
            set { _apepat = value; }
            get { return _apepat; }
        }
        public string apemat
        {
            set { _apemat = value; }
            get { return _apemat; }
        }
        public string nombres
        {
            set { _nombres = value; }
            get { return _nombres; }
        }
        public int centrocosto
        {
            set { _centrocosto = value; }
            get { return _centrocosto; }
        }
        /// <summary>
        /// Converts through Conversions.ToInteger on set and Conversions.ToString on get. So '42'
        /// is stored as 42 and read back as '42', an unset value reads as '0', and text that is not
        /// a number throws on set.
        /// </summary>
        public string numlicencia
        {
            set { _numlicencia = Conversions.ToInteger(value); }
            get { return Conversions.ToString(_numlicencia); }
        }
        public string registro
        {
            set { _registro = value; }
            get { return _registro; }
        }
        public string sede
        {
            set { _sede = value; }
            get { return _sede; }
        }
        public string ejecutivo
        {
            set { _ejecutivo = value; }
            get { return _ejecutivo; }
        }
        public int tipopago
        {
            set { _tipopago = value; }
            get { return _tipopago; }
        }
        public string statuss
        {
            set { _statuss = value; }
            get { return _statuss; }
        }
        public string inscripcion
        {
            set { _inscripcion = value; }
            get { return _inscripcion; }
        }
        public string plann
        {
            set { _plann = value; }
            get { return _plann; }
        }
        public DateTime nacimiento
        {
            set { _nacimiento = value; }
            get { return _nacimiento; }
        }
        public int sexo
        {
            set { _sexo = value; }
            get { return _sexo; }
        }
        public string tituloprof1
        {
            set { _tituloprof1 = value; }
            get { return _tituloprof1; }
        }
        public string institucion1
        {
            set { _institucion1 = value; }
            get { return _institucion1; }
        }
        public int año1
        {
            set { _año1 = value; }
            get { return _año1; }
        }
        public string tituloprof2
        {
            set { _tituloprof2 = value; }
            get { return _tituloprof2; }
        }
        public string institucion2
        {
            set { _institucion2 = value; }
            get { return _institucion2; }
        }
        public int año2
        {
            set { _año2 = value; }
            get { return _año2; }
        }
        public string especialidad1
        {
            set { _especialidad1 = value; }
            get { return _especialidad1; }
        }
        public string actividad1
        {
            set { _actividad1 = value; }
            get { return _actividad1; }
        }
        public string especialidad2
        {
            set { _especialidad2 = value; }
            get { return _especialidad2; }
        }
        public string actividad2
        {
            set { _actividad2 = value; }
            get { return _actividad2; }
        }
        public string email1
        {
            set { _email1 = value; }
            get { return _email1; }
        }
        public string email2
        {
            set { _email2 = value; }
            get { return _email2; }
        }
        public int celular
        {
            set { _celular = value; }
            get { return _celular; }
        }
        public string direcparticular
        {
            set { _direcparticular = value; }
            get { return _direcparticular; }
        }
        public int comunapart
        {
            set { _comunapart = value; }
            get { return _comunapart; }
        }
        public string ciudadpart
        {
            set { _ciudadpart = value; }
            get { return _ciudadpart; }
        }
        public int telefonopart
        {
            set { _telefonopart = value; }
            get { return _telefonopart; }
        }
        public string direccioncomercial
        {
            set { _direccioncomercial = value; }
            get { return _direccioncomercial; }
        }
        public int comunacom
        {
            set { _comunacom = value; }
            get { return _comunacom; }
        }
        public string ciudadcom
        {
            set { _ciudadcom = value; }
            get { return _ciudadcom; }
        }
        public int telefonocom
        {
            set { _telefonocom = value; }
            get { return _telefonocom; }
        }
        public string casilla
        {
            set { _casilla = value; }
            get { return _casilla; }
        }
        public string correo
        {
            set { _correo = value; }
            get { return _correo; }
        }
        public string envboletin
        {
            set { _envboletin = value; }
            get { return _envboletin; }
        }
        public DateTime fecentregasello
        {
            set { _fecentregasello = value; }
            get { return _fecentregasello; }
        }
        public int inscrito
        {
            set { _inscrito = value; }
            get { return _inscrito; }
        }
        public string numaprob
        {
            set { _numaprob = value; }
            get { return _numaprob; }
        }
        public int estado
        {
            set { _estado = value; }
            get { return _estado; }
        }
        /// <summary>
        /// Written as fecfallecido by GrabarSocios and ActualizaSocios. An unset value is still
        /// sent, because DateTime cannot hold null.
        /// </summary>
        public DateTime fallecido
        {
            set { _fallecido = value; }
            get { return _fallecido; }
        }
        /// <summary>
        /// Virtual, unlike every other property here, so a derived class can override how the photo
        /// bytes are stored or returned.
        /// </summary>
        public virtual byte[] foto
        {
            set { _foto = value; }
            get { return _foto; }
        }
        /// <summary>
        /// Loads every mapped column of the row whose numsocio equals _numerosocio and returns true
        /// when a row was found. It is the only read that copies registro and statuss, and one of
        /// two that copy foto.
        /// </summary>
        public bool Leer()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            // The key is appended as a plain integer, so a _numerosocio of 1520 gives WHERE
            // numsocio = 1520. The text is built even when the guard below then skips it.
            sentencia = sentencia + " WHERE numsocio = " + Conversions.ToString(_numerosocio);

            // With _numerosocio 0 or negative, no query runs and the method returns false without
            // changing any field, _isondatabase included.
            if (_numerosocio > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                // A null result from obtenerDatos counts as not found and sets _isondatabase to
                // false.
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    // Only the first row is read. If several rows share the number the rest are
                    // ignored, and with no ORDER BY the server decides which comes first.
                    if (data.Read())
                    {
                        // Each column is copied only when not DBNull, so a null column leaves its
                        // field with whatever it held before the call rather than clearing it.
                        if (!Information.IsDBNull(data["idsocio"])) _idsocio = Conversions.ToInteger(data["idsocio"]);
                        // fecha, registro and statuss are loaded as well, so saving with
                        // ActualizaSocios keeps their stored values.
                        if (!Information.IsDBNull(data["fecha"])) _fecha = Conversions.ToDate(data["fecha"]);
                        if (!Information.IsDBNull(data["registro"])) _registro = Conversions.ToString(data["registro"]);
                        if (!Information.IsDBNull(data["statuss"])) _statuss = Conversions.ToString(data["statuss"]);
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["año"])) _año = Conversions.ToInteger(data["año"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        if (!Information.IsDBNull(data["nombres"])) _nombres = Conversions.ToString(data["nombres"]);
                        if (!Information.IsDBNull(data["centrocosto"])) _centrocosto = Conversions.ToInteger(data["centrocosto"]);
                        if (!Information.IsDBNull(data["numlicencia"])) _numlicencia = Conversions.ToInteger(data["numlicencia"]);
                        if (!Information.IsDBNull(data["sede"])) _sede = Conversions.ToString(data["sede"]);
                        if (!Information.IsDBNull(data["ejecutivo"])) _ejecutivo = Conversions.ToString(data["ejecutivo"]);
                        if (!Information.IsDBNull(data["tipopago"])) _tipopago = Conversions.ToInteger(data["tipopago"]);
                        if (!Information.IsDBNull(data["inscripcion"])) _inscripcion = Conversions.ToString(data["inscripcion"]);
                        if (!Information.IsDBNull(data["plann"])) _plann = Conversions.ToString(data["plann"]);
                        // Dates go through Conversions.ToDate. A NULL nacimiento leaves
                        // _nacimiento at its earlier value, which is DateTime.MinValue on a new
                        // object.
                        if (!Information.IsDBNull(data["nacimiento"])) _nacimiento = Conversions.ToDate(data["nacimiento"]);
                        if (!Information.IsDBNull(data["sexo"])) _sexo = Conversions.ToInteger(data["sexo"]);
                        if (!Information.IsDBNull(data["tituloprof1"])) _tituloprof1 = Conversions.ToString(data["tituloprof1"]);
                        if (!Information.IsDBNull(data["institucion1"])) _institucion1 = Conversions.ToString(data["institucion1"]);
                        if (!Information.IsDBNull(data["año1"])) _año1 = Conversions.ToInteger(data["año1"]);
                        if (!Information.IsDBNull(data["tituloprof2"])) _tituloprof2 = Conversions.ToString(data["tituloprof2"]);
                        if (!Information.IsDBNull(data["institucion2"])) _institucion2 = Conversions.ToString(data["institucion2"]);
                        if (!Information.IsDBNull(data["año2"])) _año2 = Conversions.ToInteger(data["año2"]);
                        if (!Information.IsDBNull(data["especialidad1"])) _especialidad1 = Conversions.ToString(data["especialidad1"]);
                        if (!Information.IsDBNull(data["actividad1"])) _actividad1 = Conversions.ToString(data["actividad1"]);
                        if (!Information.IsDBNull(data["especialidad2"])) _especialidad2 = Conversions.ToString(data["especialidad2"]);
                        if (!Information.IsDBNull(data["actividad2"])) _actividad2 = Conversions.ToString(data["actividad2"]);
                        if (!Information.IsDBNull(data["email1"])) _email1 = Conversions.ToString(data["email1"]);
                        if (!Information.IsDBNull(data["email2"])) _email2 = Conversions.ToString(data["email2"]);
                        if (!Information.IsDBNull(data["celular"])) _celular = Conversions.ToInteger(data["celular"]);
                        if (!Information.IsDBNull(data["direcparticular"])) _direcparticular = Conversions.ToString(data["direcparticular"]);
                        if (!Information.IsDBNull(data["comunapart"])) _comunapart = Conversions.ToInteger(data["comunapart"]);
                        if (!Information.IsDBNull(data["ciudadpart"])) _ciudadpart = Conversions.ToString(data["ciudadpart"]);
                        if (!Information.IsDBNull(data["telefonopart"])) _telefonopart = Conversions.ToInteger(data["telefonopart"]);
                        if (!Information.IsDBNull(data["direccomercial"])) _direccioncomercial = Conversions.ToString(data["direccomercial"]);
                        if (!Information.IsDBNull(data["comunacom"])) _comunacom = Conversions.ToInteger(data["comunacom"]);
                        if (!Information.IsDBNull(data["ciudadcom"])) _ciudadcom = Conversions.ToString(data["ciudadcom"]);
                        if (!Information.IsDBNull(data["telefonocom"])) _telefonocom = Conversions.ToInteger(data["telefonocom"]);
                        if (!Information.IsDBNull(data["casilla"])) _casilla = Conversions.ToString(data["casilla"]);
                        if (!Information.IsDBNull(data["correo"])) _correo = Conversions.ToString(data["correo"]);
                        if (!Information.IsDBNull(data["envboletin"])) _envboletin = Conversions.ToString(data["envboletin"]);
                        if (!Information.IsDBNull(data["fecentregasello"])) _fecentregasello = Conversions.ToDate(data["fecentregasello"]);
                        if (!Information.IsDBNull(data["inscrito"])) _inscrito = Conversions.ToInteger(data["inscrito"]);
                        if (!Information.IsDBNull(data["estado"])) _estado = Conversions.ToInteger(data["estado"]);
                        if (!Information.IsDBNull(data["fecfallecido"])) _fallecido = Conversions.ToDate(data["fecfallecido"]);
                        if (!Information.IsDBNull(data["numaprob"])) _numaprob = Conversions.ToString(data["numaprob"]);
                        // foto is the one column reset to null when DBNull, so a photo from an
                        // earlier read never carries over. A non-null value is cast straight to
                        // byte[], which needs a binary column.
                        if (!Information.IsDBNull(data["foto"])) _foto = (byte[])data["foto"]; else { _foto = null; }
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    // The reader is closed and then CerrarBD is called, in that order, after both
                    // the found and the not-found branch.
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Loads the same columns as Leer except registro and statuss, but keyed on rutsoc. Those
        /// two fields keep whatever the object held before, and a following ActualizaSocios writes
        /// them back as they are, with null becoming ''.
        /// </summary>
        public bool LeerRut()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            // A _rutsoc of 12345678 gives WHERE rutsoc = 12345678. The check digit _digsoc is not
            // part of the filter.
            sentencia = sentencia + " WHERE rutsoc = " + Conversions.ToString(_rutsoc);

            // Same guard as Leer: a non-positive _rutsoc returns false without querying.
            if (_rutsoc > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    // If more than one row has this rutsoc, only the first returned is copied.
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["idsocio"])) _idsocio = Conversions.ToInteger(data["idsocio"]);
                        if (!Information.IsDBNull(data["fecha"])) _fecha = Conversions.ToDate(data["fecha"]);
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["año"])) _año = Conversions.ToInteger(data["año"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        if (!Information.IsDBNull(data["nombres"])) _nombres = Conversions.ToString(data["nombres"]);
                        if (!Information.IsDBNull(data["centrocosto"])) _centrocosto = Conversions.ToInteger(data["centrocosto"]);
                        if (!Information.IsDBNull(data["numlicencia"])) _numlicencia = Conversions.ToInteger(data["numlicencia"]);
                        if (!Information.IsDBNull(data["sede"])) _sede = Conversions.ToString(data["sede"]);
                        if (!Information.IsDBNull(data["ejecutivo"])) _ejecutivo = Conversions.ToString(data["ejecutivo"]);
                        if (!Information.IsDBNull(data["tipopago"])) _tipopago = Conversions.ToInteger(data["tipopago"]);
                        if (!Information.IsDBNull(data["inscripcion"])) _inscripcion = Conversions.ToString(data["inscripcion"]);
                        if (!Information.IsDBNull(data["plann"])) _plann = Conversions.ToString(data["plann"]);
                        if (!Information.IsDBNull(data["nacimiento"])) _nacimiento = Conversions.ToDate(data["nacimiento"]);
                        if (!Information.IsDBNull(data["sexo"])) _sexo = Conversions.ToInteger(data["sexo"]);
                        if (!Information.IsDBNull(data["tituloprof1"])) _tituloprof1 = Conversions.ToString(data["tituloprof1"]);
                        if (!Information.IsDBNull(data["institucion1"])) _institucion1 = Conversions.ToString(data["institucion1"]);
                        if (!Information.IsDBNull(data["año1"])) _año1 = Conversions.ToInteger(data["año1"]);
                        if (!Information.IsDBNull(data["tituloprof2"])) _tituloprof2 = Conversions.ToString(data["tituloprof2"]);
                        if (!Information.IsDBNull(data["institucion2"])) _institucion2 = Conversions.ToString(data["institucion2"]);
                        if (!Information.IsDBNull(data["año2"])) _año2 = Conversions.ToInteger(data["año2"]);
                        if (!Information.IsDBNull(data["especialidad1"])) _especialidad1 = Conversions.ToString(data["especialidad1"]);
                        if (!Information.IsDBNull(data["actividad1"])) _actividad1 = Conversions.ToString(data["actividad1"]);
                        if (!Information.IsDBNull(data["especialidad2"])) _especialidad2 = Conversions.ToString(data["especialidad2"]);
                        if (!Information.IsDBNull(data["actividad2"])) _actividad2 = Conversions.ToString(data["actividad2"]);
                        if (!Information.IsDBNull(data["email1"])) _email1 = Conversions.ToString(data["email1"]);
                        if (!Information.IsDBNull(data["email2"])) _email2 = Conversions.ToString(data["email2"]);
                        if (!Information.IsDBNull(data["celular"])) _celular = Conversions.ToInteger(data["celular"]);
                        if (!Information.IsDBNull(data["direcparticular"])) _direcparticular = Conversions.ToString(data["direcparticular"]);
                        if (!Information.IsDBNull(data["comunapart"])) _comunapart = Conversions.ToInteger(data["comunapart"]);
                        if (!Information.IsDBNull(data["ciudadpart"])) _ciudadpart = Conversions.ToString(data["ciudadpart"]);
                        if (!Information.IsDBNull(data["telefonopart"])) _telefonopart = Conversions.ToInteger(data["telefonopart"]);
                        if (!Information.IsDBNull(data["direccomercial"])) _direccioncomercial = Conversions.ToString(data["direccomercial"]);
                        if (!Information.IsDBNull(data["comunacom"])) _comunacom = Conversions.ToInteger(data["comunacom"]);
                        if (!Information.IsDBNull(data["ciudadcom"])) _ciudadcom = Conversions.ToString(data["ciudadcom"]);
                        if (!Information.IsDBNull(data["telefonocom"])) _telefonocom = Conversions.ToInteger(data["telefonocom"]);
                        if (!Information.IsDBNull(data["casilla"])) _casilla = Conversions.ToString(data["casilla"]);
                        if (!Information.IsDBNull(data["correo"])) _correo = Conversions.ToString(data["correo"]);
                        if (!Information.IsDBNull(data["envboletin"])) _envboletin = Conversions.ToString(data["envboletin"]);
                        if (!Information.IsDBNull(data["fecentregasello"])) _fecentregasello = Conversions.ToDate(data["fecentregasello"]);
                        if (!Information.IsDBNull(data["inscrito"])) _inscrito = Conversions.ToInteger(data["inscrito"]);
                        if (!Information.IsDBNull(data["estado"])) _estado = Conversions.ToInteger(data["estado"]);
                        if (!Information.IsDBNull(data["fecfallecido"])) _fallecido = Conversions.ToDate(data["fecfallecido"]);
                        if (!Information.IsDBNull(data["numaprob"])) _numaprob = Conversions.ToString(data["numaprob"]);
                        // As in Leer, a DBNull photo clears _foto so no earlier image remains.
                        if (!Information.IsDBNull(data["foto"])) _foto = (byte[])data["foto"]; else { _foto = null; }
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Looks the socio up through cobPagoDocumentos and returns true only when a document row
        /// has rut equal to _rutsoc. It copies only id, rut, check digit, number and both surnames;
        /// every other field is left as it was.
        /// </summary>
        public bool LeerRutPago()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios SOC LEFT OUTER JOIN cobPagoDocumentos PAGDOC ON SOC.rutsoc = PAGDOC.rut ";
            // Filtering on PAGDOC.rut rather than SOC.rutsoc drops every row where the
            // outer-joined side is NULL. A socio with no matching payment document therefore reads
            // as not found, and the join acts as an inner join.
            sentencia = sentencia + " WHERE PAGDOC.rut = " + Conversions.ToString(_rutsoc);

            if (_rutsoc > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    // The join gives one row per matching document. Only the first row is read,
                    // and the remaining documents are not consulted.
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["idsocio"])) _idsocio = Conversions.ToInteger(data["idsocio"]);
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Keyed on numsocio like Leer, but copies only id, rut, check digit, number, inscrito,
        /// estado and numaprob. That covers both fields ActualizaAprobacion writes.
        /// </summary>
        public bool LeerSocio()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            sentencia = sentencia + " WHERE numsocio = " + Conversions.ToString(_numerosocio);

            // A non-positive _numerosocio skips the query and returns false.
            if (_numerosocio > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["idsocio"])) _idsocio = Conversions.ToInteger(data["idsocio"]);
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["inscrito"])) _inscrito = Conversions.ToInteger(data["inscrito"]);
                        if (!Information.IsDBNull(data["estado"])) _estado = Conversions.ToInteger(data["estado"]);
                        // numaprob is kept as text, both here and when written back with quotes.
                        if (!Information.IsDBNull(data["numaprob"])) _numaprob = Conversions.ToString(data["numaprob"]);
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Keyed on rutsoc. It copies identity, names, number, inscrito and estado, but not
        /// numaprob, dates or contact data.
        /// </summary>
        public bool LeerInscripcion()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            sentencia = sentencia + " WHERE rutsoc = " + Conversions.ToString(_rutsoc);

            // A non-positive _rutsoc skips the query and returns false.
            if (_rutsoc > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["idsocio"])) _idsocio = Conversions.ToInteger(data["idsocio"]);
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["nombres"])) _nombres = Conversions.ToString(data["nombres"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["inscrito"])) _inscrito = Conversions.ToInteger(data["inscrito"]);
                        if (!Information.IsDBNull(data["estado"])) _estado = Conversions.ToInteger(data["estado"]);
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Returns true only when one row carries both the given numsocio and the given rutsoc. It
        /// copies rut, check digit, number and names, and neither idsocio nor any status field.
        /// </summary>
        public bool LeerRutNumSocio()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            sentencia = sentencia + " WHERE numsocio = " + Conversions.ToString(_numerosocio);
            // Both keys are joined with AND, so a rut of 500 and number 31 give WHERE numsocio =
            // 31 AND rutsoc =500.
            sentencia = sentencia + " AND rutsoc =" + Conversions.ToString(_rutsoc);

            // Only _rutsoc is guarded. A _numerosocio of 0 is still sent, so rut 500 with number 0
            // matches only a row whose numsocio is 0.
            if (_rutsoc > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["numsocio"])) _numerosocio = Conversions.ToInteger(data["numsocio"]);
                        if (!Information.IsDBNull(data["nombres"])) _nombres = Conversions.ToString(data["nombres"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Keyed on rutsoc. It copies rut, check digit, names, inscrito and estado, and leaves
        /// idsocio and _numerosocio untouched, so a number set before the call survives even when
        /// it belongs to another socio.
        /// </summary>
        public bool LeerRutSocio()
        {
            bool leer = default;
            string sentencia = " SELECT * FROM cobSocios ";
            sentencia = sentencia + " WHERE rutsoc =" + Conversions.ToString(_rutsoc);

            // A non-positive _rutsoc skips the query and returns false.
            if (_rutsoc > 0)
            {
                var data = _bd.obtenerDatos(sentencia);
                if (Information.IsNothing(data))
                {
                    _isondatabase = false;
                    leer = false;
                }
                else
                {
                    if (data.Read())
                    {
                        if (!Information.IsDBNull(data["rutsoc"])) _rutsoc = Conversions.ToInteger(data["rutsoc"]);
                        if (!Information.IsDBNull(data["digsoc"])) _digsoc = Conversions.ToString(data["digsoc"]);
                        if (!Information.IsDBNull(data["nombres"])) _nombres = Conversions.ToString(data["nombres"]);
                        if (!Information.IsDBNull(data["apepat"])) _apepat = Conversions.ToString(data["apepat"]);
                        if (!Information.IsDBNull(data["apemat"])) _apemat = Conversions.ToString(data["apemat"]);
                        if (!Information.IsDBNull(data["inscrito"])) _inscrito = Conversions.ToInteger(data["inscrito"]);
                        if (!Information.IsDBNull(data["estado"])) _estado = Conversions.ToInteger(data["estado"]);
                        _isondatabase = true;
                        leer = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        leer = false;
                    }
                    data.Close();
                    _bd.CerrarBD();
                }
            }
            return leer;
        }

        /// <summary>
        /// Inserts the object's fields as a new row and returns the result of EjecutarSQL. The
        /// column list and the VALUES list are built separately and must keep the same order and
        /// the same count, 52 each.
        /// </summary>
        public bool GrabarSocios()
        {
            // idsocio and foto are not listed, so this insert never sets them.
            string sentencia = " INSERT INTO cobSocios(";
            sentencia = sentencia + " fecha";
            sentencia = sentencia + ", rutsoc";
            sentencia = sentencia + ", digsoc";
            sentencia = sentencia + ", numsocio";
            sentencia = sentencia + ", año";
            sentencia = sentencia + ", apepat";
            sentencia = sentencia + ", apemat";
            sentencia = sentencia + ", nombres";
            sentencia = sentencia + ", centrocosto";
            sentencia = sentencia + ", numlicencia";
            sentencia = sentencia + ", registro";
            sentencia = sentencia + ", sede";
            sentencia = sentencia + ", ejecutivo";
            sentencia = sentencia + ", tipopago";
            sentencia = sentencia + ", statuss";
            sentencia = sentencia + ", inscripcion";
            sentencia = sentencia + ", plann";
            sentencia = sentencia + ", nacimiento";
            sentencia = sentencia + ", sexo";
            sentencia = sentencia + ", tituloprof1";
            sentencia = sentencia + ", institucion1";
            sentencia = sentencia + ", año1";
            sentencia = sentencia + ", tituloprof2";
            sentencia = sentencia + ", institucion2";
            sentencia = sentencia + ", año2";
            sentencia = sentencia + ", especialidad1";
            sentencia = sentencia + ", actividad1";
            sentencia = sentencia + ", especialidad2";
            sentencia = sentencia + ", actividad2";
            sentencia = sentencia + ", email1";
            sentencia = sentencia + ", email2";
            sentencia = sentencia + ", celular";
            sentencia = sentencia + ", direcparticular";
            sentencia = sentencia + ", comunapart";
            sentencia = sentencia + ", ciudadpart";
            sentencia = sentencia + ", telefonopart";
            sentencia = sentencia + ", direccomercial";
            sentencia = sentencia + ", comunacom";
            sentencia = sentencia + ", ciudadcom";
            sentencia = sentencia + ", telefonocom";
            sentencia = sentencia + ", casilla";
            sentencia = sentencia + ", correo";
            sentencia = sentencia + ", envboletin";
            sentencia = sentencia + ", fecentregasello";
            sentencia = sentencia + ", inscrito";
            sentencia = sentencia + ", estado";
            sentencia = sentencia + ", fecfallecido";
            sentencia = sentencia + ", numaprob";
            // The four audit columns follow numaprob. On insert, both login columns get
            // MdlVariables.login_id and both time columns get the current time.
            sentencia = sentencia + ", loging";
            sentencia = sentencia + ", fecing";
            sentencia = sentencia + ", logmod";
            sentencia = sentencia + ", fecmod";
            sentencia = sentencia + ") ";
            sentencia = sentencia + " VALUES(";
            // Dates are written as yyyyMMdd HH:mm:ss, which the server reads the same under any
            // language. A DateTime that was never set is written as a time only, which the server reads
            // as 1 January 1900, not as NULL.
            sentencia = sentencia + " '" + MdlVariables.FechaSql(_fecha) + "' ";
            // Integers go in unquoted through Conversions.ToString, so a _rutsoc of 12345678 adds
            // , 12345678 to the list.
            sentencia = sentencia + ", " + Conversions.ToString(_rutsoc) + "";
            // Text values are wrapped in quotes after EscaparTexto, so a null _digsoc is inserted
            // as an empty string.
            sentencia = sentencia + ", '" + EscaparTexto(_digsoc) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_numerosocio);
            sentencia = sentencia + ", " + Conversions.ToString(_año);
            sentencia = sentencia + ", '" + EscaparTexto(_apepat) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_apemat) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_nombres) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_centrocosto);
            // The int behind the numlicencia property is written directly, so a licence set as
            // '42' is inserted as 42.
            sentencia = sentencia + ", " + Conversions.ToString(_numlicencia);
            // registro is always inserted as an empty string, whatever _registro holds.
            sentencia = sentencia + ", '' ";
            sentencia = sentencia + ", '" + EscaparTexto(_sede) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_ejecutivo) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_tipopago);
            // statuss is likewise always inserted empty, ignoring _statuss.
            sentencia = sentencia + ", '' ";
            sentencia = sentencia + ", '" + EscaparTexto(_inscripcion) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_plann) + "' ";
            sentencia = sentencia + ", '" + MdlVariables.FechaSql(_nacimiento) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_sexo);
            sentencia = sentencia + ", '" + EscaparTexto(_tituloprof1) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_institucion1) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_año1);
            sentencia = sentencia + ", '" + EscaparTexto(_tituloprof2) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_institucion2) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_año2);
            sentencia = sentencia + ", '" + EscaparTexto(_especialidad1) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_actividad1) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_especialidad2) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_actividad2) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_email1) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_email2) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_celular);
            sentencia = sentencia + ", '" + EscaparTexto(_direcparticular) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_comunapart);
            sentencia = sentencia + ", '" + EscaparTexto(_ciudadpart) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_telefonopart);
            sentencia = sentencia + ", '" + EscaparTexto(_direccioncomercial) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_comunacom);
            sentencia = sentencia + ", '" + EscaparTexto(_ciudadcom) + "' ";
            sentencia = sentencia + ", " + Conversions.ToString(_telefonocom);
            sentencia = sentencia + ", '" + EscaparTexto(_casilla) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_correo) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_envboletin) + "' ";
            sentencia = sentencia + ", '" + MdlVariables.FechaSql(_fecentregasello) + "' ";
            // inscrito is written only here; ActualizaSocios never changes it afterwards.
            sentencia = sentencia + ", " + Conversions.ToString(_inscrito);
            sentencia = sentencia + ", " + Conversions.ToString(_estado);
            sentencia = sentencia + ", '" + MdlVariables.FechaSql(_fallecido) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(_numaprob) + "' ";
            // login_id is escaped like any other text value before quoting.
            sentencia = sentencia + ", '" + EscaparTexto(MdlVariables.login_id) + "' ";
            // The audit times use Conversions.ToString(DateAndTime.Now) instead of FechaSql, so
            // their text follows the process's culture date format rather than the fixed pattern
            // used for the other dates.
            sentencia = sentencia + ", '" + Conversions.ToString(DateAndTime.Now) + "' ";
            sentencia = sentencia + ", '" + EscaparTexto(MdlVariables.login_id) + "' ";
            sentencia = sentencia + ", '" + Conversions.ToString(DateAndTime.Now) + "' ";
            sentencia = sentencia + ")";
            // Nothing on the object changes after the insert; idsocio stays as it was until a read
            // fills it.
            return _bd.EjecutarSQL(sentencia);
        }

        /// <summary>
        /// Overwrites every editable column of the row whose numsocio equals _numerosocio with the
        /// current field values. Fields the preceding read did not load replace stored data with
        /// defaults: null text becomes '', an int 0, and an unset date is written as noted at
        /// GrabarSocios.
        /// </summary>
        public bool ActualizaSocios()
        {
            // año comes first so that each following assignment can start with a comma.
            string sentencia = " UPDATE cobSocios SET año = " + Conversions.ToString(_año);
            sentencia = sentencia + ", fecha = '" + MdlVariables.FechaSql(_fecha) + "' ";
            sentencia = sentencia + ", apepat = '" + EscaparTexto(_apepat) + "' ";
            sentencia = sentencia + ", apemat = '" + EscaparTexto(_apemat) + "' ";
            sentencia = sentencia + ", nombres = '" + EscaparTexto(_nombres) + "' ";
            sentencia = sentencia + ", centrocosto = " + Conversions.ToString(_centrocosto);
            // numlicencia is written from the int field, unquoted.
            sentencia = sentencia + ", numlicencia = " + Conversions.ToString(_numlicencia);
            sentencia = sentencia + ", registro = '" + EscaparTexto(_registro) + "' ";
            sentencia = sentencia + ", sede = '" + EscaparTexto(_sede) + "' ";
            sentencia = sentencia + ", ejecutivo = '" + EscaparTexto(_ejecutivo) + "' ";
            sentencia = sentencia + ", tipopago = " + Conversions.ToString(_tipopago);
            sentencia = sentencia + ", statuss = '" + EscaparTexto(_statuss) + "' ";
            sentencia = sentencia + ", inscripcion = '" + EscaparTexto(_inscripcion) + "' ";
            sentencia = sentencia + ", plann = '" + EscaparTexto(_plann) + "' ";
            sentencia = sentencia + ", nacimiento = '" + MdlVariables.FechaSql(_nacimiento) + "' ";
            sentencia = sentencia + ", sexo = " + Conversions.ToString(_sexo);
            sentencia = sentencia + ", tituloprof1 = '" + EscaparTexto(_tituloprof1) + "' ";
            sentencia = sentencia + ", institucion1 = '" + EscaparTexto(_institucion1) + "' ";
            sentencia = sentencia + ", año1 = " + Conversions.ToString(_año1);
            sentencia = sentencia + ", tituloprof2 = '" + EscaparTexto(_tituloprof2) + "' ";
            sentencia = sentencia + ", institucion2 = '" + EscaparTexto(_institucion2) + "' ";
            sentencia = sentencia + ", año2 = " + Conversions.ToString(_año2);
            sentencia = sentencia + ", especialidad1 = '" + EscaparTexto(_especialidad1) + "' ";
            sentencia = sentencia + ", actividad1 = '" + EscaparTexto(_actividad1) + "' ";
            sentencia = sentencia + ", especialidad2 = '" + EscaparTexto(_especialidad2) + "' ";
            sentencia = sentencia + ", actividad2 = '" + EscaparTexto(_actividad2) + "' ";
            sentencia = sentencia + ", email1 = '" + EscaparTexto(_email1) + "' ";
            sentencia = sentencia + ", email2 = '" + EscaparTexto(_email2) + "' ";
            sentencia = sentencia + ", celular = " + Conversions.ToString(_celular);
            sentencia = sentencia + ", direcparticular = '" + EscaparTexto(_direcparticular) + "' ";
            sentencia = sentencia + ", comunapart = " + Conversions.ToString(_comunapart);
            sentencia = sentencia + ", ciudadpart = '" + EscaparTexto(_ciudadpart) + "' ";
            sentencia = sentencia + ", telefonopart = " + Conversions.ToString(_telefonopart);
            sentencia = sentencia + ", direccomercial = '" + EscaparTexto(_direccioncomercial) + "' ";
            sentencia = sentencia + ", comunacom = " + Conversions.ToString(_comunacom);
            sentencia = sentencia + ", ciudadcom = '" + EscaparTexto(_ciudadcom) + "' ";
            sentencia = sentencia + ", telefonocom = " + Conversions.ToString(_telefonocom);
            sentencia = sentencia + ", casilla = '" + EscaparTexto(_casilla) + "' ";
            sentencia = sentencia + ", correo = '" + EscaparTexto(_correo) + "' ";
            sentencia = sentencia + ", envboletin = '" + EscaparTexto(_envboletin) + "' ";
            sentencia = sentencia + ", fecentregasello = '" + MdlVariables.FechaSql(_fecentregasello) + "' ";
            // inscrito is not in this UPDATE, and neither are rutsoc, digsoc, numsocio, loging,
            // fecing or foto, so those keep their stored values whatever the fields hold.
            sentencia = sentencia + ", estado = " + Conversions.ToString(_estado);
            sentencia = sentencia + ", fecfallecido = '" + MdlVariables.FechaSql(_fallecido) + "' ";
            sentencia = sentencia + ", numaprob = '" + EscaparTexto(_numaprob) + "' ";
            // Only the modification audit pair is refreshed, again with a culture-formatted
            // current time; the insert-time pair stays as stored.
            sentencia = sentencia + ", logmod = '" + EscaparTexto(MdlVariables.login_id) + "' ";
            sentencia = sentencia + ", fecmod = '" + Conversions.ToString(DateAndTime.Now) + "' ";
            // Unlike the reads, there is no guard on _numerosocio here. The WHERE alone decides
            // which rows change, including every row that shares that number.
            sentencia = sentencia + " WHERE numsocio = " + Conversions.ToString(_numerosocio);
            return _bd.EjecutarSQL(sentencia);
        }

        /// <summary>
        /// Deletes every row whose numsocio equals _numerosocio and returns the result of
        /// EjecutarSQL. There is no positive-key guard, so a value of 0 targets rows numbered 0.
        /// T-SQL accepts DELETE without FROM.
        /// </summary>
        public bool eliminarSocios()
        {
            string sentencia = "DELETE  cobSocios WHERE numsocio =  " + Conversions.ToString(_numerosocio);
            return _bd.EjecutarSQL(sentencia);
        }

        /// <summary>
        /// Writes only estado and numaprob for the rows with this _numerosocio, leaving every other
        /// column and both audit pairs untouched. LeerSocio loads both fields, so the two can be
        /// used together.
        /// </summary>
        public bool ActualizaAprobacion()
        {
            string sentencia = " UPDATE cobSocios SET estado = " + Conversions.ToString(_estado);
            // Reads numaprob through the property, which returns the same field _numaprob.
            sentencia = sentencia + ",numaprob = '" + EscaparTexto(numaprob) + "' ";
            sentencia = sentencia + " WHERE numsocio = " + Conversions.ToString(_numerosocio);
            return _bd.EjecutarSQL(sentencia);
        }

        /// <summary>
        /// Calls sp_cobInscripcionesSocios_Sel with ten positional arguments taken from filtro. All
        /// ten keys must be present or the indexer throws KeyNotFoundException before anything is
        /// sent, and their order here must match the procedure's parameters.
        /// </summary>
        public DataSet listarInscripciones(Dictionary<string, string> filtro)
        {
            string sp = "  sp_cobInscripcionesSocios_Sel ";
            // rut, numero and both dates are passed as quoted text. An empty or null value arrives
            // as an empty string, never as NULL, and rut is text here although listarSocios sends
            // it as a number.
            sp = sp + " '" + EscaparTexto(filtro["rut"]) + "' ";
            sp = sp + ", '" + EscaparTexto(filtro["numero"]) + "' ";
            // Numeric keys go through ValorNumerico. With rut '5', numero '', periodo 'NULL', mes
            // '4', empty dates, codsii 'NULL', unineg '2', codconcepto 'NULL' and contabilizado
            // '0', the text becomes sp_cobInscripcionesSocios_Sel '5' , '' , NULL, 4, '', '',
            // NULL, 2, NULL, 0.
            sp = sp + ", " + ValorNumerico(filtro["periodo"]);
            sp = sp + ", " + ValorNumerico(filtro["mes"]);
            // The dates are not passed through FechaSql, so they reach the procedure in whatever
            // format the caller put in the dictionary.
            sp = sp + ", '" + EscaparTexto(filtro["fechaIni"]) + "'";
            sp = sp + ", '" + EscaparTexto(filtro["fechaFin"]) + "'";
            sp = sp + ", " + ValorNumerico(filtro["codsii"]);
            sp = sp + ", " + ValorNumerico(filtro["unineg"]);
            sp = sp + ", " + ValorNumerico(filtro["codconcepto"]);
            // An empty string under any numeric key throws FormatException from ValorNumerico;
            // callers must send 'NULL' to leave a numeric filter open.
            sp = sp + ", " + ValorNumerico(filtro["contabilizado"]);

            // SetSentencia is called before ObtenerDataset on the same _bd, and the procedure text
            // reaches ObtenerDataset only through that shared object.
            _bd.SetSentencia(sp);
            return _bd.ObtenerDataset();
        }

        /// <summary>
        /// Calls sp_cobSocios_Sel with seven positional arguments from filtro, and all seven keys
        /// must exist. Here rut goes through ValorNumerico and is sent unquoted, so it must be a
        /// number or 'NULL'.
        /// </summary>
        public DataSet listarSocios(Dictionary<string, string> filtro)
        {
            string sp = "  sp_cobSocios_Sel ";
            // There is no comma before the first argument, so rut '77' and periodo 'NULL' start
            // the call as sp_cobSocios_Sel 77, NULL.
            sp = sp + " " + ValorNumerico(filtro["rut"]);
            sp = sp + ", " + ValorNumerico(filtro["periodo"]);
            // Both dates are quoted text, taken as given and not reformatted. A null value becomes
            // an empty literal.
            sp = sp + ", '" + EscaparTexto(filtro["fechaIni"]) + "'";
            sp = sp + ", '" + EscaparTexto(filtro["fechaFin"]) + "'";
            sp = sp + ", " + ValorNumerico(filtro["unineg"]);
            // estado and tipoPago follow unineg, matching the order the procedure receives them
            // in. Each must be a number or 'NULL'.
            sp = sp + ", " + ValorNumerico(filtro["estado"]);
            sp = sp + ", " + ValorNumerico(filtro["tipoPago"]);

            // As in listarInscripciones, the text is set on _bd first and the DataSet is then
            // requested from it.
            _bd.SetSentencia(sp);
            return _bd.ObtenerDataset();
        }
    }
}
