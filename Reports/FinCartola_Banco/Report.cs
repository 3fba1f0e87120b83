// Report "Cartola" (Informes/FinCartola_Banco.dll; FinCartola_Banco_Decimales.dll when built with DECIMALES), run by
// FrmMenuprincipal.Informe(2): the bank statement (finCartola) of bank mibanco for month Mes of year Agno, each line
// as a cargo (cheques and charges) or an abono, with their totals.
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

        public decimal Cargos;

        public decimal Abonos;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiDataBand DataBand1;

        public StiFooterBand FooterBand1;

        public StiText Text15;

        public StiText Text18;

        public StiText Text19;

        public StiText Text21;

        public StiText Text22;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource DatosMiBanco;

        public StiSqlSource Cartola;

        public Report()
        {
            this.InitializeComponent();
        }

        /// <summary>The line's amount in the abono column (tipoConcepto 3) or in the cargo column (cheques and charges), else 0.</summary>
        private decimal Monto(bool abono)
        {
            bool esAbono = (int)StiReport.ChangeType(this.Cartola["tipoConcepto"], typeof(int), true) == 3;
            return esAbono == abono ? (decimal)StiReport.ChangeType(this.Cartola["monto"], typeof(decimal), true) : 0;
        }

        public void DataBand1__BeginRender(object sender, EventArgs e)
        {
            this.Cargos = 0;
            this.Abonos = 0;
        }

        public void DataBand1__Rendering(object sender, EventArgs e)
        {
            this.Cargos += this.Monto(false);
            this.Abonos += this.Monto(true);
        }

        public void Text15__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            switch ((int)StiReport.ChangeType(this.Cartola["tipoConcepto"], typeof(int), true))
            {
                case 1: e.Value = "CHEQUE"; break;
                case 2: e.Value = "CARGO"; break;
                case 3: e.Value = "ABONO"; break;
            }
        }

        public void Text18__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Monto(false).ToString(Formato);
        }

        public void Text19__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Monto(true).ToString(Formato);
        }

        public void Text21__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Cargos.ToString(Formato);
        }

        public void Text22__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Abonos.ToString(Formato);
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        public void GetDatosMiBanco_SqlCommand(object sender, EventArgs e)
        {
            this.DatosMiBanco.Parameters["@mibanco"].ParameterValue = this.mibanco;
        }

        public void GetCartola_SqlCommand(object sender, EventArgs e)
        {
            // From the first to the last day of the month.
            this.Cartola.Parameters["@FecIni"].ParameterValue = new DateTime(this.Agno, this.Mes, 1);
            this.Cartola.Parameters["@FecFin"].ParameterValue = new DateTime(this.Agno, this.Mes, 1).AddMonths(1).AddDays(-1);
            this.Cartola.Parameters["@mibanco"].ParameterValue = this.mibanco;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Cartola";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.DatosMiBanco = new StiSqlSource("CONECCIONAPRIXUS", "DatosMiBanco", "DatosMiBanco",
                "SELECT nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos WHERE id_misbancos = @mibanco", true, false, 30);
            this.DatosMiBanco.Parameters.Add(new StiDataParameter("@mibanco", (int)SqlDbType.Int, 0));
            this.Cartola = new StiSqlSource("CONECCIONAPRIXUS", "Cartola", "Cartola",
                "execute sp_finListadoCartola @FecIni, @FecFin, @mibanco, 0, 0, 0, 0, ''", true, false, 30);
            this.Cartola.Parameters.AddRange(new StiDataParameter[] {
                new StiDataParameter("@FecIni", (int)SqlDbType.DateTime, 0),
                new StiDataParameter("@FecFin", (int)SqlDbType.DateTime, 0),
                new StiDataParameter("@mibanco", (int)SqlDbType.Int, 0) });
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.DatosMiBanco);
            this.DataSources.Add(this.Cartola);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.DatosMiBanco.Connecting += new EventHandler(this.GetDatosMiBanco_SqlCommand);
            this.Cartola.Connecting += new EventHandler(this.GetCartola_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Cartola" },
                new StiText { Name = "Text3", Text = "{DatosMiBanco.descripcion}" },
                new StiText { Name = "Text4", Text = "{Mes} / {Agno}" },
                new StiText { Name = "Text5", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text6", Text = "Fecha" },
                new StiText { Name = "Text7", Text = "Tipo" },
                new StiText { Name = "Text8", Text = "Concepto" },
                new StiText { Name = "Text9", Text = "Descripción" },
                new StiText { Name = "Text10", Text = "N° Docto" },
                new StiText { Name = "Text11", Text = "Rut - Nombre" },
                new StiText { Name = "Text12", Text = "Cargo" },
                new StiText { Name = "Text13", Text = "Abono" } });
            this.Text15 = new StiText { Name = "Text15" };
            this.Text18 = new StiText { Name = "Text18" };
            this.Text19 = new StiText { Name = "Text19" };
            this.Text15.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text15__GetValue);
            this.Text18.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text18__GetValue);
            this.Text19.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text19__GetValue);
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "Cartola" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text14", Text = "{Cartola.fecha:dd-MM-yyyy}" },
                this.Text15,
                new StiText { Name = "Text16", Text = "{Cartola.desc_concepto}" },
                new StiText { Name = "Text17", Text = "{Cartola.descripcion}" },
                new StiText { Name = "Text23", Text = "{Cartola.numDocumento}" },
                new StiText { Name = "Text24", Text = "{Cartola.rutcte} {Cartola.nomcte}" },
                this.Text18, this.Text19 });
            this.DataBand1.BeginRender += new EventHandler(this.DataBand1__BeginRender);
            this.DataBand1.Rendering += new EventHandler(this.DataBand1__Rendering);
            this.Text21 = new StiText { Name = "Text21" };
            this.Text22 = new StiText { Name = "Text22" };
            this.Text21.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text21__GetValue);
            this.Text22.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text22__GetValue);
            this.FooterBand1 = new StiFooterBand { Name = "FooterBand1" };
            this.FooterBand1.Components.AddRange(new StiComponent[] { new StiText { Name = "Text20", Text = "TOTALES" }, this.Text21, this.Text22 });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.DataBand1, this.FooterBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
