// Report "Libro de Banco" (Informes/FinLibro_Banco.dll; FinLibro_Banco_Decimales.dll when built with DECIMALES), run
// by FrmMenuprincipal.Informe(1): the accounting lines of the bank account of bank mibanco in month Mes of year Agno,
// as the analysis page of the bank reconciliation reads them, with their Debe and Haber totals.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    public class Report : Stimulsoft.Report.StiReport
    {
#if DECIMALES
        private const string Formato = "#,##0.00";
#else
        private const string Formato = "#,##0";
#endif

        public string RutEmpresa;

        public int mibanco;

        public int Mes;

        public int Agno;

        public decimal Debe;

        public decimal Haber;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiFooterBand FooterBand1;

        public StiText Text20;

        public StiText Text21;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource DatosMiBanco;

        public StiSqlSource Mov_Contabilizados;

        public Report()
        {
            this.InitializeComponent();
        }

        public void DataBand1__BeginRender(object sender, EventArgs e)
        {
            this.Debe = 0;
            this.Haber = 0;
        }

        public void DataBand1__Rendering(object sender, EventArgs e)
        {
            this.Debe += (decimal)StiReport.ChangeType(this.Mov_Contabilizados["debe"], typeof(decimal), true);
            this.Haber += (decimal)StiReport.ChangeType(this.Mov_Contabilizados["haber"], typeof(decimal), true);
        }

        public void Text20__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Debe.ToString(Formato);
        }

        public void Text21__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Haber.ToString(Formato);
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetDatosMiBanco_SqlCommand(object sender, EventArgs e)
        {
            this.DatosMiBanco.Parameters["@mibanco"].ParameterValue = this.mibanco;
        }

        public void GetMov_Contabilizados_SqlCommand(object sender, EventArgs e)
        {
            this.Mov_Contabilizados.Parameters["@mibanco"].ParameterValue = this.mibanco;
            this.Mov_Contabilizados.Parameters["@Mes"].ParameterValue = this.Mes;
            this.Mov_Contabilizados.Parameters["@Agno"].ParameterValue = this.Agno;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Libro de Banco";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.DatosMiBanco = new StiSqlSource("CONECCIONAPRIXUS", "DatosMiBanco", "DatosMiBanco",
                "SELECT nomban + ' - ' + ctacorriente AS descripcion, ctacontable FROM cobMisBancos WHERE id_misbancos = @mibanco", true, false, 30);
            this.DatosMiBanco.Parameters.Add(new StiDataParameter("@mibanco", (int)SqlDbType.Int, 0));
            this.Mov_Contabilizados = new StiSqlSource("CONECCIONAPRIXUS", "Mov_Contabilizados", "Mov_Contabilizados",
                "execute sp_finConciliacionBancaria_Contabilizados @mibanco, @Mes, @Agno", true, false, 30);
            this.Mov_Contabilizados.Parameters.AddRange(new StiDataParameter[] {
                new StiDataParameter("@mibanco", (int)SqlDbType.Int, 0),
                new StiDataParameter("@Mes", (int)SqlDbType.Int, 0),
                new StiDataParameter("@Agno", (int)SqlDbType.Int, 0) });
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.DatosMiBanco);
            this.DataSources.Add(this.Mov_Contabilizados);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.DatosMiBanco.Connecting += new EventHandler(this.GetDatosMiBanco_SqlCommand);
            this.Mov_Contabilizados.Connecting += new EventHandler(this.GetMov_Contabilizados_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Libro de Banco" },
                new StiText { Name = "Text3", Text = "{DatosMiBanco.descripcion} - Cuenta {DatosMiBanco.ctacontable}" },
                new StiText { Name = "Text4", Text = "{Mes} / {Agno}" },
                new StiText { Name = "Text5", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text6", Text = "Fecha" },
                new StiText { Name = "Text7", Text = "Comprobante" },
                new StiText { Name = "Text8", Text = "Número" },
                new StiText { Name = "Text9", Text = "Línea" },
                new StiText { Name = "Text10", Text = "Cuenta" },
                new StiText { Name = "Text11", Text = "Debe" },
                new StiText { Name = "Text12", Text = "Haber" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "Mov_Contabilizados" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text13", Text = "{Mov_Contabilizados.fecha:dd-MM-yyyy}" },
                new StiText { Name = "Text14", Text = "{Mov_Contabilizados.nomTipoComprobante}" },
                new StiText { Name = "Text15", Text = "{Mov_Contabilizados.numero}" },
                new StiText { Name = "Text16", Text = "{Mov_Contabilizados.linea}" },
                new StiText { Name = "Text17", Text = "{Mov_Contabilizados.cuenta}" },
                new StiText { Name = "Text18", Text = "{Mov_Contabilizados.debe:" + Formato + "}" },
                new StiText { Name = "Text19", Text = "{Mov_Contabilizados.haber:" + Formato + "}" } });
            this.DataBand1.BeginRender += new EventHandler(this.DataBand1__BeginRender);
            this.DataBand1.Rendering += new EventHandler(this.DataBand1__Rendering);
            this.Text20 = new StiText { Name = "Text20" };
            this.Text21 = new StiText { Name = "Text21" };
            this.Text20.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text20__GetValue);
            this.Text21.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text21__GetValue);
            this.FooterBand1 = new StiFooterBand { Name = "FooterBand1" };
            this.FooterBand1.Components.AddRange(new StiComponent[] { new StiText { Name = "Text22", Text = "TOTALES" }, this.Text20, this.Text21 });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1, this.FooterBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
