/*
 * Applies a comma-separated list of numeric ids in one of two ways, chosen by id. With id 0 it
 * deletes those rows from cobPagoDocumentos; otherwise it writes off the pending saldo of each
 * matching cobAnticipos row. Errors surface only as update returning false.
 */
using Microsoft.VisualBasic;
using System;
using System.Globalization;

namespace Finanzas {
    public class ClsExcedentes {

        private int _id;

        private BD _bd;

        public ClsExcedentes(string strCon) => _bd = new BD(strCon);

        public int id { get => _id; set => _id = value; }

        /// <summary>
        /// Each item goes through an invariant decimal parse, e.g. " 7, 12.50" becomes "7,12.50".
        /// Null or empty input, thousands separators or exponents raise FormatException.
        /// </summary>
        private static string ListaNumeros(string valores) {
            string[] partes = (valores ?? "").Split(',');
            for (int i = 0; i < partes.Length; i++) {
                decimal valorNumerico;
                if (!decimal.TryParse(partes[i], NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out valorNumerico))
                    throw new FormatException("Valor numerico no valido: " + partes[i]);
                partes[i] = valorNumerico.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", partes);
        }

        public bool update(string ajustes) {
            try {
                string strSql;
                if (_id == 0) strSql = "DELETE FROM cobPagoDocumentos WHERE id  IN ( " + ListaNumeros(ajustes) + ")"; else {
                    // Both statements run as one batch, and the delete comes second. A row whose
                    // monto equalled its saldo drops to 0 and is then removed.
                    strSql = "UPDATE cobAnticipos SET monto = monto - saldo, saldo = 0 WHERE id_anticipo  IN ( " + ListaNumeros(ajustes) + ")";
                    strSql += ";";
                    strSql += "DELETE FROM cobAnticipos WHERE monto = 0";
                }

                _bd.EjecutarSQL(strSql);
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }
    }
}
