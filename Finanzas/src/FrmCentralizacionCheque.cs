/*
 * Builds a balanced voucher for a list of cheques from one of the user's bank accounts, then
 * stamps that voucher on them. Preparar keeps the bank id and the cheque list from Tag in fields,
 * reads the bank and the parameters once, and adds lines per cheque. Marcar runs afterwards and
 * needs the same two fields, so Preparar must have run first with a valid Tag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Posts issued cheques. Tag = {id_misbancos, "n1, n2, …" cheque numbers, …}. Each cheque is debited by the lines of
    /// its rendición (sp_finRendicionDetalle 1) or, without one, to its payment concept's account, and credited to the
    /// bank account (the post-dated one for a cheque a fecha).
    /// </summary>
    public class FrmCentralizacionCheque : FrmCentralizacionBase
    {
        /// <summary>
        /// These defaults remain when Tag is missing or has fewer than two entries, since Preparar
        /// then returns before setting them.
        /// </summary>
        private string banco = "0", cheques = "";

        public FrmCentralizacionCheque()
        {
            Name = "FrmCentralizacionCheque";
            Text = "Contabilización de Cheques";
            glosaPorDefecto = "CENTRALIZACION CHEQUES";
        }

        protected override void Preparar()
        {
            var datos = Tag as string[];
            // Without both the bank and the cheque list, no columns and no lines are set up.
            if (datos == null || datos.Length < 2) return;
            banco = datos[0];
            cheques = datos[1];
            Columnas("cuenta", "debe", "haber", "glosa_linea", "ctacte", "tipo_docto", "num_docto", "vencimiento", "item", "analisis", "uni_negocio", "moneda", "tasa_cambio");

            var miBanco = new ClsMisBancos(MdlVariables.StrCon) { id_misbancos = banco };
            miBanco.Leer(true);
            var parametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
            parametrosCon.Leer();
            var parametros = new ClsParametro(MdlVariables.StrCon);
            parametros.Leer();
            // Commas and spaces both separate numbers, and empty pieces are dropped, so "12, 15"
            // gives "12" and "15". Each piece must parse as a long.
            foreach (string numero in cheques.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var cheque = new Clscancelaciones(MdlVariables.StrCon) { Id_misbancos = long.Parse(banco), Num_Cheque = long.Parse(numero) };
                // A cheque that LeerCheque does not find gets no lines.
                if (!cheque.LeerCheque(false)) continue;
                string glosa = "CHEQUE N° " + numero + " " + cheque.glosa;
                // ISNULL(MAX(...),0) always returns exactly one row, so Rows[0][0] exists. It is 0
                // when no rendición of tipo_ingreso 1 points at this cheque.
                var rendicion = Consulta("SELECT ISNULL(MAX(id_rendicion),0) FROM finEncRendiciones WHERE tipo_ingreso = 1 AND numero = @id",
                    new SqlParameter("@id", cheque.Id_cheque));
                var detalle = Consulta("exec sp_finRendicionDetalle 1, @id, @periodo, @id_rendicion",
                    new SqlParameter("@id", cheque.Id_cheque), new SqlParameter("@periodo", parametrosCon.Periodo),
                    new SqlParameter("@id_rendicion", rendicion.Rows[0][0]));
                foreach (DataRow d in detalle.Rows)
                {
                    // The sign of monto picks the side: 1000 becomes debe 1000 and haber 0, while
                    // -300 becomes debe 0 and haber 300.
                    decimal monto = Convert.ToDecimal(d["monto"]);
                    Linea("cuenta", d["cuenta"], "debe", monto > 0 ? monto : 0m, "haber", monto > 0 ? 0m : -monto, "glosa_linea", d["glosa_linea"],
                        "ctacte", d["ctacte"], "tipo_docto", d["tipo_docto"], "num_docto", d["num_docto"], "vencimiento", d["vencimiento"],
                        "item", d["item"], "analisis", d["analisis"], "uni_negocio", d["uni_negocio"], "moneda", d["moneda"], "tasa_cambio", d["tasa_cambio"]);
                }
                // Only when the procedure returned no rows is the whole cheque amount debited to
                // the account of its payment concept (tipo 1).
                if (detalle.Rows.Count == 0)
                {
                    var concepto = new clsConceptos(MdlVariables.StrCon) { tipo = "1", codigo = cheque.Concepto_pago.ToString() };
                    concepto.Leer();
                    Linea("cuenta", concepto.cuentaContable, "debe", (decimal)cheque.monto, "haber", 0m, "glosa_linea", glosa, "ctacte", cheque.rut,
                        "tipo_docto", parametros.cheque, "num_docto", numero, "vencimiento", cheque.Fecha_cheque, "item", concepto.item,
                        "analisis", concepto.analisis, "uni_negocio", concepto.unineg, "moneda", 0, "tasa_cambio", 0);
                }
                // This credit is written for every cheque that was read, whichever debit branch
                // ran. afecha == 1 picks the bank's post-dated account.
                Linea("cuenta", cheque.afecha == 1 ? miBanco.cuentaafecha : miBanco.cuenta, "debe", 0m, "haber", (decimal)cheque.monto, "glosa_linea", glosa,
                    "ctacte", cheque.rut, "tipo_docto", parametros.cheque, "num_docto", numero, "vencimiento", cheque.Fecha_cheque,
                    "item", 0, "analisis", 0, "uni_negocio", cheque.uniNeg, "moneda", 0, "tasa_cambio", 0);
            }
        }

        /// <summary>
        /// The whole cheque string from Tag is handed over as loscheques, including numbers that
        /// LeerCheque skipped.
        /// </summary>
        protected override void Marcar(string tipo, string numero, DateTime fecha)
        {
            var cheque = new Clscancelaciones(MdlVariables.StrCon)
            {
                tipoCompro = long.Parse(tipo), numCompro = long.Parse(numero), fecCompro = fecha, Id_misbancos = long.Parse(banco), loscheques = cheques
            };
            cheque.ComprobanteCheque();
        }
    }
}
