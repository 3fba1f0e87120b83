/*
 * Builds the footer totals of a Stimulsoft report over the sp_conAnalisisCtaCte source: sums of
 * the saldo, tramo and vencido columns per group for GroupHeaderBand6 and GroupHeaderBand5,
 * running sums over DataBand2 for the report total, and a few plain per-row fields. Each total
 * comes from a pair of methods. The __GetValue handler emits a "#%#{...}" expression and sets
 * StoreToPrinted, and the matching _GetValue_End reads the TextNN_Sum aggregate, converts it to
 * decimal and formats it with the component's TextFormat. The __BeginRender handlers at the end
 * call Init on those aggregates and blank the text, so each band starts counting from zero before
 * its rows are added.
 */
namespace Reports
{
    using System;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Data;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Dialogs;
    using Stimulsoft.Report.Print;

    
    public partial class Report : StiReport
    {
        /// <summary>
        /// The value set here is an expression string rather than a number, and StoreToPrinted
        /// keeps it with the printed component so the amount can be supplied later by
        /// Text169_GetValue_End, after GroupHeaderBand6 has been summed.
        /// </summary>
        public void Text169__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        /// <summary>
        /// Reads the amount accumulated in Text169_Sum, converts it to decimal with
        /// StiReport.ChangeType, passes it through CheckExcelValue and then applies Text169's own
        /// TextFormat, so number formatting is set on the component and not in this code.
        /// </summary>
        public string Text169_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text169.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text169_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// Same pattern for tramo4; Text170_Sum is reset in GroupHeaderBand6__BeginRender, so
        /// renaming or moving this component means changing both that reset and this expression.
        /// </summary>
        public void Text170__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        public string Text170_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text170.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text170_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// tramo5 per GroupHeaderBand6 group, resolved through Text171_GetValue_End like the other
        /// totals.
        /// </summary>
        public void Text171__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        public string Text171_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text171.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text171_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text172__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        public string Text172_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text172.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text172_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// rut is formatted with "{0:N0}", which rounds to no decimals and inserts group separators
        /// for a numeric value, and dv is appended after a hyphen; with rut 12345678 and dv 5 under
        /// a culture using commas this gives "12,345,678-5", and the separator changes with the
        /// current culture.
        /// </summary>
        public void Text173__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text173.TextFormat.Format(this.CheckExcelValue(sender, this.Format("{0:N0}", this.sp_conAnalisisCtaCte.rut) + "-" + this.sp_conAnalisisCtaCte.dv));
        }
        /// <summary>
        /// Unlike the totals, this per-row text is set directly for the current row, with no
        /// deferred expression and no End method.
        /// </summary>
        public void Text174__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.nomcte, true);
        }
        /// <summary>
        /// vencido total for each GroupHeaderBand6 group; its aggregate Text196_Sum is reset
        /// alongside tramo3 to tramo6 in GroupHeaderBand6__BeginRender.
        /// </summary>
        public void Text196__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        public string Text196_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text196.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text196_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// From here the same columns are summed again at a second grouping level,
        /// GroupHeaderBand5, with separate aggregates Text176_Sum to Text182_Sum and Text197_Sum
        /// that GroupHeaderBand5__BeginRender resets.
        /// </summary>
        public void Text176__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }
        /// <summary>
        /// The group saldo shown is whatever Text176_Sum holds when the deferred value is resolved,
        /// formatted with Text176's TextFormat.
        /// </summary>
        public string Text176_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text176.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text176_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text177__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }
        public string Text177_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text177.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text177_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text178__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }
        public string Text178_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text178.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text178_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text179__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        public string Text179_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text179.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text179_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text180__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        public string Text180_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text180.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text180_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text181__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        public string Text181_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text181.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text181_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text182__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        public string Text182_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text182.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text182_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// cuenta goes through CheckExcelValue and the component's TextFormat, so how it appears
        /// depends on that format rather than on code here.
        /// </summary>
        public void Text147__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text147.TextFormat.Format(this.CheckExcelValue(sender, this.sp_conAnalisisCtaCte.cuenta));
        }
        public void Text175__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, this.sp_conAnalisisCtaCte.NombreCuenta, true);
        }
        /// <summary>
        /// Text197_Sum is initialised in GroupHeaderBand5__BeginRender, not the GroupHeaderBand6
        /// reset, so moving this component to another group level needs its reset moved as well.
        /// </summary>
        public void Text197__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // This sums vencido over GroupHeaderBand5, giving the overdue total for each group.
            e.Value = "#%#{Sum(GroupHeaderBand5,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        public string Text197_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text197.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text197_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// A fixed label for the report-total row; it still passes through CheckExcelValue and
        /// TextFormat like the data-driven cells.
        /// </summary>
        public void Text183__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text183.TextFormat.Format(this.CheckExcelValue(sender, "Total Informe"));
        }
        /// <summary>
        /// The report-total row uses SumRunning over DataBand2 instead of Sum over a group header,
        /// so the value keeps accumulating across that band's rows rather than restarting per
        /// group; Text184_Sum starts from zero in DataBand2__BeginRender.
        /// </summary>
        public void Text184__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }
        /// <summary>
        /// Resolved like the group totals: decimal conversion, CheckExcelValue, then Text184's
        /// TextFormat.
        /// </summary>
        public string Text184_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text184.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text184_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text185__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }
        public string Text185_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text185.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text185_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text186__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }
        public string Text186_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text186.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text186_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// Running tramo3 total; Text187_Sum is one of the eight aggregates reset together in
        /// DataBand2__BeginRender.
        /// </summary>
        public void Text187__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }
        public string Text187_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text187.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text187_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text188__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }
        public string Text188_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text188.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text188_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text189__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }
        public string Text189_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text189.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text189_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// Running tramo6 total, paired with Text190_GetValue_End below.
        /// </summary>
        public void Text190__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }
        public string Text190_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text190.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text190_Sum.GetValue(), typeof(decimal), true)))));
        }
        public void Text198__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // This is a running sum of vencido over DataBand2, giving the overdue running total.
            e.Value = "#%#{SumRunning(DataBand2,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }
        public string Text198_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text198.TextFormat.Format(this.CheckExcelValue(sender, ((decimal)(StiReport.ChangeType(this.Text198_Sum.GetValue(), typeof(decimal), true)))));
        }
        /// <summary>
        /// Resets eight total components, Text72 through Text26 as listed; Init zeroes each
        /// accumulator and the empty TextValue keeps text from the previous group from being
        /// printed before the new total is filled in.
        /// </summary>
        public void GroupHeaderBand2__BeginRender(object sender, System.EventArgs e)
        {
			// Without Init the next group's sum would start from the previous group's amount; the
			// Init and TextValue steps for each component are independent, so their order within a
			// pair does not matter.
			this.Text72_Sum.Init();
			this.Text72.TextValue = "";
			this.Text76_Sum.Init();
			this.Text76.TextValue = "";
			this.Text81_Sum.Init();
			this.Text81.TextValue = "";
			this.Text83_Sum.Init();
			this.Text83.TextValue = "";
			this.Text89_Sum.Init();
			this.Text89.TextValue = "";
			this.Text92_Sum.Init();
			this.Text92.TextValue = "";
			this.Text95_Sum.Init();
			this.Text95.TextValue = "";
			this.Text26_Sum.Init();
			this.Text26.TextValue = "";
        }
        /// <summary>
        /// Same reset for the eight totals at this header, Text75 through Text27 as listed, run
        /// each time GroupHeaderBand1 begins.
        /// </summary>
        public void GroupHeaderBand1__BeginRender(object sender, System.EventArgs e)
        {
			this.Text75_Sum.Init();
			this.Text75.TextValue = "";
			this.Text79_Sum.Init();
			this.Text79.TextValue = "";
			this.Text82_Sum.Init();
			this.Text82.TextValue = "";
			this.Text87_Sum.Init();
			this.Text87.TextValue = "";
			this.Text90_Sum.Init();
			this.Text90.TextValue = "";
			this.Text93_Sum.Init();
			this.Text93.TextValue = "";
			this.Text96_Sum.Init();
			this.Text96.TextValue = "";
			this.Text27_Sum.Init();
			this.Text27.TextValue = "";
        }
        /// <summary>
        /// Resets eight totals, Text99 through Text13, when the Datasp_conAnalisisCtaCte component
        /// begins rendering.
        /// </summary>
        public void Datasp_conAnalisisCtaCte__BeginRender(object sender, System.EventArgs e)
        {
			this.Text99_Sum.Init();
			this.Text99.TextValue = "";
			this.Text100_Sum.Init();
			this.Text100.TextValue = "";
			this.Text101_Sum.Init();
			this.Text101.TextValue = "";
			this.Text105_Sum.Init();
			this.Text105.TextValue = "";
			this.Text106_Sum.Init();
			this.Text106.TextValue = "";
			this.Text107_Sum.Init();
			this.Text107.TextValue = "";
			this.Text108_Sum.Init();
			this.Text108.TextValue = "";
			this.Text13_Sum.Init();
			this.Text13.TextValue = "";
        }
        /// <summary>
        /// Resets ten totals, Text80 through Text137, two more pairs than most of the neighbouring
        /// handlers; a total added at this level needs its own Init and TextValue pair here.
        /// </summary>
        public void GroupHeaderBand4__BeginRender(object sender, System.EventArgs e)
        {
			this.Text80_Sum.Init();
			this.Text80.TextValue = "";
			this.Text67_Sum.Init();
			this.Text67.TextValue = "";
			this.Text102_Sum.Init();
			this.Text102.TextValue = "";
			this.Text103_Sum.Init();
			this.Text103.TextValue = "";
			this.Text104_Sum.Init();
			this.Text104.TextValue = "";
			this.Text109_Sum.Init();
			this.Text109.TextValue = "";
			this.Text110_Sum.Init();
			this.Text110.TextValue = "";
			this.Text111_Sum.Init();
			this.Text111.TextValue = "";
			this.Text112_Sum.Init();
			this.Text112.TextValue = "";
			this.Text137_Sum.Init();
			this.Text137.TextValue = "";
        }
        /// <summary>
        /// Resets eight totals, Text114 through Text138, when GroupHeaderBand3 begins.
        /// </summary>
        public void GroupHeaderBand3__BeginRender(object sender, System.EventArgs e)
        {
			this.Text114_Sum.Init();
			this.Text114.TextValue = "";
			this.Text115_Sum.Init();
			this.Text115.TextValue = "";
			this.Text116_Sum.Init();
			this.Text116.TextValue = "";
			this.Text117_Sum.Init();
			this.Text117.TextValue = "";
			this.Text118_Sum.Init();
			this.Text118.TextValue = "";
			this.Text119_Sum.Init();
			this.Text119.TextValue = "";
			this.Text120_Sum.Init();
			this.Text120.TextValue = "";
			this.Text138_Sum.Init();
			this.Text138.TextValue = "";
        }
        /// <summary>
        /// Resets eight totals, Text122 through Text142, when DataBand1 begins.
        /// </summary>
        public void DataBand1__BeginRender(object sender, System.EventArgs e)
        {
			this.Text122_Sum.Init();
			this.Text122.TextValue = "";
			this.Text123_Sum.Init();
			this.Text123.TextValue = "";
			this.Text124_Sum.Init();
			this.Text124.TextValue = "";
			this.Text125_Sum.Init();
			this.Text125.TextValue = "";
			this.Text126_Sum.Init();
			this.Text126.TextValue = "";
			this.Text127_Sum.Init();
			this.Text127.TextValue = "";
			this.Text128_Sum.Init();
			this.Text128.TextValue = "";
			this.Text142_Sum.Init();
			this.Text142.TextValue = "";
        }
        /// <summary>
        /// Resets the nine GroupHeaderBand6 totals, including Text169 to Text172 and Text196 whose
        /// Sum expressions above name GroupHeaderBand6; because this runs as each group header
        /// begins, a group's tramo and vencido totals cover only its own rows.
        /// </summary>
        public void GroupHeaderBand6__BeginRender(object sender, System.EventArgs e)
        {
			this.Text160_Sum.Init();
			this.Text160.TextValue = "";
			this.Text166_Sum.Init();
			this.Text166.TextValue = "";
			this.Text167_Sum.Init();
			this.Text167.TextValue = "";
			this.Text168_Sum.Init();
			this.Text168.TextValue = "";
			this.Text169_Sum.Init();
			this.Text169.TextValue = "";
			this.Text170_Sum.Init();
			this.Text170.TextValue = "";
			this.Text171_Sum.Init();
			this.Text171.TextValue = "";
			this.Text172_Sum.Init();
			this.Text172.TextValue = "";
			this.Text196_Sum.Init();
			this.Text196.TextValue = "";
        }
        /// <summary>
        /// Same reset for the GroupHeaderBand5 level: Text176 to Text182 and Text197 match the
        /// Sum(GroupHeaderBand5, ...) expressions above, so dropping a pair here would let one
        /// group's total carry into the next.
        /// </summary>
        public void GroupHeaderBand5__BeginRender(object sender, System.EventArgs e)
        {
			this.Text176_Sum.Init();
			this.Text176.TextValue = "";
			this.Text177_Sum.Init();
			this.Text177.TextValue = "";
			this.Text178_Sum.Init();
			this.Text178.TextValue = "";
			this.Text179_Sum.Init();
			this.Text179.TextValue = "";
			this.Text180_Sum.Init();
			this.Text180.TextValue = "";
			this.Text181_Sum.Init();
			this.Text181.TextValue = "";
			this.Text182_Sum.Init();
			this.Text182.TextValue = "";
			this.Text197_Sum.Init();
			this.Text197.TextValue = "";
        }
        /// <summary>
        /// Zeroes the report-total aggregates Text184 to Text190 and Text198 that the
        /// SumRunning(DataBand2, ...) expressions read, so the running totals begin at zero each
        /// time DataBand2 starts rendering.
        /// </summary>
        public void DataBand2__BeginRender(object sender, System.EventArgs e)
        {
			this.Text184_Sum.Init();
			this.Text184.TextValue = "";
			this.Text185_Sum.Init();
			this.Text185.TextValue = "";
			this.Text186_Sum.Init();
			this.Text186.TextValue = "";
			this.Text187_Sum.Init();
			this.Text187.TextValue = "";
			this.Text188_Sum.Init();
			this.Text188.TextValue = "";
			this.Text189_Sum.Init();
			this.Text189.TextValue = "";
			this.Text190_Sum.Init();
			this.Text190.TextValue = "";
			this.Text198_Sum.Init();
			this.Text198.TextValue = "";
        }
    }
}
