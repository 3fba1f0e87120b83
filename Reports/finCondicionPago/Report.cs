// Report "Listado Condiciones de Pagos" (Informes/finCondicionPago.dll), run by FrmMenuprincipal.Informe(9) from the
// payment terms' form: the term whose code the form passes in codpag, or every term when it is 0.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    /// <summary>
    /// Both public fields are copied into SQL parameters by the Connecting handlers, so they must
    /// be assigned after construction and before the report renders.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public int codpag;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource venCondicionPago;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetvenCondicionPago_SqlCommand(object sender, EventArgs e)
        {
            this.venCondicionPago.Parameters["@codpag"].ParameterValue = this.codpag;
        }

        /// <summary>
        /// The data columns print as the database returns them, with no format string, so candia,
        /// tippag and depositable appear unformatted.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportName = "Listado Condiciones de Pagos";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.venCondicionPago = new StiSqlSource("CONECCIONAPRIXUS", "venCondicionPago", "venCondicionPago",
                "SELECT codpag, nompag, candia, tippag, cuentacontable, depositable FROM venCondicionPago " +
                "WHERE @codpag = 0 OR codpag = @codpag ORDER BY codpag", true, false, 30);
            this.venCondicionPago.Parameters.Add(new StiDataParameter("@codpag", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.venCondicionPago);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.venCondicionPago.Connecting += new EventHandler(this.GetvenCondicionPago_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado Condiciones de Pagos" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Código" },
                new StiText { Name = "Text5", Text = "Nombre" },
                new StiText { Name = "Text6", Text = "Días" },
                new StiText { Name = "Text7", Text = "Tipo" },
                new StiText { Name = "Text8", Text = "Cuenta Contable" },
                new StiText { Name = "Text9", Text = "Depositable" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "venCondicionPago" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text10", Text = "{venCondicionPago.codpag}" },
                new StiText { Name = "Text11", Text = "{venCondicionPago.nompag}" },
                new StiText { Name = "Text12", Text = "{venCondicionPago.candia}" },
                new StiText { Name = "Text13", Text = "{venCondicionPago.tippag}" },
                new StiText { Name = "Text14", Text = "{venCondicionPago.cuentacontable}" },
                new StiText { Name = "Text15", Text = "{venCondicionPago.depositable}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
