/*
 * Posts member inscriptions. Preparar collects the correlativos, either the single one passed in
 * Tag or the ticked rows of the main list. For each inscription that is not yet posted it adds a
 * debit and a credit line of the same amount, each tagged with its correlativo. GrabarLineas
 * replaces the base writing so that each line's extra fields depend on the flags of its account.
 * Marcar then uses the correlativo column to flag each inscription, create its member document
 * and, when the main list was the source, refresh that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// Posts the inscription handed over in Tag (a correlativo, from frmInscripcionSocios) or else the ones ticked in the
    /// main window's dgvListaInscripciones (BtnContabilizarInscrip). Each one is
    /// debited to its concept's account (finConceptos tipo 4) as a document of the member, and credited to the account
    /// of its document type (venDocumentosSii); the lines go through Clscentralizacion.centralizaGrillaInscripciones and
    /// each inscription is left contabilizado with the voucher's type and number.
    /// </summary>
    public class FrmCentralizacionSocios : FrmCentralizacionBase
    {
        /// <summary>
        /// Holds the correlativo received in Tag, or 0 when the inscriptions come from the main
        /// list. Marcar reads it to decide whether to refresh that list.
        /// </summary>
        private int entregado;

        public FrmCentralizacionSocios()
        {
            Name = "FrmCentralizacionSocios";
            Text = "Contabilización de Inscripciones";
            glosaPorDefecto = "CENTRALIZACION INSCRIPCIONES";
        }

        protected override void Preparar()
        {
            Columnas("correlativo", "cuenta", "debe", "haber", "glosa_linea", "ctacte", "tipo_docto", "num_docto", "vencimiento", "uni_negocio");
            // Only a boxed int counts. Any other Tag, such as a string, gives 0 and the main list
            // is used.
            entregado = Tag is int n ? n : 0;
            var correlativos = new List<int>();
            // In the list, cell 0 is read as the tick; only ticked, non-new rows add their
            // correlativo.
            if (entregado != 0) correlativos.Add(entregado);
            else
                foreach (DataGridViewRow g in My.MyProject.Forms.FrmMenuprincipal.dgvListaInscripciones.Rows)
                    if (!g.IsNewRow && Conversions.ToBoolean(g.Cells[0].Value)) correlativos.Add(Conversions.ToInteger(g.Cells["correlativo"].Value));
            foreach (int correlativo in correlativos)
            {
                var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = correlativo };
                // Inscriptions that cannot be read, or that are already contabilizado, add no
                // lines, so running this again does not post them twice.
                if (!ins.LeerInscripcion() || ins.contabilizado == 1) continue;
                var concepto = new clsConceptos(MdlVariables.StrCon) { tipo = "4", codigo = ins.concepto.ToString() };
                concepto.Leer();
                var documento = new Cls_MDocumentos(MdlVariables.StrCon) { CodSII = ins.tipodocto.ToString() };
                documento.leerDoctoSII();
                string glosa = "INSCRIPCION N° " + ins.correlativo + " " + ins.rutsoc + "-" + ins.digsoc;
                // Debit and credit both carry ins.monto, so each pair balances. The credit line
                // goes with zero ctacte and document fields.
                Linea("correlativo", ins.correlativo, "cuenta", concepto.cuentaContable, "debe", ins.monto, "haber", 0m, "glosa_linea", glosa, "ctacte", ins.rutsoc,
                    "tipo_docto", ins.tipodocto, "num_docto", ins.correlativo, "vencimiento", ins.fecha, "uni_negocio", ins.unineg);
                Linea("correlativo", ins.correlativo, "cuenta", documento.cuentacontable, "debe", 0m, "haber", ins.monto, "glosa_linea", glosa, "ctacte", 0,
                    "tipo_docto", 0, "num_docto", 0, "vencimiento", ins.fecha, "uni_negocio", ins.unineg);
            }
        }

        protected override bool GrabarLineas(List<DataGridViewRow> lineas, int tipo, int clasificacion, int numero, DateTime fecha)
        {
            // The chart of accounts is read for the year of the voucher date.
            var plan = new ClsPlandeCuentas(MdlVariables.StrCon) { Periodo = fecha.Year };
            var c = new Clscentralizacion(MdlVariables.StrCon)
            {
                periodo = fecha.Year, mes = fecha.Month, tipo = tipo, numero = numero, clasificacion = clasificacion,
                fecha = fecha, glosa = txtGlosa.Text, sistema = "FIN"
            };
            int linea = 0;
            foreach (DataGridViewRow r in lineas)
            {
                plan.Cuenta = Texto(r, "cuenta", "");
                plan.Leer(false);
                // The account's flags decide which fields survive. On a document account, a debit
                // of 50000 gives saldo_docto 50000 and a credit of 50000 gives -50000. On any
                // other account, tipo_docto, num_docto and saldo_docto are 0.
                bool documento = plan.MarcaDocumento != 0;
                c.linea = ++linea;
                c.cuenta = Conversions.ToInteger(plan.Cuenta);
                c.debe = Monto(r, "debe");
                c.haber = Monto(r, "haber");
                c.glosa_linea = Texto(r, "glosa_linea", "");
                // The member code is kept only on accounts with MarcaCtacte set, and the business
                // unit only on accounts with MarcaNegocio set.
                c.ctacte = plan.MarcaCtacte == 0 ? 0 : Conversions.ToInteger(Texto(r, "ctacte", "0"));
                c.tipo_docto = documento ? Conversions.ToInteger(Texto(r, "tipo_docto", "0")) : 0;
                c.num_docto = documento ? Conversions.ToInteger(Texto(r, "num_docto", "0")) : 0;
                c.saldo_docto = documento ? c.debe - c.haber : 0m;
                c.vencimiento = Conversions.ToDate(r.Cells["vencimiento"].Value);
                c.uni_negocio = plan.MarcaNegocio == 0 ? 0 : Conversions.ToInteger(Texto(r, "uni_negocio", "0"));
                if (!c.centralizaGrillaInscripciones()) return false;
            }
            return true;
        }

        protected override void Marcar(string tipo, string numero, DateTime fecha)
        {
            // Each inscription has two rows in the grid. The set makes each one updated once and
            // gives it a single ClsFacturas record.
            var hechos = new HashSet<string>();
            foreach (DataGridViewRow r in dgvComprobante.Rows)
            {
                var ins = new ClsInscripciones(MdlVariables.StrCon) { correlativo = Conversions.ToInteger(Texto(r, "correlativo", "0")) };
                if (!hechos.Add(ins.correlativo.ToString()) || !ins.LeerInscripcion()) continue;
                ins.contabilizado = 1;
                ins.tipo = Conversions.ToInteger(tipo);
                ins.correlativocontab = Conversions.ToInteger(numero);
                ins.ActualizarInscripcion();
                // The posted inscription becomes the member's open document, which FrmCancelaciones (Pagar) lists and pays.
                new ClsFacturas(MdlVariables.StrCon)
                {
                    rutcte = ins.rutsoc, digcte = ins.digsoc, ndocumento = ins.correlativo, tipo = ins.tipodocto, fechaemi = ins.fecha,
                    fecharec = ins.fecha, fechaven = ins.fecha, monto = Convert.ToInt32(ins.monto)
                }.Grabar();
            }
            // Opened from the main window's list (BtnContabilizarInscrip): the list is filtered again without what was posted.
            if (entregado != 0) return;
            var principal = My.MyProject.Forms.FrmMenuprincipal;
            // The refresh runs only while the main window's contabilizaGridInscripciones flag is
            // set.
            if (principal.contabilizaGridInscripciones) principal.btnFiltrarInscrip.PerformClick();
        }
    }
}
