// Report "Informe de Depositos" (Informes/FinDepositos.dll), run by FrmMenuprincipal.Informe(7): the documents of the
// last deposit folio (the highest foliodep of payments and advances, as ClsDepositos.UltimoFolio takes it), with the
// deposit's number, bank and date, and its total.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    /// <summary>
    /// Lists the deposited payments and advances of the highest deposit folio found in
    /// cobPagoDocumentos or cobAnticipos, under one header with the folio's number, bank and date,
    /// and totals their amounts in the footer. Only sp_Registro_Sel takes a parameter, RutEmpresa,
    /// set when that source connects. DataBand1 then adds each row's monto to Total, which Text17
    /// prints.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public decimal Total;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiGroupHeaderBand GroupHeaderBand1;

        public StiDataBand DataBand1;

        public StiFooterBand FooterBand1;

        public StiText Text17;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource Depositos;

        public Report()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The WHERE clause keeps one folio, so this key has one value and the group header prints
        /// once. That folio is the MAX over all rows, deposited or not.
        /// </summary>
        public void GroupHeaderBand1__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = this.Depositos["foliodep"];
        }

        /// <summary>
        /// Total is not reset anywhere; it starts at zero with the report object and sums every
        /// listed row.
        /// </summary>
        public void DataBand1__Rendering(object sender, EventArgs e)
        {
            this.Total += (decimal)StiReport.ChangeType(this.Depositos["monto"], typeof(decimal), true);
        }

        public void Text17__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Total.ToString("#,##0");
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Informe de Depositos";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.Depositos = new StiSqlSource("CONECCIONAPRIXUS", "Depositos", "Depositos", @"SELECT d.foliodep, d.numerodep, d.fechadep, ISNULL(b.nomban, '') AS nomban,
d.rutdv, d.nomcte, d.documento, d.formapago, d.serie, d.monto
FROM (SELECT p.foliodep, p.numerodep, p.fechadep, p.bancodep, CONVERT(nvarchar(12), p.rut) + '-' + ISNULL(p.dv, '') AS rutdv,
             ISNULL(c.nomcte, '') AS nomcte, p.ndcto AS documento, ISNULL(f.nompag, '') AS formapago, ISNULL(p.serie, '') AS serie, p.monto
      FROM cobPagoDocumentos p LEFT JOIN conCtacte c ON c.rutcte = p.rut LEFT JOIN venCondicionPago f ON f.codpag = p.fpago
      WHERE p.depositado = 's'
      UNION ALL
      SELECT a.foliodep, a.numerodep, a.fechadep, a.bancodep, CONVERT(nvarchar(12), a.rut) + '-' + ISNULL(c.digcte, ''),
             ISNULL(c.nomcte, ''), a.numero, ISNULL(f.nompag, ''), '', a.monto
      FROM cobAnticipos a LEFT JOIN conCtacte c ON c.rutcte = a.rut LEFT JOIN venCondicionPago f ON f.codpag = a.codpag
      WHERE a.depositado = 's') d
LEFT JOIN cobMisBancos b ON b.id_MisBancos = d.bancodep
WHERE d.foliodep = (SELECT MAX(x.foliodep) FROM (SELECT MAX(foliodep) AS foliodep FROM cobPagoDocumentos
                                                UNION ALL SELECT MAX(foliodep) FROM cobAnticipos) x)
ORDER BY d.rutdv, d.documento", true, false, 30);
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.Depositos);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Informe de Depositos" },
                new StiText { Name = "Text3", Text = "{Today:dd-MM-yyyy}" } });
            this.GroupHeaderBand1 = new StiGroupHeaderBand { Name = "GroupHeaderBand1" };
            this.GroupHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Folio {Depositos.foliodep}" },
                new StiText { Name = "Text5", Text = "Depósito N° {Depositos.numerodep}" },
                new StiText { Name = "Text6", Text = "{Depositos.nomban}" },
                new StiText { Name = "Text7", Text = "{Depositos.fechadep:dd-MM-yyyy}" } });
            this.GroupHeaderBand1.GetValue += new Stimulsoft.Report.Events.StiValueEventHandler(this.GroupHeaderBand1__GetValue);
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text8", Text = "Rut - Nombre" },
                new StiText { Name = "Text9", Text = "Documento" },
                new StiText { Name = "Text10", Text = "Forma de Pago" },
                new StiText { Name = "Text11", Text = "Serie" },
                new StiText { Name = "Text12", Text = "Monto" } });
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "Depositos" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text13", Text = "{Depositos.rutdv} {Depositos.nomcte}" },
                new StiText { Name = "Text14", Text = "{Depositos.documento}" },
                new StiText { Name = "Text15", Text = "{Depositos.formapago}" },
                new StiText { Name = "Text16", Text = "{Depositos.serie}" },
                new StiText { Name = "Text18", Text = "{Depositos.monto:#,##0}" } });
            this.DataBand1.Rendering += new EventHandler(this.DataBand1__Rendering);
            this.Text17 = new StiText { Name = "Text17" };
            this.Text17.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text17__GetValue);
            this.FooterBand1 = new StiFooterBand { Name = "FooterBand1" };
            this.FooterBand1.Components.AddRange(new StiComponent[] { new StiText { Name = "Text19", Text = "Total Depósito" }, this.Text17 });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.GroupHeaderBand1, this.DataBand1, this.FooterBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
