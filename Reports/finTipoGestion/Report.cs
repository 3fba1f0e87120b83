// Report "Listado Tipo de Gestión" (Informes/finTipoGestion.dll), run by FrmMenuprincipal.Informe(11) from the collection
// action types' form: the type whose code the form passes in codigo, or every type when it is 0.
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

        public int codigo;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource cobTipoGestion;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetcobTipoGestion_SqlCommand(object sender, EventArgs e)
        {
            this.cobTipoGestion.Parameters["@codigo"].ParameterValue = this.codigo;
        }

        /// <summary>
        /// Page1 stacks the page header, the caption header and one data band row per
        /// cobTipoGestion record; Pages.Clear makes it the only page.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportName = "Listado Tipo de Gestión";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.cobTipoGestion = new StiSqlSource("CONECCIONAPRIXUS", "cobTipoGestion", "cobTipoGestion",
                "SELECT codigo, descripcion FROM cobTipoGestion WHERE @codigo = 0 OR codigo = @codigo ORDER BY codigo", true, false, 30);
            this.cobTipoGestion.Parameters.Add(new StiDataParameter("@codigo", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.cobTipoGestion);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.cobTipoGestion.Connecting += new EventHandler(this.GetcobTipoGestion_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado Tipo de Gestión" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Código" },
                new StiText { Name = "Text5", Text = "Descripción" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "cobTipoGestion" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text6", Text = "{cobTipoGestion.codigo}" },
                new StiText { Name = "Text7", Text = "{cobTipoGestion.descripcion}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
