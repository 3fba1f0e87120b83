/*
 * Defines a Stimulsoft report that lays out document-maturity figures from the
 * sp_conAnalisisCtaCte data source and the company name from sp_Registro_Sel. The caller sets the
 * public parameter fields, such as the control date, the RUT range, the bracket widths T1 to T5
 * and Condicion, before rendering. The handlers read those fields at render time. Rows are grouped
 * by collector code (codcob) and then by customer RUT, and each row's cells are filled by the
 * GetValue handlers below. Group footers and report summaries hold sum services for running
 * totals. Por_Documento_Conditions can blank out any component it is attached to, depending on
 * Condicion.
 */
namespace Reports
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Stimulsoft.Controls;
    using Stimulsoft.Controls.Win.DotNetBar;
    using Stimulsoft.Base.Drawing;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Print;
    using Stimulsoft.Report.Components;
	using Stimulsoft.Report.Viewer;
    
    public partial class Report : Stimulsoft.Report.StiReport
    {
        /// <summary>
        /// Control date set by the caller and printed in the page header through Text23's format,
        /// next to the "Fecha Control:" label.
        /// </summary>
        public System.DateTime FECINI;
        public string CTAINI;
        public string CTAFIN;
        /// <summary>
        /// Lower and upper customer RUT bounds. Text136 prints them joined as "RUTINI al RUTFIN",
        /// so 1 and 99999999 show as "1 al 99999999" before Text136's format is applied.
        /// </summary>
        public int RUTINI;
        public int RUTFIN;
        /// <summary>
        /// Display switch read by Por_Documento_Conditions. Any value other than 1 hides and
        /// disables the components that use that condition handler.
        /// </summary>
        public int Condicion;
        public string RutEmpresa;
        /// <summary>
        /// T1 to T5 are bracket widths in days, not bracket ends. The header labels add them up
        /// cumulatively, so each bracket starts one day after the previous bracket's end.
        /// </summary>
        public int T1;
        public int T2;
        public int T3;
        public int T4;
        public int T5;
        public int VENCIMIENTO;
        public int CODCOB;
        public string NombreCobrador;
        /// <summary>
        /// The Text34 row cell reads sp_conAnalisisCtaCte.saldo, not this field.
        /// </summary>
        public long saldo;
        /// <summary>
        /// Page whose data band walks sp_conAnalisisCtaCte one document per row, inside the codcob
        /// and rut groups declared below.
        /// </summary>
        public StiPage Por_Documento;
        public StiPageHeaderBand PageHeaderBand1;
        public StiText Text17;
        public StiText Text18;
        public StiText Text19;
        public StiText Text20;
        public StiText Text21;
        public StiText Text23;
        public StiText Text25;
        public StiText Text136;
        public StiPageFooterBand PageFooterBand1;
        public StiText Text74;
        public StiText Text192;
        /// <summary>
        /// Outer group band keyed on the collector code by GroupHeaderBand1__GetValue.
        /// </summary>
        public StiGroupHeaderBand GroupHeaderBand1;
        public StiText Text22;
        /// <summary>
        /// Inner group band keyed on the customer RUT, so one header appears for each customer
        /// within each collector.
        /// </summary>
        public StiGroupHeaderBand GroupHeaderBand2;
        public StiText Text68;
        public StiText Text70;
        public StiText Text71;
        public StiHeaderBand HeaderBand1;
        public StiText Text46;
        public StiText Text47;
        public StiText Text48;
        public StiText Text52;
        public StiText Text53;
        public StiText Text54;
        public StiText Text55;
        public StiText Text56;
        public StiText Text60;
        public StiText Text61;
        public StiText Text11;
        public StiText Text64;
        public StiText Text32;
        public StiText Text133;
        /// <summary>
        /// Detail band for the Por_Documento page, filled row by row from sp_conAnalisisCtaCte by
        /// the Text30 to Text34 and Text49 handlers.
        /// </summary>
        public StiDataBand Datasp_conAnalisisCtaCte;
        public StiText Text49;
        public StiText Text30;
        public StiInteraction Text30_Interaction;
        public StiText Text31;
        public StiText Text33;
        public StiText Text34;
        public StiText Text35;
        public StiText Text36;
        public StiText Text37;
        public StiText Text41;
        public StiText Text43;
        public StiText Text15;
        public StiText Text131;
        public StiText Text140;
        public StiText Text28;
        public StiGroupFooterBand GroupFooterBand2;
        public StiText Text73;
        public StiText Text72;
        /// <summary>
        /// Each StiSumDecimalFunctionService pairs with the text component of the same prefix and
        /// accumulates a decimal total over the rows of the band that holds it: the per-RUT footer,
        /// the per-collector footer or the report summary.
        /// </summary>
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text72_Sum;
        public StiText Text76;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text76_Sum;
        public StiText Text81;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text81_Sum;
        public StiText Text83;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text83_Sum;
        public StiText Text89;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text89_Sum;
        public StiText Text92;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text92_Sum;
        public StiText Text95;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text95_Sum;
        public StiText Text26;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text26_Sum;
        public StiText Text199;
        /// <summary>
        /// Footer that closes the outer codcob group. Its sums cover every customer of one
        /// collector.
        /// </summary>
        public StiGroupFooterBand GroupFooterBand1;
        public StiText Text97;
        public StiText Text75;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text75_Sum;
        public StiText Text79;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text79_Sum;
        public StiText Text82;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text82_Sum;
        public StiText Text87;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text87_Sum;
        public StiText Text90;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text90_Sum;
        public StiText Text93;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text93_Sum;
        public StiText Text96;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text96_Sum;
        public StiText Text27;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text27_Sum;
        /// <summary>
        /// Report summary for this page. Its sums run over all rows, after the last group footer.
        /// </summary>
        public StiReportSummaryBand ReportSummaryBand2;
        public StiText Text98;
        public StiText Text99;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text99_Sum;
        public StiText Text100;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text100_Sum;
        public StiText Text101;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text101_Sum;
        public StiText Text105;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text105_Sum;
        public StiText Text106;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text106_Sum;
        public StiText Text107;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text107_Sum;
        public StiText Text108;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text108_Sum;
        public StiText Text13;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text13_Sum;
        public StiWatermark Por_Documento_Watermark;
        /// <summary>
        /// Second page, with its own header, groups, data band, footers and summary. It mirrors the
        /// Por_Documento band layout with a separate set of components and sum services.
        /// </summary>
        public StiPage Por_Rut;
        public StiPageHeaderBand PageHeaderBand2;
        public StiText Text1;
        public StiText Text2;
        public StiText Text3;
        public StiText Text4;
        public StiText Text5;
        public StiText Text7;
        public StiText Text9;
        public StiText Text191;
        public StiText Text6;
        public StiPageFooterBand PageFooterBand2;
        public StiText Text12;
        public StiText Text24;
        public StiGroupHeaderBand GroupHeaderBand3;
        public StiText Text14;
        public StiGroupHeaderBand GroupHeaderBand4;
        public StiText Text16;
        public StiText Text29;
        public StiText Text38;
        public StiHeaderBand HeaderBand2;
        public StiText Text42;
        public StiText Text45;
        public StiText Text50;
        public StiText Text51;
        public StiText Text57;
        public StiText Text58;
        public StiText Text59;
        public StiText Text63;
        public StiText Text44;
        public StiDataBand DataBand1;
        public StiText Text65;
        public StiText Text66;
        public StiInteraction Text66_Interaction;
        public StiText Text69;
        public StiText Text77;
        public StiText Text78;
        public StiText Text80;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text80_Sum;
        public StiText Text84;
        public StiText Text85;
        public StiText Text86;
        public StiText Text88;
        public StiText Text91;
        public StiText Text67;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text67_Sum;
        public StiGroupFooterBand GroupFooterBand4;
        public StiText Text102;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text102_Sum;
        public StiText Text103;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text103_Sum;
        public StiText Text104;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text104_Sum;
        public StiText Text109;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text109_Sum;
        public StiText Text110;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text110_Sum;
        public StiText Text111;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text111_Sum;
        public StiText Text112;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text112_Sum;
        public StiText Text94;
        public StiText Text129;
        public StiText Text137;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text137_Sum;
        public StiGroupFooterBand GroupFooterBand3;
        public StiText Text113;
        public StiText Text114;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text114_Sum;
        public StiText Text115;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text115_Sum;
        public StiText Text116;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text116_Sum;
        public StiText Text117;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text117_Sum;
        public StiText Text118;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text118_Sum;
        public StiText Text119;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text119_Sum;
        public StiText Text120;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text120_Sum;
        public StiText Text138;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text138_Sum;
        public StiReportSummaryBand ReportSummaryBand1;
        public StiText Text121;
        public StiText Text122;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text122_Sum;
        public StiText Text123;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text123_Sum;
        public StiText Text124;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text124_Sum;
        public StiText Text125;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text125_Sum;
        public StiText Text126;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text126_Sum;
        public StiText Text127;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text127_Sum;
        public StiText Text128;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text128_Sum;
        public StiText Text142;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text142_Sum;
        public StiWatermark Por_Rut_Watermark;
        /// <summary>
        /// Third page, again with its own complete set of bands, components and sum services.
        /// </summary>
        public StiPage Por_Cuenta;
        public StiPageHeaderBand PageHeaderBand3;
        public StiText Text39;
        public StiText Text40;
        public StiText Text130;
        public StiText Text193;
        public StiText Text10;
        public StiText Text132;
        public StiText Text134;
        public StiText Text135;
        public StiText Text8;
        public StiPageFooterBand PageFooterBand3;
        public StiText Text139;
        public StiText Text141;
        public StiGroupHeaderBand GroupHeaderBand5;
        public StiText Text62;
        public StiGroupHeaderBand GroupHeaderBand6;
        public StiText Text143;
        public StiText Text144;
        public StiText Text145;
        public StiHeaderBand HeaderBand3;
        public StiText Text146;
        public StiText Text148;
        public StiText Text149;
        public StiText Text150;
        public StiText Text151;
        public StiText Text152;
        public StiText Text153;
        public StiText Text154;
        public StiText Text194;
        public StiDataBand DataBand2;
        public StiText Text155;
        public StiText Text156;
        public StiInteraction Text156_Interaction;
        public StiText Text157;
        public StiText Text158;
        public StiText Text159;
        public StiText Text160;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text160_Sum;
        public StiText Text161;
        public StiText Text162;
        public StiText Text163;
        public StiText Text164;
        public StiText Text165;
        public StiText Text195;
        public StiGroupFooterBand GroupFooterBand6;
        public StiText Text166;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text166_Sum;
        public StiText Text167;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text167_Sum;
        public StiText Text168;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text168_Sum;
        public StiText Text169;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text169_Sum;
        public StiText Text170;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text170_Sum;
        public StiText Text171;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text171_Sum;
        public StiText Text172;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text172_Sum;
        public StiText Text173;
        public StiText Text174;
        public StiText Text196;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text196_Sum;
        public StiGroupFooterBand GroupFooterBand5;
        public StiText Text176;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text176_Sum;
        public StiText Text177;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text177_Sum;
        public StiText Text178;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text178_Sum;
        public StiText Text179;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text179_Sum;
        public StiText Text180;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text180_Sum;
        public StiText Text181;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text181_Sum;
        public StiText Text182;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text182_Sum;
        public StiText Text147;
        public StiText Text175;
        public StiText Text197;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text197_Sum;
        public StiReportSummaryBand ReportSummaryBand3;
        public StiText Text183;
        public StiText Text184;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text184_Sum;
        public StiText Text185;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text185_Sum;
        public StiText Text186;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text186_Sum;
        public StiText Text187;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text187_Sum;
        public StiText Text188;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text188_Sum;
        public StiText Text189;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text189_Sum;
        public StiText Text190;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text190_Sum;
        public StiText Text198;
        public Stimulsoft.Report.Dictionary.StiSumDecimalFunctionService Text198_Sum;
        public StiWatermark Por_Cuenta_Watermark;
        public StiPrinterSettings Report_PrinterSettings;
        /// <summary>
        /// Main row source. Its columns (codcob, cobrador, rut, dv, nomcte, numero, tipo, nomdoc,
        /// tramo6, saldo) are read by the handlers below.
        /// </summary>
        public Report.sp_conAnalisisCtaCteDataSource sp_conAnalisisCtaCte;
        /// <summary>
        /// Company registry source. Only nombre_fantasia is read here, in the page title area.
        /// </summary>
        public Report.sp_Registro_SelDataSource sp_Registro_Sel;
        
        
        
        /// <summary>
        /// The handlers dereference component fields such as Text19 and Text23 and the data source
        /// fields. Those fields stay null until assigned, so InitializeComponent has to run before
        /// any rendering.
        /// </summary>
        public Report()
        {
            InitializeComponent();
        }
		
        /// <summary>
        /// Condition handler attached to components. When Condicion differs from 1, it clears the
        /// fill to transparent, removes all border sides and disables the component. When Condicion
        /// is 1, it leaves the sender untouched. The sender must implement IStiBrush and IStiBorder
        /// and derive from StiComponent, or the casts throw InvalidCastException.
        /// </summary>
        private void Por_Documento_Conditions(object sender, System.EventArgs e)
        {
            // The border is cloned before Side is changed. Setting Side to None then alters only
            // this component's new border object, not the instance it previously referenced.
            if (Condicion != 1)
            {
                ((IStiBrush)(sender)).Brush = new StiSolidBrush(Color.Transparent);
                ((IStiBorder)(sender)).Border = (StiBorder)((IStiBorder)(sender)).Border.Clone();
                ((IStiBorder)(sender)).Border.Side = StiBorderSides.None;
                ((StiComponent)(sender)).Enabled = false;
                return;
            }
        }
        /// <summary>
        /// Report title. The trailing CRLF adds an empty line inside the text box.
        /// </summary>
        public void Text17__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Flujo de Vencimientos de Documentos\r\n";
        }
        
        public void Text18__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Company display name from the registry source. It is read from the current
            // sp_Registro_Sel row when this component renders.
            e.Value = this.ToString(sender, this.sp_Registro_Sel.nombre_fantasia, true);
        }
        
        public void Text19__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Prints the report engine's Today value through Text19's own format, so the date
            // layout is set on the component, not here.
            e.Value = Text19.TextFormat.Format(this.CheckExcelValue(sender, this.Today));
        }
        
        public void Text20__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Detallado";
        }
        
        public void Text21__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha Control:";
        }
        
        public void Text23__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // FECINI passes through CheckExcelValue and then Text23's format, in the same way as
            // the date in Text19.
            e.Value = Text23.TextFormat.Format(this.CheckExcelValue(sender, this.FECINI));
        }
        
        public void Text25__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Rut :";
        }
        
        public void Text136__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The string concatenation happens before formatting, so Text136's format receives
            // text, not numbers.
            e.Value = Text136.TextFormat.Format(this.CheckExcelValue(sender, this.RUTINI + " al " + this.RUTFIN));
        }
        
        public void Text74__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The "#%#" prefix is paired with StoreToPrinted = true. The placeholder value is
            // stored, and Text74_GetValue_End later supplies the final text, once the total page
            // count is known.
            e.Value = "#%#Pág: {PageNumber} de {TotalPageCount}";
            e.StoreToPrinted = true;
        }
        
        public string Text74_GetValue_End(StiComponent sender)
        {
            // Final footer text built after rendering. On page 3 of 10, it yields "Pág: 3 de 10".
            return "Pág: " + ToString(sender, PageNumber, true) + " de " + ToString(sender, TotalPageCount, true);
        }
        
        public void Text192__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Emission stamp from the engine's Time value, as opposed to the FECINI control date
            // in the header.
            e.Value = "Fecha Emisión: " + this.ToString(sender, this.Time, true);
        }
        
        public void GroupHeaderBand1__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            // Group key for the outer group. The band starts a new group when codcob changes
            // between rows.
            e.Value = sp_conAnalisisCtaCte.codcob;
        }
        
        public void Text22__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Collector heading, for example codcob 5 and collector X give "Cobrador:5-X" before
            // Text22's format is applied.
            e.Value = Text22.TextFormat.Format(this.CheckExcelValue(sender, "Cobrador:" + sp_conAnalisisCtaCte.codcob + "-" + sp_conAnalisisCtaCte.cobrador));
        }
        
        public void GroupHeaderBand2__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            // Group key for the inner group. The band breaks on each change of rut inside the
            // current collector group.
            e.Value = sp_conAnalisisCtaCte.rut;
        }
        
        public void Text68__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Rut:";
        }
        
        public void Text70__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The RUT is formatted with "{0:N0}" (thousand separators, no decimals), then the
            // verifier digit is appended. 12345678 with dv "9" gives "12,345,678-9" under an
            // English culture; the separator follows the current culture.
            e.Value = Text70.TextFormat.Format(this.CheckExcelValue(sender, (this.Format("{0:N0}", sp_conAnalisisCtaCte.rut)) + "-" + sp_conAnalisisCtaCte.dv));
        }
        
        public void Text71__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Customer name printed beside the RUT in the inner group header.
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.nomcte, true);
        }
        
        public void Text46__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Nro.";
        }
        
        public void Text47__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Emisión";
        }
        
        public void Text48__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Tipo";
        }
        
        public void Text52__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Label for the open-ended last bracket. With T1..T5 = 30, 30, 30, 30, 60, the sum is
            // 180 and the label reads "Sobre 180".
            e.Value = "Sobre " + this.ToString(sender, T1 + T2 + T3 + T4 + T5, true) + "\r\n";
        }
        
        public void Text53__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Total";
        }
        
        public void Text54__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // First bracket starts at day 0, not 1. With T1 = 30, it reads "0 a 30".
            e.Value = "0 a " + this.ToString(sender, T1, true) + "\r\n";
        }
        
        public void Text55__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Second bracket runs from T1+1 to T1+T2. With T1 = T2 = 30, it reads "31 a 60".
            e.Value = this.ToString(sender, T1 + 1, true) + " a " + this.ToString(sender, T1 + T2, true) + "\r\n";
        }
        
        public void Text56__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Third bracket runs from T1+T2+1 to T1+T2+T3. With each width at 30, it reads "61 a
            // 90".
            e.Value = this.ToString(sender, T1 + T2 + 1, true) + " a " + this.ToString(sender, T1 + T2 + T3, true) + "\r\n";
        }
        
        public void Text60__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Fourth bracket runs from T1+T2+T3+1 to T1+T2+T3+T4. With each width at 30, it reads
            // "91 a 120".
            e.Value = this.ToString(sender, T1 + T2 + T3 + 1, true) + " a " + this.ToString(sender, T1 + T2 + T3 + T4, true) + "\r\n";
        }
        
        public void Text61__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Fifth bracket runs from T1+T2+T3+T4+1 to the full sum. With widths 30, 30, 30, 30
            // and 60, it reads "121 a 180", and the next label continues with "Sobre 180".
            e.Value = this.ToString(sender, T1 + T2 + T3 + T4 + 1, true) + " a " + this.ToString(sender, T1 + T2 + T3 + T4 + T5, true) + "\r\n";
        }
        
        public void Text11__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Vencido";
        }
        
        public void Text64__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Cobrador";
        }
        
        public void Text32__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Cliente";
        }
        
        public void Text133__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Column heading. Like the bracket labels, it ends with a CRLF, which adds a blank
            // second line in the header cell.
            e.Value = "Vcto.\r\n";
        }
        
        public void Text49__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Per-row collector cell, "codcob-cobrador" without the "Cobrador:" prefix used in the
            // group header.
            e.Value = Text49.TextFormat.Format(this.CheckExcelValue(sender, (sp_conAnalisisCtaCte.codcob + "-" + sp_conAnalisisCtaCte.cobrador)));
        }
        
        public void Text30__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Document number for the current row, with Text30_Interaction attached to this cell.
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.numero, true);
        }
        
        public void Text31__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Short document type shown in the cell. The full document name is given separately as
            // the tooltip.
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.tipo, true);
        }
        
        public void Text31__GetToolTip(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            // Tooltip text is the nomdoc column. The last argument is false here, unlike the true
            // passed by the value handlers.
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.nomdoc, false);
        }
        
        public void Text33__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Row value from the tramo6 column, passed through CheckExcelValue and then Text33's
            // numeric format.
            e.Value = Text33.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo6));
        }
        
        public void Text34__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Document balance taken from the data source column saldo, formatted by Text34, with
            // a matching running total in the footer sums of this page.
            e.Value = Text34.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.saldo));
        }
    }
}
