/*
 * Wraps calls against billing documents for one customer document, identified by rutcte, digcte,
 * ndocumento and tipo. Grabar passes these with the three dates and the amount to the
 * sp_cobFacturasIns procedure, eliminar passes the four key values to sp_cobDocumentosDel, and
 * Leecodigo counts matching cobDocumentos rows into total. Each method builds its command as text
 * for the BD helper and turns any exception into a false return.
 */
using Finanzas;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
namespace Finanzas
{
    public class ClsFacturas
    {
        private int _rutcte;

        private string _digcte;

        private int _ndocumento;

        private int _tipo;

        private DateTime _fechaemi;

        private DateTime _fecharec;

        private DateTime _fechaven;

        /// <summary>
        /// Amount sent by Grabar. Neither Leecodigo nor eliminar uses it.
        /// </summary>
        private int _monto;
        /// <summary>
        /// Output of Leecodigo: how many cobDocumentos rows match the four key values.
        /// </summary>
        private int _total;
        private BD _bd;

        public ClsFacturas(string strCon)
        {
            this._bd = new BD(strCon);
        }

        public int rutcte
        {
            get
            {
                return this._rutcte;
            }
            set
            {
                this._rutcte = value;
            }
        }

        public int ndocumento
        {
            get
            {
                return this._ndocumento;
            }
            set
            {
                this._ndocumento = value;
            }
        }

        public string digcte
        {
            get
            {
                return this._digcte;
            }
            set
            {
                this._digcte = value;
            }
        }

        public int tipo
        {
            get
            {
                return this._tipo;
            }
            set
            {
                this._tipo = value;
            }
        }

        public DateTime fechaemi
        {
            get
            {
                return this._fechaemi;
            }
            set
            {
                this._fechaemi = value;
            }
        }

        public DateTime fecharec
        {
            get
            {
                return this._fecharec;
            }
            set
            {
                this._fecharec = value;
            }
        }

        public DateTime fechaven
        {
            get
            {
                return this._fechaven;
            }
            set
            {
                this._fechaven = value;
            }
        }

        public int monto
        {
            get
            {
                return this._monto;
            }
            set
            {
                this._monto = value;
            }
        }

        public int total
        {
            get
            {
                return this._total;
            }
            set
            {
                this._total = value;
            }
        }

        /// <summary>
        /// Same quote doubling as in ClsFactoring, applied here only to the check digit text.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public bool Grabar()
        {
            bool flag;
            try
            {
                // Stored procedure arguments are positional, so their order (rut, digit, number,
                // type, issue, receipt and due dates, amount) must match the procedure's parameter
                // list.
                string str = "sp_cobFacturasIns " + Conversions.ToString(this._rutcte);
                str = str + " , '" + Texto(this._digcte) + "'";
                str = str + " , " + Conversions.ToString(this._ndocumento);
                str = str + " , " + Conversions.ToString(this._tipo);
                // Dates are turned into text with Conversions.ToString, so their layout follows
                // the current culture.
                str = str + " , '" + Conversions.ToString(this._fechaemi) + "'";
                str = str + " , '" + Conversions.ToString(this._fecharec) + "'";
                str = str + " , '" + Conversions.ToString(this._fechaven) + "'";
                str = str + " , " + Conversions.ToString(this._monto);
                this._bd.EjecutarSQL(str);
                // The flag only shows that no exception escaped. The value EjecutarSQL returns is
                // not checked.
                flag = true;
            }
            catch (Exception exception1)
            {
                // Records and then clears the VB Err state, so the caught exception leaves nothing
                // behind for later error checks.
                ProjectData.SetProjectError(exception1);
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        public bool Leecodigo()
        {
            bool flag;
            try
            {
                // COUNT always returns exactly one row, so callers decide whether the document
                // exists from total, e.g. 0 means no match.
                string str = " SELECT COUNT(1) as 'numero' FROM cobDocumentos WHERE numero = " + Conversions.ToString(this._ndocumento);
                str = str + " and tipo = " + Conversions.ToString(this._tipo);
                str = str + " and rut = " + Conversions.ToString(this._rutcte);
                str = str + " and dv = '" + Texto(this._digcte) + "'";
                SqlDataReader sqlDataReader = this._bd.obtenerDatos(str);
                // True here means the query ran and the count was read. It does not mean a
                // matching document exists.
                if (sqlDataReader.Read())
                {
                    if (!Information.IsDBNull((object)sqlDataReader["numero"]))
                        this._total = Conversions.ToInteger(sqlDataReader["numero"]);
                    flag = true;
                }
                else
                    flag = false;
                sqlDataReader.Close();
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        public bool eliminar()
        {
            bool flag;
            try
            {
                // Deletes by the same four key values that Leecodigo counts on. Leecodigo can
                // confirm that total is non-zero before calling this.
                string str = "sp_cobDocumentosDel " + Conversions.ToString(this._rutcte);
                str = str + " , '" + Texto(this._digcte) + "'";
                str = str + " , " + Conversions.ToString(this._ndocumento);
                str = str + " , " + Conversions.ToString(this._tipo);
                this._bd.EjecutarSQL(str);
                flag = true;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }
    }
}
