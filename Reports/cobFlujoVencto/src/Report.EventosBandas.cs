/*
 * Accumulates totals of the sp_conAnalisisCtaCte balance fields (saldo, tramo1 to tramo6 and
 * vencido) per report band, then fills the matching text components with their final values once
 * each band has finished. Each Rendering handler passes the data source's current field values to
 * one `_Sum` accumulator per text component via CalcItem. The EndRender handler for the same band
 * then gives those same-numbered text components a StiGetValue delegate that yields their final
 * text. The accumulators are the shared state between the two handlers, and the EndRender
 * assignment depends on every Rendering call for that band having run first, which is the order in
 * which the report engine raises these events.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Stimulsoft.Controls;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Components;
namespace Reports
{
    public partial class Report : StiReport
    {

        /// <summary>
        /// Runs after GroupHeaderBand2 has finished rendering and gives Text72, Text26, Text95,
        /// Text92, Text89, Text83, Text81 and Text76 their deferred text. These are the same eight
        /// components whose accumulators GroupHeaderBand2__Rendering feeds.
        /// </summary>
        public void GroupHeaderBand2__EndRender(object sender, EventArgs e)
        {
            // Passes a delegate rather than a string, so each text is produced when the engine
            // calls the delegate, after all values for this band have been accumulated.
            Text72.SetText(new Stimulsoft.Report.Components.StiGetValue(Text72_GetValue_End));
            Text26.SetText(new Stimulsoft.Report.Components.StiGetValue(Text26_GetValue_End));
            Text95.SetText(new Stimulsoft.Report.Components.StiGetValue(Text95_GetValue_End));
            Text92.SetText(new Stimulsoft.Report.Components.StiGetValue(Text92_GetValue_End));
            Text89.SetText(new Stimulsoft.Report.Components.StiGetValue(Text89_GetValue_End));
            Text83.SetText(new Stimulsoft.Report.Components.StiGetValue(Text83_GetValue_End));
            Text81.SetText(new Stimulsoft.Report.Components.StiGetValue(Text81_GetValue_End));
            Text76.SetText(new Stimulsoft.Report.Components.StiGetValue(Text76_GetValue_End));
        }

        /// <summary>
        /// Deferred-text counterpart of GroupHeaderBand1__Rendering, covering its eight
        /// accumulators, Text75 through Text79.
        /// </summary>
        public void GroupHeaderBand1__EndRender(object sender, EventArgs e)
        {
            Text75.SetText(new Stimulsoft.Report.Components.StiGetValue(Text75_GetValue_End));
            Text27.SetText(new Stimulsoft.Report.Components.StiGetValue(Text27_GetValue_End));
            Text96.SetText(new Stimulsoft.Report.Components.StiGetValue(Text96_GetValue_End));
            Text93.SetText(new Stimulsoft.Report.Components.StiGetValue(Text93_GetValue_End));
            Text90.SetText(new Stimulsoft.Report.Components.StiGetValue(Text90_GetValue_End));
            Text87.SetText(new Stimulsoft.Report.Components.StiGetValue(Text87_GetValue_End));
            Text82.SetText(new Stimulsoft.Report.Components.StiGetValue(Text82_GetValue_End));
            Text79.SetText(new Stimulsoft.Report.Components.StiGetValue(Text79_GetValue_End));
        }

        /// <summary>
        /// Counterpart of Datasp_conAnalisisCtaCte__Rendering. It assigns the final text of the
        /// eight components, Text99 to Text100, whose accumulators that handler fills once per
        /// rendered row.
        /// </summary>
        public void Datasp_conAnalisisCtaCte__EndRender(object sender, EventArgs e)
        {
            Text99.SetText(new Stimulsoft.Report.Components.StiGetValue(Text99_GetValue_End));
            Text13.SetText(new Stimulsoft.Report.Components.StiGetValue(Text13_GetValue_End));
            Text108.SetText(new Stimulsoft.Report.Components.StiGetValue(Text108_GetValue_End));
            Text107.SetText(new Stimulsoft.Report.Components.StiGetValue(Text107_GetValue_End));
            Text106.SetText(new Stimulsoft.Report.Components.StiGetValue(Text106_GetValue_End));
            Text105.SetText(new Stimulsoft.Report.Components.StiGetValue(Text105_GetValue_End));
            Text101.SetText(new Stimulsoft.Report.Components.StiGetValue(Text101_GetValue_End));
            Text100.SetText(new Stimulsoft.Report.Components.StiGetValue(Text100_GetValue_End));
        }

        /// <summary>
        /// Sets deferred text for ten components. Text80 and Text102 both have accumulators fed
        /// with saldo, and Text67 and Text137 both have accumulators fed with vencido, so each of
        /// those pairs is built from the same column.
        /// </summary>
        public void GroupHeaderBand4__EndRender(object sender, EventArgs e)
        {
            Text80.SetText(new Stimulsoft.Report.Components.StiGetValue(Text80_GetValue_End));
            Text137.SetText(new Stimulsoft.Report.Components.StiGetValue(Text137_GetValue_End));
            Text112.SetText(new Stimulsoft.Report.Components.StiGetValue(Text112_GetValue_End));
            Text111.SetText(new Stimulsoft.Report.Components.StiGetValue(Text111_GetValue_End));
            Text110.SetText(new Stimulsoft.Report.Components.StiGetValue(Text110_GetValue_End));
            Text109.SetText(new Stimulsoft.Report.Components.StiGetValue(Text109_GetValue_End));
            Text104.SetText(new Stimulsoft.Report.Components.StiGetValue(Text104_GetValue_End));
            Text103.SetText(new Stimulsoft.Report.Components.StiGetValue(Text103_GetValue_End));
            Text102.SetText(new Stimulsoft.Report.Components.StiGetValue(Text102_GetValue_End));
            Text67.SetText(new Stimulsoft.Report.Components.StiGetValue(Text67_GetValue_End));
        }

        /// <summary>
        /// Counterpart of GroupHeaderBand3__Rendering, assigning the deferred text of Text114 to
        /// Text115 after that header band has finished all of its renderings.
        /// </summary>
        public void GroupHeaderBand3__EndRender(object sender, EventArgs e)
        {
            Text114.SetText(new Stimulsoft.Report.Components.StiGetValue(Text114_GetValue_End));
            Text138.SetText(new Stimulsoft.Report.Components.StiGetValue(Text138_GetValue_End));
            Text120.SetText(new Stimulsoft.Report.Components.StiGetValue(Text120_GetValue_End));
            Text119.SetText(new Stimulsoft.Report.Components.StiGetValue(Text119_GetValue_End));
            Text118.SetText(new Stimulsoft.Report.Components.StiGetValue(Text118_GetValue_End));
            Text117.SetText(new Stimulsoft.Report.Components.StiGetValue(Text117_GetValue_End));
            Text116.SetText(new Stimulsoft.Report.Components.StiGetValue(Text116_GetValue_End));
            Text115.SetText(new Stimulsoft.Report.Components.StiGetValue(Text115_GetValue_End));
        }

        /// <summary>
        /// Runs after DataBand1 has finished and binds the eight components that
        /// DataBand1__Rendering accumulates: saldo, the six tramo fields and vencido.
        /// </summary>
        public void DataBand1__EndRender(object sender, EventArgs e)
        {
            Text122.SetText(new Stimulsoft.Report.Components.StiGetValue(Text122_GetValue_End));
            Text142.SetText(new Stimulsoft.Report.Components.StiGetValue(Text142_GetValue_End));
            Text128.SetText(new Stimulsoft.Report.Components.StiGetValue(Text128_GetValue_End));
            Text127.SetText(new Stimulsoft.Report.Components.StiGetValue(Text127_GetValue_End));
            Text126.SetText(new Stimulsoft.Report.Components.StiGetValue(Text126_GetValue_End));
            Text125.SetText(new Stimulsoft.Report.Components.StiGetValue(Text125_GetValue_End));
            Text124.SetText(new Stimulsoft.Report.Components.StiGetValue(Text124_GetValue_End));
            Text123.SetText(new Stimulsoft.Report.Components.StiGetValue(Text123_GetValue_End));
        }

        /// <summary>
        /// Sets deferred text for the nine components from Text160 to Text166. This includes
        /// Text196, whose accumulator takes vencido in GroupHeaderBand6__Rendering.
        /// </summary>
        public void GroupHeaderBand6__EndRender(object sender, EventArgs e)
        {
            Text160.SetText(new Stimulsoft.Report.Components.StiGetValue(Text160_GetValue_End));
            Text196.SetText(new Stimulsoft.Report.Components.StiGetValue(Text196_GetValue_End));
            Text172.SetText(new Stimulsoft.Report.Components.StiGetValue(Text172_GetValue_End));
            Text171.SetText(new Stimulsoft.Report.Components.StiGetValue(Text171_GetValue_End));
            Text170.SetText(new Stimulsoft.Report.Components.StiGetValue(Text170_GetValue_End));
            Text169.SetText(new Stimulsoft.Report.Components.StiGetValue(Text169_GetValue_End));
            Text168.SetText(new Stimulsoft.Report.Components.StiGetValue(Text168_GetValue_End));
            Text167.SetText(new Stimulsoft.Report.Components.StiGetValue(Text167_GetValue_End));
            Text166.SetText(new Stimulsoft.Report.Components.StiGetValue(Text166_GetValue_End));
        }

        /// <summary>
        /// Counterpart of GroupHeaderBand5__Rendering for Text176 to Text177. Those accumulators
        /// receive one value each time that group header renders.
        /// </summary>
        public void GroupHeaderBand5__EndRender(object sender, EventArgs e)
        {
            Text176.SetText(new Stimulsoft.Report.Components.StiGetValue(Text176_GetValue_End));
            Text197.SetText(new Stimulsoft.Report.Components.StiGetValue(Text197_GetValue_End));
            Text182.SetText(new Stimulsoft.Report.Components.StiGetValue(Text182_GetValue_End));
            Text181.SetText(new Stimulsoft.Report.Components.StiGetValue(Text181_GetValue_End));
            Text180.SetText(new Stimulsoft.Report.Components.StiGetValue(Text180_GetValue_End));
            Text179.SetText(new Stimulsoft.Report.Components.StiGetValue(Text179_GetValue_End));
            Text178.SetText(new Stimulsoft.Report.Components.StiGetValue(Text178_GetValue_End));
            Text177.SetText(new Stimulsoft.Report.Components.StiGetValue(Text177_GetValue_End));
        }

        /// <summary>
        /// Counterpart of DataBand2__Rendering. Its eight components get their text only after
        /// every DataBand2 row has been added to their accumulators.
        /// </summary>
        public void DataBand2__EndRender(object sender, EventArgs e)
        {
            Text184.SetText(new Stimulsoft.Report.Components.StiGetValue(Text184_GetValue_End));
            Text198.SetText(new Stimulsoft.Report.Components.StiGetValue(Text198_GetValue_End));
            Text190.SetText(new Stimulsoft.Report.Components.StiGetValue(Text190_GetValue_End));
            Text189.SetText(new Stimulsoft.Report.Components.StiGetValue(Text189_GetValue_End));
            Text188.SetText(new Stimulsoft.Report.Components.StiGetValue(Text188_GetValue_End));
            Text187.SetText(new Stimulsoft.Report.Components.StiGetValue(Text187_GetValue_End));
            Text186.SetText(new Stimulsoft.Report.Components.StiGetValue(Text186_GetValue_End));
            Text185.SetText(new Stimulsoft.Report.Components.StiGetValue(Text185_GetValue_End));
        }

        /// <summary>
        /// Raised each time GroupHeaderBand2 renders. Each call adds the fields of the data
        /// source's current row to the accumulators, so these totals receive one row's values per
        /// rendering of the header and not one per data row.
        /// </summary>
        public void GroupHeaderBand2__Rendering(object sender, EventArgs e)
        {
            // CalcItem adds one value per call. If the header renders three times with saldo 100,
            // 50 and 25, Text72_Sum has received the three values 100, 50 and 25 before Text72's
            // delegate is bound at EndRender.
            Text72_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text76_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text81_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text83_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text89_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text92_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text95_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text26_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Feeds the GroupHeaderBand1 accumulators from the current row, with the same
        /// field-to-component layout as GroupHeaderBand2: saldo first, then tramo1 to tramo6, then
        /// vencido.
        /// </summary>
        public void GroupHeaderBand1__Rendering(object sender, EventArgs e)
        {
            Text75_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text79_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text82_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text87_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text90_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text93_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text96_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text27_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Raised for each rendering of the Datasp_conAnalisisCtaCte band, adding that rendering's
        /// row to eight accumulators.
        /// </summary>
        public void Datasp_conAnalisisCtaCte__Rendering(object sender, EventArgs e)
        {
            // Here vencido goes to the lowest-numbered component, Text99, and saldo to Text13,
            // which is a different pairing from the other bands. Check the field before assuming
            // that matching component numbers mean the same column.
            Text99_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
            Text100_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text101_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text105_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text106_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text107_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text108_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text13_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
        }

        /// <summary>
        /// Feeds eleven accumulators, which is one more than the ten components that
        /// GroupHeaderBand4__EndRender binds.
        /// </summary>
        public void GroupHeaderBand4__Rendering(object sender, EventArgs e)
        {
            // saldo is added twice per rendering, to Text80_Sum and to Text102_Sum. This keeps two
            // separate accumulators with identical input.
            Text80_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            // vencido is likewise fed to both Text67_Sum and Text137_Sum, so these two
            // accumulators receive identical values.
            Text67_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
            Text102_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text103_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text104_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text109_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text110_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text111_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text112_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text137_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
            Text160_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
        }

        /// <summary>
        /// Feeds GroupHeaderBand3's accumulators once per rendering of that header, with the
        /// current row's saldo, the six tramo fields and vencido.
        /// </summary>
        public void GroupHeaderBand3__Rendering(object sender, EventArgs e)
        {
            Text114_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text115_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text116_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text117_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text118_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text119_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text120_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text138_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Runs per DataBand1 row, so Text122_Sum and the others receive every row that this band
        /// renders. For rows with saldo 10, 20 and 30, Text122_Sum is called three times with those
        /// values.
        /// </summary>
        public void DataBand1__Rendering(object sender, EventArgs e)
        {
            Text122_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text123_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text124_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text125_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text126_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text127_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text128_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text142_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Feeds GroupHeaderBand6's eight accumulators from the current row each time that header
        /// renders. saldo goes to Text166_Sum, the tramo fields in order to Text167_Sum through
        /// Text172_Sum, and vencido to Text196_Sum.
        /// </summary>
        public void GroupHeaderBand6__Rendering(object sender, EventArgs e)
        {
            Text166_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text167_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text168_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text169_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text170_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text171_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text172_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text196_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Per-rendering accumulation for GroupHeaderBand5. Text197_Sum takes vencido, while the
        /// lower numbers Text176 to Text182 take saldo and the tramo fields.
        /// </summary>
        public void GroupHeaderBand5__Rendering(object sender, EventArgs e)
        {
            Text176_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text177_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text178_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text179_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text180_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text181_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text182_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text197_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Per-row accumulation for DataBand2, mirroring DataBand1__Rendering with its own set of
        /// accumulators, Text184_Sum to Text198_Sum. Totals for the two data bands therefore never
        /// mix.
        /// </summary>
        public void DataBand2__Rendering(object sender, EventArgs e)
        {
            Text184_Sum.CalcItem(sp_conAnalisisCtaCte.saldo);
            Text185_Sum.CalcItem(sp_conAnalisisCtaCte.tramo1);
            Text186_Sum.CalcItem(sp_conAnalisisCtaCte.tramo2);
            Text187_Sum.CalcItem(sp_conAnalisisCtaCte.tramo3);
            Text188_Sum.CalcItem(sp_conAnalisisCtaCte.tramo4);
            Text189_Sum.CalcItem(sp_conAnalisisCtaCte.tramo5);
            Text190_Sum.CalcItem(sp_conAnalisisCtaCte.tramo6);
            Text198_Sum.CalcItem(sp_conAnalisisCtaCte.vencido);
        }

        /// <summary>
        /// Binds deferred text for Text74, Text12 and Text139 when ReportWordsToEnd finishes
        /// rendering. No Rendering handler in this class calls CalcItem on an accumulator named
        /// after any of these three components.
        /// </summary>
        public void ReportWordsToEnd__EndRender(object sender, EventArgs e)
        {
            // As in the other EndRender handlers, each component receives a delegate, so its text
            // is computed when the engine evaluates it and not at the moment of this call.
            Text74.SetText(new Stimulsoft.Report.Components.StiGetValue(Text74_GetValue_End));
            Text12.SetText(new Stimulsoft.Report.Components.StiGetValue(Text12_GetValue_End));
            Text139.SetText(new Stimulsoft.Report.Components.StiGetValue(Text139_GetValue_End));
        }
    }
}
