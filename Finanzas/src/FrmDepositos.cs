/*
 * Lists the pending items in a grid with a check column. Depositar stores every ticked row through
 * ClsDepositos.actualizar with the same folio, bank, slip number, date and concept, then calls
 * Cargar again. The folio shown is the last stored one plus one, recomputed on each load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// Preparing a deposit over ClsDepositos: the collected payments (cobPagoDocumentos) and advances (cobAnticipos) of a
    /// depositable payment form not yet deposited, ticked and saved as one deposit (folio, slip number, date, concept)
    /// into one of the company's banks.
    /// </summary>
    public class FrmDepositos : Office2007Form
    {
        /// <summary>
        /// Its value is id_misbancos, which Depositar passes as bancodep.
        /// </summary>
        internal ComboBoxEx cmbMisBancos;
        internal TextBoxX txtFolio;
        internal TextBoxX txtNumeroDep;
        internal DateTimeInput dtpFechaDep;
        internal ComboBoxEx cmbConcepto;
        internal DataGridViewX DgvPendientes;
        internal ButtonX BtnDepositar;
        internal ButtonX BtnSalir;
        internal LabelX lblTotal;

        public FrmDepositos()
        {
            InitializeComponent();
            try
            {
                // Any failure, in either list or in Cargar, is only logged, leaving the form
                // partly empty.
                FrmCentralizacionBase.Combo(cmbMisBancos, FrmCentralizacionBase.Consulta(
                    "SELECT id_misbancos, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos ORDER BY codban, nomban"));
                FrmCentralizacionBase.Combo(cmbConcepto, FrmCentralizacionBase.Consulta("SELECT codigo, descripcion FROM finConceptos WHERE tipo = 3 ORDER BY codigo"));
                Cargar();
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Depósitos’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            cmbMisBancos = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 10), Width = 300 };
            txtFolio = new TextBoxX { ReadOnly = true, Location = new Point(430, 10), Width = 90 };
            txtNumeroDep = new TextBoxX { MaxLength = 30, Location = new Point(70, 40), Width = 110 };
            dtpFechaDep = new DateTimeInput { Format = DateTimePickerFormat.Short, Location = new Point(235, 40), Width = 105 };
            cmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(410, 40), Width = 200 };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 72 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Banco", Location = new Point(10, 13), AutoSize = true }, cmbMisBancos,
                new LabelX { Text = "Folio", Location = new Point(390, 13), AutoSize = true }, txtFolio,
                new LabelX { Text = "N° Dep.", Location = new Point(10, 43), AutoSize = true }, txtNumeroDep,
                new LabelX { Text = "Fecha", Location = new Point(190, 43), AutoSize = true }, dtpFechaDep,
                new LabelX { Text = "Concepto", Location = new Point(350, 43), AutoSize = true }, cmbConcepto });

            DgvPendientes = new DataGridViewX { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            DgvPendientes.Columns.Add(new DataGridViewCheckBoxColumn { Name = "CheckBox", HeaderText = "", Width = 30 });
            string[,] columnas = { { "origen", "Origen" }, { "ID", "Id" }, { "rut", "Rut" }, { "serie", "Serie" }, { "banco", "Banco" }, { "fecha", "Fecha" }, { "valor", "Valor" } };
            for (int i = 0; i < columnas.GetLength(0); i++) DgvPendientes.Columns.Add(columnas[i, 0], columnas[i, 1]);
            foreach (DataGridViewColumn c in DgvPendientes.Columns) c.ReadOnly = c.Name != "CheckBox";
            DgvPendientes.Columns["ID"].Visible = false;
            DgvPendientes.Columns["fecha"].DefaultCellStyle.Format = "d";
            DgvPendientes.Columns["valor"].DefaultCellStyle.Format = "N0";
            DgvPendientes.Columns["valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            BtnDepositar = new ButtonX { Text = "Depositar", Location = new Point(10, 8), Size = new Size(90, 26) };
            lblTotal = new LabelX { Location = new Point(115, 14), AutoSize = true };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(535, 8), Size = new Size(85, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnDepositar, lblTotal, BtnSalir });

            Controls.Add(DgvPendientes);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmDepositos";
            Text = "Preparar Depósitos";
            ClientSize = new Size(630, 420);
            StartPosition = FormStartPosition.CenterScreen;

            BtnDepositar.Click += (s, e) => Depositar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// No selection gives 0, which Depositar rejects.
        /// </summary>
        private int Banco => cmbMisBancos.SelectedValue == null ? 0 : Convert.ToInt32(cmbMisBancos.SelectedValue);
        private int Concepto => cmbConcepto.SelectedValue == null ? 0 : Convert.ToInt32(cmbConcepto.SelectedValue);

        /// <summary>
        /// A row counts as ticked when the cell holds true or the text "1".
        /// </summary>
        private static bool Marcada(DataGridViewRow r) => r.Cells["CheckBox"].Value is bool b ? b : Convert.ToString(r.Cells["CheckBox"].Value) == "1";

        /// <summary>The next folio and the items waiting to be deposited: origen 1 a payment, 2 an advance.</summary>
        private void Cargar()
        {
            var folio = new ClsDepositos(MdlVariables.StrCon);
            folio.UltimoFolio();
            // For example, a last folio of 57 proposes 58. The number is computed on load, not
            // reserved.
            txtFolio.Text = (folio.foliodep + 1).ToString();
            DgvPendientes.Rows.Clear();
            // Both halves return seven columns in grid order after the check column: origen, id,
            // rut, serie, banco, fecha, monto. Advances take their number as serie and 0 as bank.
            // Rows match by position, not by name.
            foreach (DataRow r in FrmCentralizacionBase.Consulta(
                "SELECT 1 AS origen, p.id, p.rut, p.serie, p.banco, p.fecha, p.monto FROM cobPagoDocumentos p INNER JOIN venCondicionPago v ON v.codpag = p.fpago " +
                "WHERE p.depositado = @no AND v.depositable = 1 " +
                "UNION ALL SELECT 2, a.id_anticipo, a.rut, CONVERT(nvarchar(20), a.numero), 0, a.fechapago, a.monto FROM cobAnticipos a INNER JOIN venCondicionPago v ON v.codpag = a.codpag " +
                "WHERE a.depositado = @no AND v.depositable = 1 ORDER BY fecha, rut",
                new SqlParameter("@no", "n")).Rows)
            {
                // One extra slot at the front for the check column, starting unticked.
                var fila = new object[r.ItemArray.Length + 1];
                fila[0] = false;
                r.ItemArray.CopyTo(fila, 1);
                DgvPendientes.Rows.Add(fila);
            }
            lblTotal.Text = DgvPendientes.Rows.Count + " por depositar";
        }

        private void Depositar()
        {
            // Commits a check cell still in edit mode, so the last click is counted.
            DgvPendientes.EndEdit();
            int marcadas = 0;
            foreach (DataGridViewRow r in DgvPendientes.Rows) if (Marcada(r)) marcadas++;
            if (Banco <= 0 || txtNumeroDep.Text.Trim() == "" || Concepto <= 0 || marcadas == 0)
            {
                MdlVariables.Alerta_Msgbox("Complete banco, número de depósito, concepto y marque lo que se deposita", "Alerta");
                return;
            }
            // Uses the folio computed by the last Cargar.
            int folio = Convert.ToInt32(txtFolio.Text);
            foreach (DataGridViewRow r in DgvPendientes.Rows)
                if (Marcada(r))
                    new ClsDepositos(MdlVariables.StrCon)
                    {
                        // The bank id and the date go as strings, the date in the current
                        // culture's short format.
                        ID = Convert.ToString(r.Cells["ID"].Value), foliodep = folio, bancodep = Banco.ToString(), numerodep = txtNumeroDep.Text.Trim(),
                        fechadep = dtpFechaDep.Value.ToShortDateString(), conceptoDeposito = Concepto
                    }.actualizar(Convert.ToInt32(r.Cells["origen"].Value), "s");
            MdlVariables.Info_Msgbox("Depósito folio " + folio + " grabado con " + marcadas + " documentos", "Depósitos");
            txtNumeroDep.Text = "";
            // Clearing the slip number and reloading recomputes the folio and re-runs the pending
            // query.
            Cargar();
        }
    }
}
