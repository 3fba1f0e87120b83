// Report "Listado Tipo de Compromisos" (Informes/finTipoCompromiso.dll), run by FrmMenuprincipal.Informe(10) from the
// commitment types' form: the type whose code the form passes in codCompromiso (a number; the column is text), or
// every type when it is 0.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public int codCompromiso;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource cobCompromisos;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetcobCompromisos_SqlCommand(object sender, EventArgs e)
        {
            // 0 skips the filter and lists every type; a code stored with letters can never be
            // selected this way, only shown in the full list.
            this.cobCompromisos.Parameters["@codCompromiso"].ParameterValue = this.codCompromiso;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Listado Tipo de Compromisos";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.cobCompromisos = new StiSqlSource("CONECCIONAPRIXUS", "cobCompromisos", "cobCompromisos",
                "SELECT codCompromiso, descripcion FROM cobCompromisos " +
                "WHERE @codCompromiso = 0 OR codCompromiso = CONVERT(nvarchar(10), @codCompromiso) ORDER BY codCompromiso", true, false, 30);
            this.cobCompromisos.Parameters.Add(new StiDataParameter("@codCompromiso", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.cobCompromisos);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.cobCompromisos.Connecting += new EventHandler(this.GetcobCompromisos_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado Tipo de Compromisos" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Código" },
                new StiText { Name = "Text5", Text = "Descripción" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "cobCompromisos" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text6", Text = "{cobCompromisos.codCompromiso}" },
                new StiText { Name = "Text7", Text = "{cobCompromisos.descripcion}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
