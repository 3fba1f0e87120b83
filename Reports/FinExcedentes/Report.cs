// Report "Informe Anticipos y Excedentes" (Informes/FinExcedentes.dll), run by FrmMenuprincipal.Informe(4): the
// advances (tipo 1) and surpluses (tipo 2) of cobAnticipos with a balance left, by type, with subtotals and a total.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    /// <summary>
    /// Lists the cobAnticipos rows whose saldo is not zero, grouped by tipo (1 shown as ANTICIPOS,
    /// any other value as EXCEDENTES), with monto and saldo subtotals per group and grand totals at
    /// the end. DataBand1 adds each row to both the group sums and the report sums. The group
    /// header clears only the group sums, so the group footer and the summary band each print their
    /// own running values.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public decimal SubMonto, SubSaldo, TotMonto, TotSaldo;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiGroupHeaderBand GroupHeaderBand1;

        public StiDataBand DataBand1;

        public StiGroupFooterBand GroupFooterBand1;

        public StiReportSummaryBand ReportSummaryBand1;

        public StiText Text16, Text17, Text19, Text20;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource Anticipos;

        public Report()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Grouping depends on the query's ORDER BY a.tipo; without it the same tipo could start
        /// more than one group.
        /// </summary>
        public void GroupHeaderBand1__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = this.Anticipos["tipo"];
        }

        /// <summary>
        /// Runs at each new tipo, before its rows, so the group footer shows only that group's
        /// sums.
        /// </summary>
        public void GroupHeaderBand1__BeginRender(object sender, EventArgs e)
        {
            this.SubMonto = 0;
            this.SubSaldo = 0;
        }

        /// <summary>
        /// Example: tipo 1 rows of monto 100 saldo 40 and monto 200 saldo 200, then a tipo 2 row of
        /// 50 and 50, give group footers of 300/240 and 50/50 and a summary of 350/290.
        /// </summary>
        public void DataBand1__Rendering(object sender, EventArgs e)
        {
            decimal monto = (decimal)StiReport.ChangeType(this.Anticipos["monto"], typeof(decimal), true);
            decimal saldo = (decimal)StiReport.ChangeType(this.Anticipos["saldo"], typeof(decimal), true);
            this.SubMonto += monto;
            this.SubSaldo += saldo;
            this.TotMonto += monto;
            this.TotSaldo += saldo;
        }

        public void Text16__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.SubMonto.ToString("#,##0");
        }

        public void Text17__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.SubSaldo.ToString("#,##0");
        }

        public void Text19__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.TotMonto.ToString("#,##0");
        }

        public void Text20__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.TotSaldo.ToString("#,##0");
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Informe Anticipos y Excedentes";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.Anticipos = new StiSqlSource("CONECCIONAPRIXUS", "Anticipos", "Anticipos", @"SELECT a.tipo,
CASE a.tipo WHEN 1 THEN 'ANTICIPOS' ELSE 'EXCEDENTES' END AS nomtipo,
CONVERT(nvarchar(12), a.rut) + '-' + ISNULL(c.digcte, '') AS rutdv, ISNULL(c.nomcte, '') AS nomcte, a.fechamov, a.numero, a.monto, a.saldo
FROM cobAnticipos a LEFT JOIN conCtacte c ON c.rutcte = a.rut
WHERE a.saldo <> 0
ORDER BY a.tipo, a.rut, a.fechamov, a.id_anticipo", true, false, 30);
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.Anticipos);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Informe Anticipos y Excedentes" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Rut" },
                new StiText { Name = "Text5", Text = "Nombre" },
                new StiText { Name = "Text6", Text = "Fecha" },
                new StiText { Name = "Text7", Text = "Número" },
                new StiText { Name = "Text8", Text = "Monto" },
                new StiText { Name = "Text9", Text = "Saldo" } });
            this.GroupHeaderBand1 = new StiGroupHeaderBand { Name = "GroupHeaderBand1" };
            this.GroupHeaderBand1.Components.Add(new StiText { Name = "Text10", Text = "{Anticipos.nomtipo}" });
            this.GroupHeaderBand1.GetValue += new Stimulsoft.Report.Events.StiValueEventHandler(this.GroupHeaderBand1__GetValue);
            this.GroupHeaderBand1.BeginRender += new EventHandler(this.GroupHeaderBand1__BeginRender);
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "Anticipos" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text11", Text = "{Anticipos.rutdv}" },
                new StiText { Name = "Text12", Text = "{Anticipos.nomcte}" },
                new StiText { Name = "Text13", Text = "{Anticipos.fechamov:dd-MM-yyyy}" },
                new StiText { Name = "Text14", Text = "{Anticipos.numero}" },
                new StiText { Name = "Text21", Text = "{Anticipos.monto:#,##0}" },
                new StiText { Name = "Text22", Text = "{Anticipos.saldo:#,##0}" } });
            this.DataBand1.Rendering += new EventHandler(this.DataBand1__Rendering);
            this.Text16 = new StiText { Name = "Text16" };
            this.Text17 = new StiText { Name = "Text17" };
            this.Text19 = new StiText { Name = "Text19" };
            this.Text20 = new StiText { Name = "Text20" };
            this.Text16.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text16__GetValue);
            this.Text17.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text17__GetValue);
            this.Text19.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text19__GetValue);
            this.Text20.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text20__GetValue);
            this.GroupFooterBand1 = new StiGroupFooterBand { Name = "GroupFooterBand1" };
            this.GroupFooterBand1.Components.AddRange(new StiComponent[] { new StiText { Name = "Text15", Text = "Total {Anticipos.nomtipo}" }, this.Text16, this.Text17 });
            this.ReportSummaryBand1 = new StiReportSummaryBand { Name = "ReportSummaryBand1" };
            this.ReportSummaryBand1.Components.AddRange(new StiComponent[] { new StiText { Name = "Text18", Text = "Total Informe" }, this.Text19, this.Text20 });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] {
                this.PageHeaderBand1, this.HeaderBand1, this.GroupHeaderBand1, this.DataBand1, this.GroupFooterBand1, this.ReportSummaryBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
