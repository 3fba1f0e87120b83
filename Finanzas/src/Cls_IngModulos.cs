/*
 * Loads one user's permission row from the stored procedure sp_cobPermisosModulo and exposes its
 * values as string properties. The constructor only builds the BD wrapper; Leer and LeerPermisos
 * each run the procedure for MdlVariables.login_id and look only at the first row returned.
 * LeerPermisos copies the "nombre" and "cargo" columns, plus the columns at ordinals 5 through 89,
 * into nodo001 through nodo085. Leer copies just the column at ordinal modulo + 4 into the modulo
 * property. Both methods return whether a row came back and store that in _isondatabase; any cell
 * that is DBNull leaves its property as it was before the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using PeldarexUtiles;
using PeldarexUtiles.DatosServidor;
using PeldarexUtiles.Finanzas;

namespace Finanzas
{
    /// <summary>
    /// Holds the permission text as strings, not booleans: each nodo slot ends up as either "False"
    /// or the trimmed text of a database cell. Every property is a plain get/set with no checks, so
    /// a caller can also fill or overwrite any slot directly. Call one of the read methods before
    /// reading the properties, because nothing is loaded by the constructor.
    /// </summary>
    public class Cls_IngModulos
    {
        /// <summary>
        /// Stored and returned through the login property; both queries build their argument from
        /// MdlVariables.login_id, not from this field.
        /// </summary>
        private string _login;
        /// <summary>
        /// Set only through the nomusu property; neither read method assigns it.
        /// </summary>
        private string _nomusu;
        /// <summary>
        /// Filled by LeerPermisos from the "cargo" column, trimmed; a DBNull cell keeps whatever
        /// value it held before.
        /// </summary>
        private string _cargo;
        /// <summary>
        /// Set only through the codigo property; neither read method assigns it.
        /// </summary>
        private string _codigo;
        /// <summary>
        /// Filled by LeerPermisos from the "nombre" column, trimmed; a DBNull cell keeps whatever
        /// value it held before.
        /// </summary>
        private string _nombre;
        /// <summary>
        /// Written by Leer from ordinal modulo + 4 and by the modulo setter; it stays null on a new
        /// instance until one of these sets it.
        /// </summary>
        private string _modulo; //depende permiso con que ingreso
        /// <summary>
        /// The numbered slots follow one rule: LeerPermisos fills slot n from column ordinal n + 4,
        /// for n from 1 to 85.
        /// </summary>
        private string _nodo001;
        private string _nodo002;
        private string _nodo003;
        private string _nodo004;
        private string _nodo005;
        private string _nodo006;
        private string _nodo007;
        private string _nodo008;
        private string _nodo009;
        private string _nodo010;
        private string _nodo011;
        private string _nodo012;
        private string _nodo013;
        private string _nodo014;
        private string _nodo015;
        private string _nodo016;
        private string _nodo017;
        private string _nodo018;
        private string _nodo019;
        private string _nodo020;
        private string _nodo021;
        private string _nodo022;
        private string _nodo023;
        private string _nodo024;
        private string _nodo025;
        private string _nodo026;
        private string _nodo027;
        private string _nodo028;
        private string _nodo029;
        private string _nodo030;
        private string _nodo031;
        private string _nodo032;
        private string _nodo033;
        private string _nodo034;
        private string _nodo035;
        private string _nodo036;
        private string _nodo037;
        private string _nodo038;
        private string _nodo039;
        private string _nodo040;
        private string _nodo041;
        private string _nodo042;
        private string _nodo043;
        private string _nodo044;
        private string _nodo045;
        private string _nodo046;
        private string _nodo047;
        private string _nodo048;
        private string _nodo049;
        /// <summary>
        /// Along with slots 001 to 021 and 057, this slot is reset to "False" at the start of
        /// LeerPermisos.
        /// </summary>
        private string _nodo050;
        private string _nodo051;
        private string _nodo052;
        private string _nodo053;
        private string _nodo054;
        private string _nodo055;
        private string _nodo056;
        /// <summary>
        /// Also reset to "False" at the start of LeerPermisos, so a DBNull cell at ordinal 61
        /// leaves "False" here rather than an older value.
        /// </summary>
        private string _nodo057;
        private string _nodo058;
        private string _nodo059;
        private string _nodo060;
        private string _nodo061;
        private string _nodo062;
        private string _nodo063;
        private string _nodo064;
        private string _nodo065;
        private string _nodo066;
        private string _nodo067;
        private string _nodo068;
        private string _nodo069;
        private string _nodo070;
        private string _nodo071;
        private string _nodo072;
        private string _nodo073;
        private string _nodo074;
        private string _nodo075;
        private string _nodo076;
        private string _nodo077;
        private string _nodo078;
        private string _nodo079;
        private string _nodo080;
        private string _nodo081;
        private string _nodo082;
        private string _nodo083;
        /// <summary>
        /// Last slot that LeerPermisos fills, from ordinal 89.
        /// </summary>
        private string _nodo084;
        /// <summary>
        /// Slots 086 through 100 are never filled by either read method; they hold only what
        /// callers assign through the setters.
        /// </summary>
        private string _nodo085;
        private string _nodo086;
        private string _nodo087;
        private string _nodo088;
        private string _nodo089;
        private string _nodo090;
        private string _nodo091;
        private string _nodo092;
        private string _nodo093;
        private string _nodo094;
        private string _nodo095;
        private string _nodo096;
        private string _nodo097;
        private string _nodo098;
        private string _nodo099;
        private string _nodo100;
        /// <summary>
        /// Created once in the constructor and shared by both read methods; each obtains a reader
        /// through obtenerDatos, and LeerPermisos also calls CerrarBD after it finishes.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// True after a read that found a row and false after one that found none; it is also false
        /// on a new instance because that is the default for bool.
        /// </summary>
        private bool _isondatabase;
        /// <summary>
        /// Passes the connection string straight to BD and runs no query; the properties stay null
        /// until a read method or a setter fills them.
        /// </summary>
        public Cls_IngModulos(string strCon)
        {
            _bd = new BD(strCon);
        }

        public string login
        {
            get { return _login; }
            set { _login = value; }
        }
        /// <summary>
        /// Holds the value picked by Leer. A call whose cell is DBNull, or that finds no row,
        /// leaves the previous text in place.
        /// </summary>
        public string modulo
        {
            get { return _modulo; }
            set { _modulo = value; }
        }
        /// <summary>
        /// After LeerPermisos this slot holds "False" or the trimmed text of ordinal 5. That is the
        /// same cell Leer(1) copies into modulo.
        /// </summary>
        public string nodo001
        {
            get { return _nodo001; }
            set { _nodo001 = value; }
        }
        public string nodo002
        {
            get { return _nodo002; }
            set { _nodo002 = value; }
        }
        public string nodo003
        {
            get { return _nodo003; }
            set { _nodo003 = value; }
        }
        public string nodo004
        {
            get { return _nodo004; }
            set { _nodo004 = value; }
        }
        public string nodo005
        {
            get { return _nodo005; }
            set { _nodo005 = value; }
        }
        public string nodo006
        {
            get { return _nodo006; }
            set { _nodo006 = value; }
        }
        public string nodo007
        {
            get { return _nodo007; }
            set { _nodo007 = value; }
        }
        public string nodo008
        {
            get { return _nodo008; }
            set { _nodo008 = value; }
        }
        public string nodo009
        {
            get { return _nodo009; }
            set { _nodo009 = value; }
        }
        public string nodo010
        {
            get { return _nodo010; }
            set { _nodo010 = value; }
        }
        public string nodo011
        {
            get { return _nodo011; }
            set { _nodo011 = value; }
        }
        public string nodo012
        {
            get { return _nodo012; }
            set { _nodo012 = value; }
        }
        public string nodo013
        {
            get { return _nodo013; }
            set { _nodo013 = value; }
        }
        public string nodo014
        {
            get { return _nodo014; }
            set { _nodo014 = value; }
        }
        public string nodo015
        {
            get { return _nodo015; }
            set { _nodo015 = value; }
        }
        public string nodo016
        {
            get { return _nodo016; }
            set { _nodo016 = value; }
        }
        public string nodo017
        {
            get { return _nodo017; }
            set { _nodo017 = value; }
        }
        public string nodo018
        {
            get { return _nodo018; }
            set { _nodo018 = value; }
        }
        public string nodo019
        {
            get { return _nodo019; }
            set { _nodo019 = value; }
        }
        public string nodo020
        {
            get { return _nodo020; }
            set { _nodo020 = value; }
        }
        public string nodo021
        {
            get { return _nodo021; }
            set { _nodo021 = value; }
        }
        /// <summary>
        /// This slot is the first of those that LeerPermisos does not reset. Through nodo049, a
        /// DBNull cell leaves the prior value, which is null on a new instance.
        /// </summary>
        public string nodo022
        {
            get { return _nodo022; }
            set { _nodo022 = value; }
        }
        public string nodo023
        {
            get { return _nodo023; }
            set { _nodo023 = value; }
        }
        public string nodo024
        {
            get { return _nodo024; }
            set { _nodo024 = value; }
        }
        public string nodo025
        {
            get { return _nodo025; }
            set { _nodo025 = value; }
        }
        public string nodo026
        {
            get { return _nodo026; }
            set { _nodo026 = value; }
        }
        public string nodo027
        {
            get { return _nodo027; }
            set { _nodo027 = value; }
        }
        public string nodo028
        {
            get { return _nodo028; }
            set { _nodo028 = value; }
        }
        public string nodo029
        {
            get { return _nodo029; }
            set { _nodo029 = value; }
        }
        public string nodo030
        {
            get { return _nodo030; }
            set { _nodo030 = value; }
        }
        public string nodo031
        {
            get { return _nodo031; }
            set { _nodo031 = value; }
        }
        public string nodo032
        {
            get { return _nodo032; }
            set { _nodo032 = value; }
        }
        public string nodo033
        {
            get { return _nodo033; }
            set { _nodo033 = value; }
        }
        public string nodo034
        {
            get { return _nodo034; }
            set { _nodo034 = value; }
        }
        public string nodo035
        {
            get { return _nodo035; }
            set { _nodo035 = value; }
        }
        public string nodo036
        {
            get { return _nodo036; }
            set { _nodo036 = value; }
        }
        public string nodo037
        {
            get { return _nodo037; }
            set { _nodo037 = value; }
        }
        public string nodo038
        {
            get { return _nodo038; }
            set { _nodo038 = value; }
        }
        public string nodo039
        {
            get { return _nodo039; }
            set { _nodo039 = value; }
        }
        public string nodo040
        {
            get { return _nodo040; }
            set { _nodo040 = value; }
        }
        public string nodo041
        {
            get { return _nodo041; }
            set { _nodo041 = value; }
        }
        public string nodo042
        {
            get { return _nodo042; }
            set { _nodo042 = value; }
        }
        public string nodo043
        {
            get { return _nodo043; }
            set { _nodo043 = value; }
        }
        public string nodo044
        {
            get { return _nodo044; }
            set { _nodo044 = value; }
        }
        public string nodo045
        {
            get { return _nodo045; }
            set { _nodo045 = value; }
        }
        public string nodo046
        {
            get { return _nodo046; }
            set { _nodo046 = value; }
        }

        public string nodo047
        {
            get { return _nodo047; }
            set { _nodo047 = value; }
        }
        public string nodo048
        {
            get { return _nodo048; }
            set { _nodo048 = value; }
        }
        public string nodo049
        {
            get { return _nodo049; }
            set { _nodo049 = value; }
        }
        /// <summary>
        /// Reset to "False" by LeerPermisos and then filled from ordinal 54 when that cell is not
        /// DBNull.
        /// </summary>
        public string nodo050
        {
            get { return _nodo050; }
            set { _nodo050 = value; }
        }
        /// <summary>
        /// Slots 051 to 056 are not reset by LeerPermisos and can keep earlier values.
        /// </summary>
        public string nodo051
        {
            get { return _nodo051; }
            set { _nodo051 = value; }
        }
        public string nodo052
        {
            get { return _nodo052; }
            set { _nodo052 = value; }
        }
        public string nodo053
        {
            get { return _nodo053; }
            set { _nodo053 = value; }
        }
        public string nodo054
        {
            get { return _nodo054; }
            set { _nodo054 = value; }
        }
        public string nodo055
        {
            get { return _nodo055; }
            set { _nodo055 = value; }
        }
        public string nodo056
        {
            get { return _nodo056; }
            set { _nodo056 = value; }
        }

        /// <summary>
        /// Reset to "False" by LeerPermisos and then filled from ordinal 61 when that cell is not
        /// DBNull.
        /// </summary>
        public string nodo057
        {
            get { return _nodo057; }
            set { _nodo057 = value; }
        }
        /// <summary>
        /// Slots 058 to 085 are not reset by LeerPermisos and can keep earlier values.
        /// </summary>
        public string nodo058
        {
            get { return _nodo058; }
            set { _nodo058 = value; }
        }
        public string nodo059
        {
            get { return _nodo059; }
            set { _nodo059 = value; }
        }
        public string nodo060
        {
            get { return _nodo060; }
            set { _nodo060 = value; }
        }

        public string nodo061
        {
            get { return _nodo061; }
            set { _nodo061 = value; }
        }
        public string nodo062
        {
            get { return _nodo062; }
            set { _nodo062 = value; }
        }
        public string nodo063
        {
            get { return _nodo063; }
            set { _nodo063 = value; }
        }
        public string nodo064
        {
            get { return _nodo064; }
            set { _nodo064 = value; }
        }
        public string nodo065
        {
            get { return _nodo065; }
            set { _nodo065 = value; }
        }
        public string nodo066
        {
            get { return _nodo066; }
            set { _nodo066 = value; }
        }
        public string nodo067
        {
            get { return _nodo067; }
            set { _nodo067 = value; }
        }
        public string nodo068
        {
            get { return _nodo068; }
            set { _nodo068 = value; }
        }
        public string nodo069
        {
            get { return _nodo069; }
            set { _nodo069 = value; }
        }
        public string nodo070
        {
            get { return _nodo070; }
            set { _nodo070 = value; }
        }
        public string nodo071
        {
            get { return _nodo071; }
            set { _nodo071 = value; }
        }
        public string nodo072
        {
            get { return _nodo072; }
            set { _nodo072 = value; }
        }
        public string nodo073
        {
            get { return _nodo073; }
            set { _nodo073 = value; }
        }
        public string nodo074
        {
            get { return _nodo074; }
            set { _nodo074 = value; }
        }
        public string nodo075
        {
            get { return _nodo075; }
            set { _nodo075 = value; }
        }
        public string nodo076
        {
            get { return _nodo076; }
            set { _nodo076 = value; }
        }
        public string nodo077
        {
            get { return _nodo077; }
            set { _nodo077 = value; }
        }
        public string nodo078
        {
            get { return _nodo078; }
            set { _nodo078 = value; }
        }
        public string nodo079
        {
            get { return _nodo079; }
            set { _nodo079 = value; }
        }
        public string nodo080
        {
            get { return _nodo080; }
            set { _nodo080 = value; }
        }
        public string nodo081
        {
            get { return _nodo081; }
            set { _nodo081 = value; }
        }
        public string nodo082
        {
            get { return _nodo082; }
            set { _nodo082 = value; }
        }
        public string nodo083
        {
            get { return _nodo083; }
            set { _nodo083 = value; }
        }
        public string nodo084
        {
            get { return _nodo084; }
            set { _nodo084 = value; }
        }
        public string nodo085
        {
            get { return _nodo085; }
            set { _nodo085 = value; }
        }
        /// <summary>
        /// Nothing in this class assigns slots 086 to 100 apart from their setters.
        /// </summary>
        public string nodo086
        {
            get { return _nodo086; }
            set { _nodo086 = value; }
        }
        public string nodo087
        {
            get { return _nodo087; }
            set { _nodo087 = value; }
        }
        public string nodo088
        {
            get { return _nodo088; }
            set { _nodo088 = value; }
        }
        public string nodo089
        {
            get { return _nodo089; }
            set { _nodo089 = value; }
        }
        public string nodo090
        {
            get { return _nodo090; }
            set { _nodo090 = value; }
        }

        public string nodo091
        {
            get { return _nodo091; }
            set { _nodo091 = value; }
        }
        public string nodo092
        {
            get { return _nodo092; }
            set { _nodo092 = value; }
        }
        public string nodo093
        {
            get { return _nodo093; }
            set { _nodo093 = value; }
        }
        public string nodo094
        {
            get { return _nodo094; }
            set { _nodo094 = value; }
        }
        public string nodo095
        {
            get { return _nodo095; }
            set { _nodo095 = value; }
        }
        public string nodo096
        {
            get { return _nodo096; }
            set { _nodo096 = value; }
        }
        public string nodo097
        {
            get { return _nodo097; }
            set { _nodo097 = value; }
        }
        public string nodo098
        {
            get { return _nodo098; }
            set { _nodo098 = value; }
        }
        public string nodo099
        {
            get { return _nodo099; }
            set { _nodo099 = value; }
        }
        public string nodo100
        {
            get { return _nodo100; }
            set { _nodo100 = value; }
        }

        /// <summary>
        /// Only a setter fills this property; neither read method changes it.
        /// </summary>
        public string nomusu
        {
            get { return _nomusu; }
            set { _nomusu = value; }
        }
        public string cargo
        {
            get { return _cargo; }
            set { _cargo = value; }
        }
        /// <summary>
        /// Only a setter fills this property; neither read method changes it.
        /// </summary>
        public string codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }


        /// <summary>
        /// Copies one permission column into the modulo property and returns true if the procedure
        /// returned at least one row. The column chosen is ordinal modulo + 4, which lines up with
        /// the nodo numbering of LeerPermisos. For example, Leer(3) reads rs[7], the same cell that
        /// becomes nodo003, and Leer(85) reads rs[89]. An ordinal outside the reader's columns
        /// makes the SqlDataReader indexer throw IndexOutOfRangeException. No nodo slot, nombre or
        /// cargo is touched here.
        /// </summary>
        public bool Leer(int modulo)
        {
            // Stays false unless a row is found.
            bool functionReturnValue = false;
            // Prefixing "" turns a null login_id into an empty string and a non-string into its
            // text. Doubling each apostrophe keeps the value inside the T-SQL literal: ab'c is
            // sent as exec sp_cobPermisosModulo 'ab''c'.
            string sql = "exec sp_cobPermisosModulo '" + ("" + MdlVariables.login_id).Replace("'", "''") + "'";
            // obtenerDatos returns a reader that is read forward only once; it is closed before
            // the method returns.
            SqlDataReader rs = _bd.obtenerDatos(sql);
            // Only the first row is consulted; any further rows are ignored.
            if (rs.Read()) {
                // A DBNull cell skips the assignment, so _modulo keeps its previous text even
                // though the method returns true.
                if (!Information.IsDBNull(rs[modulo + 4]))
                    _modulo = Strings.Trim(Conversions.ToString(rs[modulo + 4]));
                // Success means a row exists, whether or not the chosen cell held data.
                _isondatabase = true;
                functionReturnValue = true;
            }
            else {
                // With no row, _modulo is left untouched.
                _isondatabase = false;
                functionReturnValue = false;
            }

            // Only the reader is closed here; this method makes no CerrarBD call, unlike
            // LeerPermisos.
            rs.Close();
            return functionReturnValue;
        }

 


        /// <summary>
        /// Reloads the name, the job title and slots nodo001 to nodo085 from the first row of
        /// sp_cobPermisosModulo, and returns true if a row was found. Slot n comes from ordinal n +
        /// 4, so ordinal 5 becomes nodo001, ordinal 25 becomes nodo021 and ordinal 89 becomes
        /// nodo085. Each non-null cell is converted to a string and trimmed of surrounding spaces.
        /// The method then closes the reader and calls CerrarBD.
        /// </summary>
        public bool LeerPermisos()
        {

            // Conversions.ToString(false) yields "False". These resets run before the query, so
            // slots 001 to 021 read "False" after the call even when no row comes back or their
            // cell is DBNull.
            _nodo001 = Conversions.ToString(false);
            _nodo002 = Conversions.ToString(false);
            _nodo003 = Conversions.ToString(false);
            _nodo004 = Conversions.ToString(false);
            _nodo005 = Conversions.ToString(false);
            _nodo006 = Conversions.ToString(false);
            _nodo007 = Conversions.ToString(false);
            _nodo008 = Conversions.ToString(false);
            _nodo009 = Conversions.ToString(false);
            _nodo010 = Conversions.ToString(false);
            _nodo011 = Conversions.ToString(false);
            _nodo012 = Conversions.ToString(false);
            _nodo013 = Conversions.ToString(false);
            _nodo014 = Conversions.ToString(false);
            _nodo015 = Conversions.ToString(false);
            _nodo016 = Conversions.ToString(false);
            _nodo017 = Conversions.ToString(false);
            _nodo018 = Conversions.ToString(false);
            _nodo019 = Conversions.ToString(false);
            _nodo020 = Conversions.ToString(false);
            _nodo021 = Conversions.ToString(false);
            // Only 23 slots get this default: 001 to 021, 050 and 057. Every other slot keeps its
            // earlier value when its cell is DBNull.
            _nodo050 = Conversions.ToString(false);
            _nodo057 = Conversions.ToString(false);
            // Stays false unless a row is found.
            bool functionReturnValue = false;
            // Same statement and apostrophe doubling as in Leer, so both methods read the same
            // result row for a given login_id.
            string sql = "exec sp_cobPermisosModulo '" + ("" + MdlVariables.login_id).Replace("'", "''") + "'";
            SqlDataReader rs = _bd.obtenerDatos(sql);
            // Only the first row is used; any further rows are ignored.
            if (rs.Read()) {
                // Name and job title are looked up by column name, not position, so they do not
                // depend on the ordinal layout used for the slots.
                if (!Information.IsDBNull(rs["nombre"]))
                    _nombre = Strings.Trim(Conversions.ToString(rs["nombre"]));
                if (!Information.IsDBNull(rs["cargo"]))
                    _cargo = Strings.Trim(Conversions.ToString(rs["cargo"]));
                // From here on, each positional read follows slot = ordinal - 4. If the result has
                // fewer than 90 columns, the indexer throws at the first missing ordinal, after
                // the earlier slots have already been assigned.
                if (!Information.IsDBNull(rs[5]))
                    _nodo001 = Strings.Trim(Conversions.ToString(rs[5]));
                if (!Information.IsDBNull(rs[6]))
                    _nodo002 = Strings.Trim(Conversions.ToString(rs[6]));
                if (!Information.IsDBNull(rs[7]))
                    _nodo003 = Strings.Trim(Conversions.ToString(rs[7]));
                if (!Information.IsDBNull(rs[8]))
                    _nodo004 = Strings.Trim(Conversions.ToString(rs[8]));
                if (!Information.IsDBNull(rs[9]))
                    _nodo005 = Strings.Trim(Conversions.ToString(rs[9]));
                if (!Information.IsDBNull(rs[10]))
                    _nodo006 = Strings.Trim(Conversions.ToString(rs[10]));
                if (!Information.IsDBNull(rs[11]))
                    _nodo007 = Strings.Trim(Conversions.ToString(rs[11]));
                if (!Information.IsDBNull(rs[12]))
                    _nodo008 = Strings.Trim(Conversions.ToString(rs[12]));
                if (!Information.IsDBNull(rs[13]))
                    _nodo009 = Strings.Trim(Conversions.ToString(rs[13]));
                if (!Information.IsDBNull(rs[14]))
                    _nodo010 = Strings.Trim(Conversions.ToString(rs[14]));
                if (!Information.IsDBNull(rs[15]))
                    _nodo011 = Strings.Trim(Conversions.ToString(rs[15]));
                if (!Information.IsDBNull(rs[16]))
                    _nodo012 = Strings.Trim(Conversions.ToString(rs[16]));
                if (!Information.IsDBNull(rs[17]))
                    _nodo013 = Strings.Trim(Conversions.ToString(rs[17]));
                if (!Information.IsDBNull(rs[18]))
                    _nodo014 = Strings.Trim(Conversions.ToString(rs[18]));
                if (!Information.IsDBNull(rs[19]))
                    _nodo015 = Strings.Trim(Conversions.ToString(rs[19]));
                if (!Information.IsDBNull(rs[20]))
                    _nodo016 = Strings.Trim(Conversions.ToString(rs[20]));
                if (!Information.IsDBNull(rs[21]))
                    _nodo017 = Strings.Trim(Conversions.ToString(rs[21]));
                if (!Information.IsDBNull(rs[22]))
                    _nodo018 = Strings.Trim(Conversions.ToString(rs[22]));
                if (!Information.IsDBNull(rs[23]))
                    _nodo019 = Strings.Trim(Conversions.ToString(rs[23]));
                if (!Information.IsDBNull(rs[24]))
                    _nodo020 = Strings.Trim(Conversions.ToString(rs[24]));
                if (!Information.IsDBNull(rs[25]))
                    _nodo021 = Strings.Trim(Conversions.ToString(rs[25]));
                // Ordinal 26 maps to nodo022, the first slot not reset above. Here and in later
                // unreset slots, a DBNull cell leaves the value from before this call.
                if (!Information.IsDBNull(rs[26]))
                    _nodo022 = Strings.Trim(Conversions.ToString(rs[26]));
                if (!Information.IsDBNull(rs[27]))
                    _nodo023 = Strings.Trim(Conversions.ToString(rs[27]));
                if (!Information.IsDBNull(rs[28]))
                    _nodo024 = Strings.Trim(Conversions.ToString(rs[28]));
                if (!Information.IsDBNull(rs[29]))
                    _nodo025 = Strings.Trim(Conversions.ToString(rs[29]));
                if (!Information.IsDBNull(rs[30]))
                    _nodo026 = Strings.Trim(Conversions.ToString(rs[30]));
                if (!Information.IsDBNull(rs[31]))
                    _nodo027 = Strings.Trim(Conversions.ToString(rs[31]));
                if (!Information.IsDBNull(rs[32]))
                    _nodo028 = Strings.Trim(Conversions.ToString(rs[32]));
                if (!Information.IsDBNull(rs[33]))
                    _nodo029 = Strings.Trim(Conversions.ToString(rs[33]));
                if (!Information.IsDBNull(rs[34]))
                    _nodo030 = Strings.Trim(Conversions.ToString(rs[34]));
                if (!Information.IsDBNull(rs[35]))
                    _nodo031 = Strings.Trim(Conversions.ToString(rs[35]));
                if (!Information.IsDBNull(rs[36]))
                    _nodo032 = Strings.Trim(Conversions.ToString(rs[36]));
                if (!Information.IsDBNull(rs[37]))
                    _nodo033 = Strings.Trim(Conversions.ToString(rs[37]));
                if (!Information.IsDBNull(rs[38]))
                    _nodo034 = Strings.Trim(Conversions.ToString(rs[38]));
                if (!Information.IsDBNull(rs[39]))
                    _nodo035 = Strings.Trim(Conversions.ToString(rs[39]));
                if (!Information.IsDBNull(rs[40]))
                    _nodo036 = Strings.Trim(Conversions.ToString(rs[40]));
                if (!Information.IsDBNull(rs[41]))
                    _nodo037 = Strings.Trim(Conversions.ToString(rs[41]));
                if (!Information.IsDBNull(rs[42]))
                    _nodo038 = Strings.Trim(Conversions.ToString(rs[42]));
                if (!Information.IsDBNull(rs[43]))
                    _nodo039 = Strings.Trim(Conversions.ToString(rs[43]));
                if (!Information.IsDBNull(rs[44]))
                    _nodo040 = Strings.Trim(Conversions.ToString(rs[44]));
                if (!Information.IsDBNull(rs[45]))
                    _nodo041 = Strings.Trim(Conversions.ToString(rs[45]));
                if (!Information.IsDBNull(rs[46]))
                    _nodo042 = Strings.Trim(Conversions.ToString(rs[46]));
                if (!Information.IsDBNull(rs[47]))
                    _nodo043 = Strings.Trim(Conversions.ToString(rs[47]));
                if (!Information.IsDBNull(rs[48]))
                    _nodo044 = Strings.Trim(Conversions.ToString(rs[48]));
                if (!Information.IsDBNull(rs[49]))
                    _nodo045 = Strings.Trim(Conversions.ToString(rs[49]));
                if (!Information.IsDBNull(rs[50]))
                    _nodo046 = Strings.Trim(Conversions.ToString(rs[50]));
                if (!Information.IsDBNull(rs[51]))
                    _nodo047 = Strings.Trim(Conversions.ToString(rs[51]));
                if (!Information.IsDBNull(rs[52]))
                    _nodo048 = Strings.Trim(Conversions.ToString(rs[52]));

                if (!Information.IsDBNull(rs[53]))
                    _nodo049 = Strings.Trim(Conversions.ToString(rs[53]));
                // nodo050 was reset to "False", so DBNull at ordinal 54 leaves "False" here.
                if (!Information.IsDBNull(rs[54]))
                    _nodo050 = Strings.Trim(Conversions.ToString(rs[54]));
                if (!Information.IsDBNull(rs[55]))
                    _nodo051 = Strings.Trim(Conversions.ToString(rs[55]));
                if (!Information.IsDBNull(rs[56]))
                    _nodo052 = Strings.Trim(Conversions.ToString(rs[56]));
                if (!Information.IsDBNull(rs[57]))
                    _nodo053 = Strings.Trim(Conversions.ToString(rs[57]));
                if (!Information.IsDBNull(rs[58]))
                    _nodo054 = Strings.Trim(Conversions.ToString(rs[58]));
                if (!Information.IsDBNull(rs[59]))
                    _nodo055 = Strings.Trim(Conversions.ToString(rs[59]));
                if (!Information.IsDBNull(rs[60]))
                    _nodo056 = Strings.Trim(Conversions.ToString(rs[60]));
                // nodo057 was reset to "False", so DBNull at ordinal 61 leaves "False" here.
                if (!Information.IsDBNull(rs[61]))
                    _nodo057 = Strings.Trim(Conversions.ToString(rs[61]));
                if (!Information.IsDBNull(rs[62]))
                    _nodo058 = Strings.Trim(Conversions.ToString(rs[62]));
                if (!Information.IsDBNull(rs[63]))
                    _nodo059 = Strings.Trim(Conversions.ToString(rs[63]));
                if (!Information.IsDBNull(rs[64]))
                    _nodo060 = Strings.Trim(Conversions.ToString(rs[64]));

                if (!Information.IsDBNull(rs[65]))
                    _nodo061 = Strings.Trim(Conversions.ToString(rs[65]));
                if (!Information.IsDBNull(rs[66]))
                    _nodo062 = Strings.Trim(Conversions.ToString(rs[66]));
                if (!Information.IsDBNull(rs[67]))
                    _nodo063 = Strings.Trim(Conversions.ToString(rs[67]));
                if (!Information.IsDBNull(rs[68]))
                    _nodo064 = Strings.Trim(Conversions.ToString(rs[68]));
                if (!Information.IsDBNull(rs[69]))
                    _nodo065 = Strings.Trim(Conversions.ToString(rs[69]));
                if (!Information.IsDBNull(rs[70]))
                    _nodo066 = Strings.Trim(Conversions.ToString(rs[70]));
                if (!Information.IsDBNull(rs[71]))
                    _nodo067 = Strings.Trim(Conversions.ToString(rs[71]));
                if (!Information.IsDBNull(rs[72]))
                    _nodo068 = Strings.Trim(Conversions.ToString(rs[72]));
                if (!Information.IsDBNull(rs[73]))
                    _nodo069 = Strings.Trim(Conversions.ToString(rs[73]));
                if (!Information.IsDBNull(rs[74]))
                    _nodo070 = Strings.Trim(Conversions.ToString(rs[74]));
                if (!Information.IsDBNull(rs[75]))
                    _nodo071 = Strings.Trim(Conversions.ToString(rs[75]));
                if (!Information.IsDBNull(rs[76]))
                    _nodo072 = Strings.Trim(Conversions.ToString(rs[76]));
                if (!Information.IsDBNull(rs[77]))
                    _nodo073 = Strings.Trim(Conversions.ToString(rs[77]));
                if (!Information.IsDBNull(rs[78]))
                    _nodo074 = Strings.Trim(Conversions.ToString(rs[78]));
                if (!Information.IsDBNull(rs[79]))
                    _nodo075 = Strings.Trim(Conversions.ToString(rs[79]));
                if (!Information.IsDBNull(rs[80]))
                    _nodo076 = Strings.Trim(Conversions.ToString(rs[80]));
                if (!Information.IsDBNull(rs[81]))
                    _nodo077 = Strings.Trim(Conversions.ToString(rs[81]));
                if (!Information.IsDBNull(rs[82]))
                    _nodo078 = Strings.Trim(Conversions.ToString(rs[82]));
                if (!Information.IsDBNull(rs[83]))
                    _nodo079 = Strings.Trim(Conversions.ToString(rs[83]));
                if (!Information.IsDBNull(rs[84]))
                    _nodo080 = Strings.Trim(Conversions.ToString(rs[84]));
                if (!Information.IsDBNull(rs[85]))
                    _nodo081 = Strings.Trim(Conversions.ToString(rs[85]));
                if (!Information.IsDBNull(rs[86]))
                    _nodo082 = Strings.Trim(Conversions.ToString(rs[86]));
                if (!Information.IsDBNull(rs[87]))
                    _nodo083 = Strings.Trim(Conversions.ToString(rs[87]));
                if (!Information.IsDBNull(rs[88]))
                    _nodo084 = Strings.Trim(Conversions.ToString(rs[88]));
                // Ordinal 89 is the last column read. Any later columns are ignored, and slots 086
                // to 100 are not assigned.
                if (!Information.IsDBNull(rs[89]))
                    _nodo085 = Strings.Trim(Conversions.ToString(rs[89]));

                // Success means a row was found; it does not depend on how many cells were null.
                _isondatabase = true;
                functionReturnValue = true;
            }
            else {
                // With no row, nombre, cargo and every slot outside the 23 reset ones keep their
                // previous values.
                _isondatabase = false;
                functionReturnValue = false;
            }

            // The reader is closed before CerrarBD is called.
            rs.Close();
            _bd.CerrarBD();
            return functionReturnValue;
        }


    }



}
