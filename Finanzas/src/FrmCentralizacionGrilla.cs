/*
 * Works on rows already placed in dgvComprobante and defines no columns of its own. Preparar fills
 * blank line glosas from the row's description and dates the voucher. After posting, Marcar walks
 * the same rows and marks each statement line and each advance once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>Posts the bank-statement lines whose voucher BtnContabilizarCartola built.</summary>
    public class FrmCentralizacionGrilla : FrmCentralizacionBase
    {
        public FrmCentralizacionGrilla()
        {
            Name = "FrmCentralizacionGrilla";
            Text = "Contabilización de Movimientos Bancarios";
            glosaPorDefecto = "CENTRALIZACION MOVIMIENTOS BANCARIOS";
        }

        /// <summary>The lines are of one month; the voucher takes the date of the latest.</summary>
        protected override void Preparar()
        {
            DateTime ultima = DateTime.MinValue, f;
            foreach (DataGridViewRow r in dgvComprobante.Rows)
            {
                if (r.IsNewRow) continue;
                // The Columns.Contains check keeps a grid without a glosa_linea column from being
                // written to.
                if (Texto(r, "glosa_linea", "") == "" && dgvComprobante.Columns.Contains("glosa_linea"))
                    r.Cells["glosa_linea"].Value = Texto(r, "descripcion", "");
                // Empty or unparseable dates are ignored. If none parse, ultima stays MinValue and
                // the voucher date is left unchanged.
                if (DateTime.TryParse(Texto(r, "fecha", ""), out f) && f > ultima) ultima = f;
            }
            if (ultima != DateTime.MinValue) DtpFecIng.Value = ultima;
        }

        /// <summary>Marks the statement lines, the payments entered from them and their advances.</summary>
        protected override void Marcar(string tipo, string numero, DateTime fecha)
        {
            var cartola = new ClsCartola(MdlVariables.StrCon);
            var cancelaciones = new Clscancelaciones(MdlVariables.StrCon);
            var hechos = new HashSet<string>();
            foreach (DataGridViewRow r in dgvComprobante.Rows)
            {
                // A value of "0" means the row has no statement line or no advance, and that part
                // is skipped.
                string id = Texto(r, "id_cartola", "0"), anticipo = Texto(r, "idAnticipo", "0");
                if (id != "0" && hechos.Add(id))
                {
                    cartola.MarcaCentralizado(id, tipo, numero, fecha);
                    cancelaciones.MarcaDesdeCartola(id, tipo, numero, fecha);
                }
                if (anticipo != "0" && hechos.Add("A" + anticipo))
                    cancelaciones.MarcaCentralizacionPagos("1", anticipo, tipo, numero, fecha);
            }
        }
    }
}
