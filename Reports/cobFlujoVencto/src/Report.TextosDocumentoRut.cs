/*
 * Supplies the value and formatting handlers that a Stimulsoft report calls while it renders a
 * due-date flow of documents, one row per record of the sp_conAnalisisCtaCte data source. The rows
 * are grouped by collector code (codcob) and by RUT. Detail handlers read fields of the current
 * row and pass them through CheckExcelValue and the component's TextFormat. Each total is produced
 * in two steps: a GetValue handler emits a deferred "#%#{Sum(...)}" expression with StoreToPrinted
 * set, and the matching _End method later formats the accumulated Text##_Sum value. Header texts
 * come from report parameters such as FECINI, RUTINI, RUTFIN, VENCIMIENTO and T1 to T5, and
 * Condicion decides which RUT-level components are hidden.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Stimulsoft.Base;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Components;

namespace Reports
{
    /// <summary>
    /// Specifies a report.
    /// </summary>
    public partial class Report : Stimulsoft.Report.StiReport
    {
        #region Handlers

        #region Methods

        /// <summary>
        /// Detail cell for aging bucket tramo1 of the current row; Text35, Text36, Text37, Text41
        /// and Text43 follow the same pattern for tramo1 to tramo5, so a change to one bucket
        /// column usually needs the same change in its siblings.
        /// </summary>
        public void Text35__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // CheckExcelValue receives the component as sender, so the value can be adjusted for
            // the export target before the component's own TextFormat turns it into display text.
            e.Value = this.Text35.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo1));
        }
        
        public void Text36__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text36.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo2));
        }
        
        public void Text37__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text37.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo3));
        }
        
        public void Text41__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text41.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo4));
        }
        
        public void Text43__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text43.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo5));
        }
        
        /// <summary>
        /// Shows the row's overdue amount (vencido) with the same CheckExcelValue then TextFormat
        /// path as the bucket cells.
        /// </summary>
        public void Text15__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text15.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.vencido));
        }
        
        /// <summary>
        /// Builds the customer line as RUT, dash, check digit, a space and the customer name;
        /// unlike Text29 the RUT is concatenated raw, without N0 digit grouping.
        /// </summary>
        public void Text131__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text131.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.rut + "-" + this.sp_conAnalisisCtaCte.dv + " " + this.sp_conAnalisisCtaCte.nomcte));
        }
        
        /// <summary>
        /// Text140 and Text28 show the row's due date and document date, each formatted by its own
        /// component's TextFormat.
        /// </summary>
        public void Text140__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text140.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.fechaven));
        }
        
        public void Text28__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text28.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.fechadoc));
        }
        
        /// <summary>
        /// First of the group totals keyed to GroupHeaderBand2; the same band is summed for saldo,
        /// tramo1 to tramo6 and vencido by Text72 through Text26.
        /// </summary>
        public void Text72__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The "#%#" prefix makes this a deferred expression: the sum cannot be known when the
            // band starts printing, so only the expression text is stored here and the final text
            // is supplied later.
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.saldo)}";
            // StoreToPrinted keeps this value on the printed component, which is what lets
            // Text72_GetValue_End replace it once the group is complete.
            e.StoreToPrinted = true;
        }
        
        /// <summary>
        /// Second half of the total: reads the accumulator Text72_Sum, converts its result to
        /// decimal and formats it with Text72's TextFormat; the string returned here is what
        /// finally prints.
        /// </summary>
        public string Text72_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            // ChangeType is asked for a decimal and the result is then cast, so the accumulator's
            // value must convert to decimal; a group with no rows yields whatever the accumulator
            // returns for an empty sum.
            return Text72.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text72_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Same two-step total as Text72 but for the tramo1 bucket within GroupHeaderBand2; Text81,
        /// Text83, Text89 and Text92 repeat it for tramo2 to tramo5.
        /// </summary>
        public void Text76__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }
        
        public string Text76_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text76.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text76_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text81__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }
        
        public string Text81_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text81.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text81_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text83__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        
        public string Text83_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text83.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text83_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text89__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        
        public string Text89_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text89.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text89_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text92__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        
        public string Text92_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text92.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text92_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Band-level total for tramo6; no tramo6 detail cell appears next to the tramo1 to tramo5
        /// cells above, but the group still sums the column.
        /// </summary>
        public void Text95__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        
        public string Text95_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text95.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text95_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Overdue total for GroupHeaderBand2, finished by Text26_GetValue_End.
        /// </summary>
        public void Text26__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand2,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        
        public string Text26_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text26.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text26_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Text199 and Text97 are fixed captions, still sent through CheckExcelValue and TextFormat
        /// like the data cells.
        /// </summary>
        public void Text199__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text199.TextFormat.Format(this.CheckExcelValue(sender, "Total Rut"));
        }
        
        public void Text97__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text97.TextFormat.Format(this.CheckExcelValue(sender, "Total Cobrador"));
        }
        
        /// <summary>
        /// Totals keyed to GroupHeaderBand1 start here and mirror the GroupHeaderBand2 set: saldo,
        /// tramo1 to tramo6 and vencido, each with its own _Sum accumulator and _End method.
        /// </summary>
        public void Text75__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Only the band name inside the expression differs from Text72; changing the band name
            // changes which rows are summed, not how the result is formatted.
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }
        
        public string Text75_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text75.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text75_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text79__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }
        
        public string Text79_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text79.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text79_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text82__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }
        
        public string Text82_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text82.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text82_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text87__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        
        public string Text87_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text87.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text87_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text90__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        
        public string Text90_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text90.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text90_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text93__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        
        public string Text93_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text93.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text93_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text96__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        
        public string Text96_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text96.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text96_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Overdue total for GroupHeaderBand1, the last of that band's totals.
        /// </summary>
        public void Text27__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand1,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        
        public string Text27_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text27.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text27_Sum.GetValue(), typeof(decimal), true)));
        }

        /// <summary>
        /// Caption for the report-wide totals that follow.
        /// </summary>
        public void Text98__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text98.TextFormat.Format(this.CheckExcelValue(sender, "Total Informe"));
        }
        
        /// <summary>
        /// Report-wide totals use SumRunning over the data band Datasp_conAnalisisCtaCte rather
        /// than Sum over a group band, so they accumulate across every row rendered.
        /// </summary>
        public void Text99__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Deferred like the group totals; the final figure comes from Text99_Sum in
            // Text99_GetValue_End.
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        
        /// <summary>
        /// Converts and formats the running overdue total; for rows with vencido 100, 250 and 0 the
        /// accumulator ends at 350 before TextFormat is applied.
        /// </summary>
        public string Text99_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text99.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text99_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Running totals for tramo1 to tramo6 follow in Text100, Text101, Text105, Text106,
        /// Text107 and Text108, each paired with its own _End method.
        /// </summary>
        public void Text100__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }
        
        public string Text100_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text100.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text100_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text101__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }
        
        public string Text101_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text101.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text101_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text105__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        
        public string Text105_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text105.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text105_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text106__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        
        public string Text106_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text106.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text106_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text107__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        
        public string Text107_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text107.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text107_Sum.GetValue(), typeof(decimal), true)));
        }
        
        public void Text108__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        
        public string Text108_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text108.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text108_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Running total of saldo across all rows, completed by Text13_GetValue_End.
        /// </summary>
        public void Text13__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(Datasp_conAnalisisCtaCte,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }
        
        public string Text13_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text13.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text13_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Conditions handler shared by components that belong to the per-RUT layout; it acts only
        /// when Condicion is not 2.
        /// </summary>
        private void Por_Rut_Conditions(object sender, System.EventArgs e)
        {
            // With Condicion 2 the component keeps its designed look; any other value, such as 1
            // or 0, hides it. Combined with GroupHeaderBand4_Conditions: Condicion 2 shows both, 1
            // hides both, and 0 hides these components but keeps the RUT band.
            if (Condicion != 2)
            {
                ((IStiBrush)(sender)).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                ((IStiBorder)(sender)).Border = ((IStiBorder)(sender)).Border.Clone() as Stimulsoft.Base.Drawing.StiBorder;
                ((IStiBorder)(sender)).Border.Side = StiBorderSides.None;
                ((StiComponent)(sender)).Enabled = false;
            }
        }
        
        /// <summary>
        /// Report title; the trailing line break is part of the stored text.
        /// </summary>
        public void Text1__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Flujo de Vencimientos de Documentos\r\n";
        }
        
        /// <summary>
        /// Text2 shows the registro's nombre_fantasia through ToString with the component as
        /// sender, without a TextFormat step.
        /// </summary>
        public void Text2__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_Registro_Sel.nombre_fantasia, true);
        }
        
        /// <summary>
        /// Text3 prints the current date (Today) through Text3's format.
        /// </summary>
        public void Text3__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text3.TextFormat.Format(this.CheckExcelValue(sender, this.Today));
        }

        /// <summary>
        /// Text4, Text5, Text9 and Text16 are fixed captions returned as-is.
        /// </summary>
        public void Text4__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Por Rut";
        }
        
        public void Text5__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha Control:";
        }

        /// <summary>
        /// Text7 prints the FECINI parameter formatted by Text7's TextFormat.
        /// </summary>
        public void Text7__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text7.TextFormat.Format(this.CheckExcelValue(sender, FECINI));
        }

        public void Text9__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Rut :";
        }

        /// <summary>
        /// RUT range heading built as RUTINI, " al ", RUTFIN, for example "1 al 99999999" when
        /// those are the parameter values.
        /// </summary>
        public void Text191__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text191.TextFormat.Format(this.CheckExcelValue(sender, RUTINI + " al " + RUTFIN));
        }

        public void Text6__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Switch takes condition and value pairs in order, so the first condition that holds
            // selects its label; the three tests here cannot hold at the same time.
            e.Value = this.Text6.TextFormat.Format(this.CheckExcelValue(sender, "T.Flujo: " + Stimulsoft.Report.Dictionary.StiFunctionsProgrammingShortcut.Switch(VENCIMIENTO == 1, "VENCIDOS", VENCIMIENTO == 2, "POR VENCER", VENCIMIENTO == 0, "TODOS")));
        }

        /// <summary>
        /// Page footer; the total page count exists only after all pages are rendered, so the text
        /// is stored as a deferred expression.
        /// </summary>
        public void Text12__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#Pág: {PageNumber} de {TotalPageCount}";
            e.StoreToPrinted = true;
        }
        /// <summary>
        /// Builds the final footer from base.PageNumber and base.TotalPageCount, for example "Pág:
        /// 3 de 10" on the third of ten pages.
        /// </summary>
        public string Text12_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return "Pág: " + ToString(sender, base.PageNumber, true) + " de " + ToString(sender, base.TotalPageCount, true);
        }
        
        /// <summary>
        /// Prefixes "Fecha Emisión: " to the report's Time value.
        /// </summary>
        public void Text24__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha Emisión: " + this.ToString(sender, this.Time, true);
        }
        
        /// <summary>
        /// Group key for GroupHeaderBand3: a new group starts whenever the row's codcob changes.
        /// </summary>
        public void GroupHeaderBand3__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = this.sp_conAnalisisCtaCte.codcob;
        }

        /// <summary>
        /// Collector heading built from codcob and cobrador; both come from the current row when
        /// the band prints.
        /// </summary>
        public void Text14__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text14.TextFormat.Format(this.CheckExcelValue(sender, "Cobrador:" + this.sp_conAnalisisCtaCte.codcob + "-" + this.sp_conAnalisisCtaCte.cobrador));
        }
        
        /// <summary>
        /// Group key for GroupHeaderBand4: rows are grouped by rut, and the Sum totals keyed to
        /// this band cover the rows of one RUT.
        /// </summary>
        public void GroupHeaderBand4__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = this.sp_conAnalisisCtaCte.rut;
        }
        
        /// <summary>
        /// Hides the RUT band's components only when Condicion is 1.
        /// </summary>
        private void GroupHeaderBand4_Conditions(object sender, System.EventArgs e)
        {
            // The border is cloned before its sides are cleared so that the change lands on a
            // separate StiBorder assigned to this component, rather than on the border object it
            // held before; the component is then disabled.
            if (Condicion == 1)
            {
                ((IStiBrush)(sender)).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                ((IStiBorder)(sender)).Border = ((IStiBorder)(sender)).Border.Clone() as Stimulsoft.Base.Drawing.StiBorder;
                ((IStiBorder)(sender)).Border.Side = StiBorderSides.None;
                ((StiComponent)(sender)).Enabled = false;
            }
        }
        
        public void Text16__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Rut:";
        }

        /// <summary>
        /// RUT with digit grouping then dash and check digit; rut 1234567 with dv K prints as
        /// "1,234,567-K" under a culture that uses commas for grouping.
        /// </summary>
        public void Text29__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Format with "{0:N0}" groups the digits and drops decimals; the group separator
            // follows the current culture.
            e.Value = this.Text29.TextFormat.Format(this.CheckExcelValue(sender, this.Format("{0:N0}",this.sp_conAnalisisCtaCte.rut) + "-" + this.sp_conAnalisisCtaCte.dv));
        }
        
        /// <summary>
        /// Customer name for the RUT heading, passed through ToString without a TextFormat step.
        /// </summary>
        public void Text38__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.nomcte, true);
        }
        
        public void Text42__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Cuenta Corriente";
        }
        
        /// <summary>
        /// Column heading for the oldest bucket: "Sobre" followed by T1+T2+T3+T4+T5, the upper
        /// limit of the last range.
        /// </summary>
        public void Text45__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // With T1 to T5 each 30 this prints "Sobre 150", matching the end of the fifth range
            // built in Text63.
            e.Value = "Sobre " + this.ToString(sender, this.T1 + this.T2 + this.T3 + this.T4 + this.T5, true) + "\r\n";
        }

        public void Text50__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Monto";
        }
        
        /// <summary>
        /// Bucket headings chain the widths: each range starts one above the previous upper limit
        /// and ends at the running sum. With T1 to T5 each 30 the headings read 0 a 30, 31 a 60, 61
        /// a 90, 91 a 120 and 121 a 150.
        /// </summary>
        public void Text51__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "0 a " + this.ToString(sender, this.T1, true) + "\r\n";
        }
        
        /// <summary>
        /// Second bucket: from T1+1 to T1+T2.
        /// </summary>
        public void Text57__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.T1+1, true) + " a " + this.ToString(sender, this.T1+this.T2, true) + "\r\n";
        }
        
        /// <summary>
        /// Third bucket: from T1+T2+1 to T1+T2+T3.
        /// </summary>
        public void Text58__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.T1+this.T2+1, true) + " a " + this.ToString(sender, this.T1+this.T2+this.T3, true) + "\r\n";
        }
        
        /// <summary>
        /// Fourth bucket: from T1+T2+T3+1 to T1+T2+T3+T4.
        /// </summary>
        public void Text59__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.T1+this.T2+this.T3+1, true) + " a " + this.ToString(sender, this.T1+this.T2+this.T3+this.T4, true) + "\r\n";
        }
        
        /// <summary>
        /// Fifth bucket: from T1+T2+T3+T4+1 to T1+T2+T3+T4+T5; any change to one heading has to
        /// keep the next heading's start one above this end.
        /// </summary>
        public void Text63__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.T1+this.T2+this.T3+this.T4+1, true) + " a " + this.ToString(sender, this.T1+this.T2+this.T3+this.T4+this.T5, true) + "\r\n";
        }
        
        public void Text44__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Vencido";
        }
        
        /// <summary>
        /// Detail cells for the RUT layout: due date, document number, document alias and line
        /// description of the current row.
        /// </summary>
        public void Text65__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text65.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.fechaven));
        }
        
        public void Text66__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.numero, true);
        }
        
        public void Text69__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.alias_doc, true);
        }
        
        public void Text77__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.glosa_linea, true);
        }
        
        /// <summary>
        /// Bucket tramo6 of the current row, the bucket headed by Text45's "Sobre" caption.
        /// </summary>
        public void Text78__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text78.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo6));
        }

        /// <summary>
        /// Saldo total for one RUT, keyed to GroupHeaderBand4 and finished by Text80_GetValue_End.
        /// </summary>
        public void Text80__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }
        
        /// <summary>
        /// Formats the per-RUT saldo total from Text80_Sum after the RUT group ends.
        /// </summary>
        public string Text80_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return Text80.TextFormat.Format(this.CheckExcelValue(sender, (decimal)Stimulsoft.Report.StiReport.ChangeType(Text80_Sum.GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Text84, Text85, Text86, Text88 and Text91 repeat the tramo1 to tramo5 detail cells for
        /// the RUT layout, each formatted by its own component.
        /// </summary>
        public void Text84__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text84.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo1));
        }
        
        public void Text85__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text85.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo2));
        }
        
        public void Text86__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text86.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo3));
        }
        
        public void Text88__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text88.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo4));
        }
        
        public void Text91__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text91.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.tramo5));
        }
        
        /// <summary>
        /// Overdue total for one RUT group, written as a deferred expression keyed to
        /// GroupHeaderBand4.
        /// </summary>
        public void Text67__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Only the deferred expression text is stored here; the summed figure depends on
            // GroupHeaderBand4's rows.
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }

        #endregion
        #endregion
    }
}
