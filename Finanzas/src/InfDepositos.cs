/*
 * Lists the documents of one deposit folio. The constructor presets the folio box from
 * ClsDepositos.UltimoFolio. Listar reads the deposit header through BuscaDeposito, then runs one
 * query that joins deposited payments from cobPagoDocumentos with deposited advances from
 * cobAnticipos for that folio. The rows go straight into the grid, and the footer counts them and
 * sums their monto column. The constructor and Listar each build their own ClsDepositos, so the
 * folio box is the only state they share.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// The documents of one deposit folio (payments and advances marked deposited), over ClsDepositos: the folio starts
    /// at the last one used, BuscaDeposito gives the deposit's number, bank and date, and the documents are listed in a
    /// grid with their total.
    /// </summary>
    public class InfDepositos : Office2007Form
    {
        internal IntegerInput TxtFolio;
        internal ButtonX BtnListar;
        internal LabelX lblDeposito;
        internal DataGridViewX DgvDocumentos;
        internal LabelX lblTotal;

        public InfDepositos()
        {
            InitializeComponent();
            try
            {
                var deposito = new ClsDepositos(MdlVariables.StrCon);
                // When UltimoFolio returns false, the box keeps the 0 set in InitializeComponent,
                // and Listar would then look up folio 0.
                if (deposito.UltimoFolio()) TxtFolio.Value = deposito.foliodep;
            }
            catch (Exception ex)
            {
                // A failed lookup is only logged, and the form still opens, with folio 0.
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Informe de Depósitos’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            TxtFolio = new IntegerInput { Location = new Point(60, 10), Width = 90, Value = 0 };
            BtnListar = new ButtonX { Text = "Listar", Location = new Point(160, 8), Size = new Size(80, 26) };
            lblDeposito = new LabelX { Location = new Point(260, 13), AutoSize = true };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 42 };
            arriba.Controls.AddRange(new Control[] { new LabelX { Text = "Folio", Location = new Point(10, 13), AutoSize = true }, TxtFolio, BtnListar, lblDeposito });
            DgvDocumentos = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, BackgroundColor = Color.White };
            lblTotal = new LabelX { Dock = DockStyle.Bottom, Height = 24 };
            Controls.Add(DgvDocumentos);
            Controls.Add(arriba);
            Controls.Add(lblTotal);
            Name = "InfDepositos";
            Text = "Informe de Depósitos";
            ClientSize = new Size(800, 420);
            StartPosition = FormStartPosition.CenterScreen;
            BtnListar.Click += (s, e) => Listar();
        }

        internal void Listar()
        {
            // BuscaDeposito works on the foliodep set here, so the header always matches the folio
            // the grid query uses.
            var deposito = new ClsDepositos(MdlVariables.StrCon) { foliodep = TxtFolio.Value };
            // Convert.ToDateTime turns fechadep into a date, and {2:d} shows it as a short date in
            // the current culture.
            lblDeposito.Text = deposito.BuscaDeposito()
                ? string.Format("Depósito N° {0}  Banco {1}  Fecha {2:d}", deposito.numerodep, deposito.bancodep, Convert.ToDateTime(deposito.fechadep))
                : "Folio sin depósito";
            // UNION ALL takes its column names from the first SELECT, so advances appear under
            // rut, nombre, documento, forma_pago, serie (empty) and monto. Both branches must keep
            // six columns in this order. ISNULL turns an unmatched LEFT JOIN into empty text, and
            // @folio serves both branches.
            DataTable documentos = FrmCentralizacionBase.Consulta(
                "SELECT CONVERT(nvarchar(12), p.rut) + '-' + ISNULL(p.dv, '') AS rut, ISNULL(c.nomcte, '') AS nombre, p.ndcto AS documento, " +
                "ISNULL(f.nompag, '') AS forma_pago, p.serie, p.monto FROM cobPagoDocumentos p LEFT JOIN conCtacte c ON c.rutcte = p.rut " +
                "LEFT JOIN venCondicionPago f ON f.codpag = p.fpago WHERE p.depositado = 's' AND p.foliodep = @folio " +
                "UNION ALL SELECT CONVERT(nvarchar(12), a.rut) + '-' + ISNULL(c.digcte, ''), ISNULL(c.nomcte, ''), a.numero, ISNULL(f.nompag, ''), '', a.monto " +
                "FROM cobAnticipos a LEFT JOIN conCtacte c ON c.rutcte = a.rut LEFT JOIN venCondicionPago f ON f.codpag = a.codpag " +
                "WHERE a.depositado = 's' AND a.foliodep = @folio",
                new SqlParameter("@folio", TxtFolio.Value));
            DgvDocumentos.DataSource = documentos;
            decimal total = 0m;
            // For example, a payment of 15000 and an advance of 5000 show "2 documentos    Total:
            // 20.000" under the es-CL culture set in Program.
            foreach (DataRow r in documentos.Rows) total += Convert.ToDecimal(r["monto"]);
            lblTotal.Text = string.Format("{0} documentos    Total: {1:N0}", documentos.Rows.Count, total);
        }
    }
}
