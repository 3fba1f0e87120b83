// Report "Listado Cobradores" (Informes/finCobradores.dll), run by FrmMenuprincipal.Informe(8) from the collectors'
// form: the collector whose code the form passes in codcob, or every collector when it is 0.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    /// <summary>
    /// InitializeComponent, run from the constructor, registers the SQL sources and builds the
    /// single page; RutEmpresa and codcob must be set before rendering, since they are read only
    /// when each source connects.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public int codcob;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource cobCobradores;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        /// <summary>
        /// Runs on Connecting, so the value codcob holds at render time reaches the query; with 0
        /// the WHERE clause's first test is true for every row, ordered by codcob.
        /// </summary>
        public void GetcobCobradores_SqlCommand(object sender, EventArgs e)
        {
            this.cobCobradores.Parameters["@codcob"].ParameterValue = this.codcob;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Listado Cobradores";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.cobCobradores = new StiSqlSource("CONECCIONAPRIXUS", "cobCobradores", "cobCobradores",
                "SELECT codcob, nomcob FROM cobCobradores WHERE @codcob = 0 OR codcob = @codcob ORDER BY codcob", true, false, 30);
            this.cobCobradores.Parameters.Add(new StiDataParameter("@codcob", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.cobCobradores);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.cobCobradores.Connecting += new EventHandler(this.GetcobCobradores_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado Cobradores" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Código" },
                new StiText { Name = "Text5", Text = "Nombre" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "cobCobradores" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text6", Text = "{cobCobradores.codcob}" },
                new StiText { Name = "Text7", Text = "{cobCobradores.nomcob}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
