/*
 * Lists deposits for one bank over a date range. The constructor fills the bank list once. Listar
 * reads the bank and both dates, runs one grouped query over payments and advances, binds the rows
 * to the grid and sums their amounts into the total label.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    /// <summary>
    /// The deposits made to one of the company's banks between two dates (payments and advances marked deposited, bancodep
    /// holding the bank's id), one line per deposit with its number of documents and amount, and their total.
    /// </summary>
    public class InfDepBanco : Office2007Form
    {
        internal ComboBoxEx CmbBanco;
        internal DateTimePicker DtpDesde;
        internal DateTimePicker DtpHasta;
        internal ButtonX BtnListar;
        internal DataGridViewX DgvDepositos;
        internal LabelX lblTotal;

        public InfDepBanco()
        {
            InitializeComponent();
            try
            {
                CmbBanco.DisplayMember = "descripcion";
                CmbBanco.ValueMember = "id_misbancos";
                // The text shown joins the bank name and account, while the value is the id that
                // Listar passes as @banco.
                CmbBanco.DataSource = FrmCentralizacionBase.Consulta(
                    "SELECT id_misbancos, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos ORDER BY codban, nomban");
            }
            catch (Exception ex)
            {
                // A failed load is only logged and leaves the list empty, so Listar then queries
                // with bank 0.
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Depósitos por Banco’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            CmbBanco = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 10), Width = 250 };
            DtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(370, 10), Width = 100,
                Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            DtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(525, 10), Width = 100 };
            BtnListar = new ButtonX { Text = "Listar", Location = new Point(640, 8), Size = new Size(80, 26) };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 42 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Banco", Location = new Point(10, 13), AutoSize = true }, CmbBanco,
                new LabelX { Text = "Desde", Location = new Point(320, 13), AutoSize = true }, DtpDesde,
                new LabelX { Text = "Hasta", Location = new Point(480, 13), AutoSize = true }, DtpHasta, BtnListar });
            DgvDepositos = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, BackgroundColor = Color.White };
            lblTotal = new LabelX { Dock = DockStyle.Bottom, Height = 24 };
            Controls.Add(DgvDepositos);
            Controls.Add(arriba);
            Controls.Add(lblTotal);
            Name = "InfDepBanco";
            Text = "Depósitos por Banco";
            ClientSize = new Size(800, 420);
            StartPosition = FormStartPosition.CenterScreen;
            BtnListar.Click += (s, e) => Listar();
        }

        internal void Listar()
        {
            // UNION ALL keeps a payment and an advance with equal values as separate rows. The
            // DATEDIFF tests compare calendar days, so both ends are inclusive: with Hasta on 31
            // March, a deposit at 15:00 that day gives 0 and is listed. Each folio, number and
            // date becomes one line, with COUNT giving its documents.
            DataTable depositos = FrmCentralizacionBase.Consulta(
                "SELECT d.foliodep AS folio, d.numerodep AS numero, d.fechadep AS fecha, COUNT(*) AS documentos, SUM(d.monto) AS monto " +
                "FROM (SELECT foliodep, numerodep, fechadep, monto FROM cobPagoDocumentos WHERE depositado = 's' AND bancodep = @banco " +
                "UNION ALL SELECT foliodep, numerodep, fechadep, monto FROM cobAnticipos WHERE depositado = 's' AND bancodep = @banco) d " +
                "WHERE DATEDIFF(day, @desde, d.fechadep) >= 0 AND DATEDIFF(day, d.fechadep, @hasta) >= 0 " +
                "GROUP BY d.foliodep, d.numerodep, d.fechadep ORDER BY d.fechadep, d.foliodep",
                new SqlParameter("@banco", Convert.ToInt32(CmbBanco.SelectedValue ?? 0)),
                new SqlParameter("@desde", DtpDesde.Value.Date), new SqlParameter("@hasta", DtpHasta.Value.Date));
            DgvDepositos.DataSource = depositos;
            decimal total = 0m;
            // The total is summed from the bound rows and shown with no decimals, e.g. 1500.4 plus
            // 200 shows as 1,700.
            foreach (DataRow r in depositos.Rows) total += Convert.ToDecimal(r["monto"]);
            lblTotal.Text = string.Format("{0} depósitos    Total: {1:N0}", depositos.Rows.Count, total);
        }
    }
}
