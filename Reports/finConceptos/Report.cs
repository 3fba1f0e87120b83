// Report "Listado de Conceptos" (Informes/finConceptos.dll), run by FrmMenuprincipal.Informe(12) from the concepts'
// form: the concepts of every type with the code the form passes in codigo, or every concept when it is 0.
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

        public StiSqlSource finConceptos;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetfinConceptos_SqlCommand(object sender, EventArgs e)
        {
            this.finConceptos.Parameters["@codigo"].ParameterValue = this.codigo;
        }

        /// <summary>
        /// The data band repeats once per finConceptos row, the header band holds only the column
        /// captions, and Pages.Clear leaves Page1 as the one page.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportName = "Listado de Conceptos";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.finConceptos = new StiSqlSource("CONECCIONAPRIXUS", "finConceptos", "finConceptos",
                "SELECT tipo, codigo, descripcion, cuentaContable, docsii, unineg, item, flujo FROM finConceptos " +
                "WHERE @codigo = 0 OR codigo = @codigo ORDER BY tipo, codigo", true, false, 30);
            this.finConceptos.Parameters.Add(new StiDataParameter("@codigo", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.finConceptos);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.finConceptos.Connecting += new EventHandler(this.GetfinConceptos_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado de Conceptos" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Tipo" },
                new StiText { Name = "Text5", Text = "Código" },
                new StiText { Name = "Text6", Text = "Descripción" },
                new StiText { Name = "Text7", Text = "Cuenta Contable" },
                new StiText { Name = "Text8", Text = "Doc. SII" },
                new StiText { Name = "Text9", Text = "Unidad Negocio" },
                new StiText { Name = "Text10", Text = "Item" },
                new StiText { Name = "Text11", Text = "Flujo" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "finConceptos" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text12", Text = "{finConceptos.tipo}" },
                new StiText { Name = "Text13", Text = "{finConceptos.codigo}" },
                new StiText { Name = "Text14", Text = "{finConceptos.descripcion}" },
                new StiText { Name = "Text15", Text = "{finConceptos.cuentaContable}" },
                new StiText { Name = "Text16", Text = "{finConceptos.docsii}" },
                new StiText { Name = "Text17", Text = "{finConceptos.unineg}" },
                new StiText { Name = "Text18", Text = "{finConceptos.item}" },
                new StiText { Name = "Text19", Text = "{finConceptos.flujo}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
