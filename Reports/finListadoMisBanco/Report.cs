// Report "Listado de Bancos" (Informes/finListadoMisBanco.dll), run by FrmMenuprincipal.Informe(13) from the company's banks'
// form: the bank whose code the form passes in codban, or every bank when it is 0.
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

        public int codban;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        /// <summary>
        /// Filtered by codban, while the bank book report selects cobMisBancos by id_misbancos; a
        /// codban of 0 lists every bank.
        /// </summary>
        public StiSqlSource cobMisBancos;

        public Report()
        {
            this.InitializeComponent();
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetcobMisBancos_SqlCommand(object sender, EventArgs e)
        {
            this.cobMisBancos.Parameters["@codban"].ParameterValue = this.codban;
        }

        /// <summary>
        /// saldoInicial is always shown with #,##0, which groups thousands with the culture's
        /// separator and drops the decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportName = "Listado de Bancos";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.cobMisBancos = new StiSqlSource("CONECCIONAPRIXUS", "cobMisBancos", "cobMisBancos",
                "SELECT codban, nomban, ctacorriente, ctacontable, nomejecutivo, fonoejecutivo, saldoInicial FROM cobMisBancos " +
                "WHERE @codban = 0 OR codban = @codban ORDER BY codban", true, false, 30);
            this.cobMisBancos.Parameters.Add(new StiDataParameter("@codban", (int)SqlDbType.Int, 0));
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.cobMisBancos);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.cobMisBancos.Connecting += new EventHandler(this.GetcobMisBancos_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Listado de Bancos" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Código" },
                new StiText { Name = "Text5", Text = "Banco" },
                new StiText { Name = "Text6", Text = "Cta. Corriente" },
                new StiText { Name = "Text7", Text = "Cuenta Contable" },
                new StiText { Name = "Text8", Text = "Ejecutivo" },
                new StiText { Name = "Text9", Text = "Fono" },
                new StiText { Name = "Text10", Text = "Saldo Inicial" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "cobMisBancos" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text11", Text = "{cobMisBancos.codban}" },
                new StiText { Name = "Text12", Text = "{cobMisBancos.nomban}" },
                new StiText { Name = "Text13", Text = "{cobMisBancos.ctacorriente}" },
                new StiText { Name = "Text14", Text = "{cobMisBancos.ctacontable}" },
                new StiText { Name = "Text15", Text = "{cobMisBancos.nomejecutivo}" },
                new StiText { Name = "Text16", Text = "{cobMisBancos.fonoejecutivo}" },
                new StiText { Name = "Text17", Text = "{cobMisBancos.saldoInicial:#,##0}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
