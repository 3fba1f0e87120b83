/*
 * Builds a two-page bank reconciliation report on Stimulsoft's StiReport: the Principal and
 * Analisis pages, their bands and texts, and typed data sources are all held in public fields.
 * Each *__GetValue handler supplies one text's content, mostly by passing a data source column or
 * a report value through ToString, or through CheckExcelValue and the component's own TextFormat.
 * The *_Conditions handlers convert the current Cartola.orden to decimal and compare it with fixed
 * codes. Based on that code they restyle, hide or show the group headers and data cells for each
 * row. Both group headers are keyed on Cartola.orden, so restyling follows the row the Cartola
 * source is positioned on.
 */
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Reports
{
    /// <summary>
    /// Класс, описывающий отчет.
    /// </summary>
    public partial class Report : Stimulsoft.Report.StiReport
    {
        #region StiReport Designer generated code - do not modify

        /// <summary>
        /// Sucursales through fecha are public values set on the report instance; of these, only
        /// Mes and Agno are read by the handlers in this class.
        /// </summary>
        public int Sucursales;

        public int UnidadIni;

        public int UnidadFin;

        public string RutEmpresa;

        public int mibanco;

        /// <summary>
        /// Agno and Mes are long and are shown together by Text14 as "Mes / Agno" with no zero
        /// padding; for example, Mes 4 prints as "4 / " followed by the year number.
        /// </summary>
        public long Agno;

        public long Mes;

        public int Coddoc;

        public long Saldo;

        public DateTime fecha;

        public StiPage Principal;

        public StiPageHeaderBand PageHeaderBand1;

        public StiText Text5;

        public StiText Text1;

        public StiText Text19;

        public StiText Text13;

        public StiText Text14;

        public StiPageFooterBand PageFooterBand1;

        public StiText Text26;

        public StiText Text36;

        public StiGroupHeaderBand GroupHeaderBand1;

        public StiText Text2;

        public StiText Text3;

        public StiGroupHeaderBand GroupHeaderBand2;

        public StiHeaderBand HeaderBand1;

        public StiText Text11;

        public StiText Text7;

        public StiText Text8;

        public StiText Text48;

        public StiText Text6;

        /// <summary>
        /// DataCartola is the data band associated with the Cartola rows. The handlers of
        /// DataCartola_fecha and DataCartola_descripcion read Cartola.fecha and
        /// Cartola.descripcion, and their Conditions decide per row whether and how each cell
        /// appears.
        /// </summary>
        public StiDataBand DataCartola;

        public StiText DataCartola_fecha;

        public StiText DataCartola_descripcion;

        public StiText Text9;

        public StiText Text10;

        public StiText Text4;

        public StiText Text12;

        public StiWatermark Principal_Watermark;

        public StiPage Analisis;

        public StiPageHeaderBand PageHeaderBand2;

        public StiText Text15;

        public StiText Text16;

        public StiText Text17;

        public StiText Text18;

        public StiText Text20;

        public StiGroupHeaderBand GroupHeaderBand3;

        public StiText Text34;

        public StiHeaderBand HeaderBand2;

        public StiText Text21;

        public StiText Text22;

        public StiText Text25;

        public StiText Text42;

        public StiDataBand DataBand1;

        public StiText Text29;

        public StiText Text28;

        public StiText Text27;

        public StiGroupFooterBand GroupFooterBand2;

        public StiText Text32;

        public StiText Text31;

        /// <summary>
        /// Text31_Sum holds a decimal-sum aggregate service paired by name with Text31; Text50_Sum
        /// and Text51_Sum below follow the same pairing for their texts.
        /// </summary>
        public StiSumDecimalFunctionService Text31_Sum;

        public StiFooterBand FooterBand1;

        public StiHeaderBand HeaderBand3;

        public StiText Text30;

        public StiText Text37;

        public StiText Text38;

        public StiText Text39;

        public StiText Text40;

        public StiText Text43;

        public StiText Text23;

        public StiText Text24;

        public StiText Text52;

        public StiDataBand DataBand2;

        public StiText Text33;

        public StiText Text35;

        public StiText Text41;

        public StiText Text44;

        public StiText Text45;

        public StiText Text46;

        public StiText Text47;

        public StiText Text53;

        public StiFooterBand FooterBand2;

        public StiText Text49;

        public StiText Text50;

        public StiSumDecimalFunctionService Text50_Sum;

        public StiText Text51;

        public StiSumDecimalFunctionService Text51_Sum;

        public StiWatermark Analisis_Watermark;

        public Stimulsoft.Report.Print.StiPrinterSettings Report_PrinterSettings;

        /// <summary>
        /// This style is applied by its name string "DataCartola_descripcionStyle" in
        /// DataCartola_descripcion_Conditions for orden 2 to 4, so renaming the style also requires
        /// changing that string.
        /// </summary>
        public Stimulsoft.Report.StiStyle StyleDataCartola_descripcionStyle;

        /// <summary>
        /// Handlers read sp_Registro_Sel.nombre_fantasia, DatosMiBanco.descripcion and several
        /// Cartola columns; the remaining sources are declared here with their typed columns.
        /// </summary>
        public sp_Registro_SelDataSource sp_Registro_Sel;

        public priSucursalesDataSource priSucursales;

        public DatosMiBancoDataSource DatosMiBanco;

        public cobMisBancosDataSource cobMisBancos;

        /// <summary>
        /// Cartola's orden column drives both group headers and every Conditions handler below,
        /// while its fecha, descripcion and Num_Cheque columns fill the row cells.
        /// </summary>
        public CartolaDataSource Cartola;

        public MesesDataSource Meses;

        public AnosDataSource Anos;

        public sp_Fin_SaldoInicialDataSource sp_Fin_SaldoInicial;

        public Mov_No_ContablilizadosDataSource Mov_No_Contablilizados;

        public Mov_ContabilizadosDataSource Mov_Contabilizados;

        /// <summary>
        /// The handlers below read component and data source fields such as Text19, Cartola and
        /// DatosMiBanco, so they rely on InitializeComponent having run first.
        /// </summary>
        public Report()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the fixed report title; the trailing "\r\n" adds a line break after the words
        /// inside the text box.
        /// </summary>
        public void Text5__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Concilación Bancaria\r\n";
        }

        public void Text1__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Shows the nombre_fantasia column of sp_Registro_Sel, turned into text by the
            // report's ToString helper for the sender component.
            e.Value = this.ToString(sender, this.sp_Registro_Sel.nombre_fantasia, true);
        }

        public void Text19__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Today goes through CheckExcelValue and then Text19's own TextFormat, so how the date
            // looks is set by that format, not by this handler.
            e.Value = this.Text19.TextFormat.Format(this.CheckExcelValue(sender, this.Today));
        }

        public void Text13__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The bank description gets a trailing line break appended before it is checked and
            // formatted.
            e.Value = this.Text13.TextFormat.Format(this.CheckExcelValue(sender, this.DatosMiBanco.descripcion + "\r\n"));
        }

        public void Text14__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The string is joined before formatting, so Text14's TextFormat receives a finished
            // string such as "4 / " plus the year, not two numbers.
            e.Value = this.Text14.TextFormat.Format(this.CheckExcelValue(sender, this.Mes + " / " + this.Agno));
        }

        public void Text26__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The value is only a page-number placeholder here; StoreToPrinted keeps it on the
            // rendered component so that Text26_GetValue_End can supply the real "page N of M"
            // text once the total page count is known.
            e.Value = "#%#{PageNofM}";
            e.StoreToPrinted = true;
        }

        public String Text26_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            // Runs after rendering and returns PageNofM as text, replacing the placeholder stored
            // by Text26__GetValue.
            return this.ToString(sender, this.PageNofM, true);
        }

        public void Text36__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Prints the current time, formatted through Text36's TextFormat like Text19 does for
            // the date.
            e.Value = this.Text36.TextFormat.Format(this.CheckExcelValue(sender, this.Time));
        }

        public void GroupHeaderBand1__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            // The group key is Cartola.orden, so a new group and a new header begin each time
            // orden changes between consecutive rows.
            e.Value = this.Cartola.orden;
        }

        private void GroupHeaderBand1_Conditions(object sender, EventArgs e)
        {
            // The header stays as designed only when orden is 6 or 9. For orden 3, both
            // inequalities hold, so it gets a transparent background, a cloned border with no
            // sides, and Enabled false. For orden 6, the second test fails and nothing changes.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) != 9 && (decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) != 6)
            {
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }

        private void Text2_Conditions(object sender, EventArgs e)
        {
            // Text2 stays visible only for orden 6, which matches its caption; any other value
            // gets red text, a transparent background, no border and Enabled false.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) != 6)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                // ApplyFont with StiConditionPermissions.All sets plain Arial 8. The following
                // lines clone the border before clearing its sides, so only the copy is altered
                // and not the Border instance the component held before.
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 8f), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }

        public void Text2__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "CHEQUES GIRADOS Y NO COBRADOS";
        }

        private void Text3_Conditions(object sender, EventArgs e)
        {
            // This works like Text2_Conditions but keeps the text only for orden 9. Because
            // GroupHeaderBand1 is enabled only for 6 or 9, an enabled header shows exactly one of
            // the two captions.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) != 9)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 8f), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }

        public void Text3__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "CHEQUES NULOS";
        }

        public void GroupHeaderBand2__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            // GroupHeaderBand2 uses the same key as GroupHeaderBand1, so both headers break on the
            // same orden changes.
            e.Value = this.Cartola.orden;
        }

        private void GroupHeaderBand2_Conditions(object sender, EventArgs e)
        {
            // The header is hidden when orden lies between 3 and 4 inclusive; because the test is
            // a decimal range, a value like 3.5 is hidden too, while orden 2 or 5 leaves the
            // header enabled.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) >= 3 && (decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) <= 4)
            {
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }

        /// <summary>
        /// Text11, Text7, Text8, Text48 and Text6 return fixed column captions; Text7's caption
        /// carries a trailing line break.
        /// </summary>
        public void Text11__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha";
        }

        public void Text7__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Cheque\r\n";
        }

        public void Text8__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Monto";
        }

        public void Text48__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Descripción";
        }

        public void Text6__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha Vcto.";
        }

        private void DataCartola_fecha_Conditions(object sender, EventArgs e)
        {
            // The three branches apply the same red, borderless, disabled look. They are tested in
            // order 7, 8, then 5 or less, so for integer codes the date cell stays visible only
            // for orden 6, 9 and above. For example, orden 4 reaches the third branch and is
            // hidden, while orden 6 matches no branch.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 7)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 8f), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 8)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 8f), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) <= 5)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 8f), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }

        public void DataCartola_fecha__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The fecha column is passed through CheckExcelValue and formatted with the cell's own
            // TextFormat.
            e.Value = this.DataCartola_fecha.TextFormat.Format(this.CheckExcelValue(sender, this.Cartola.fecha));
        }

        private void DataCartola_descripcion_Conditions(object sender, EventArgs e)
        {
            // Every branch of this handler sets Enabled true, so the description cell is never
            // hidden here, only restyled. Orden 7 gets black bold Arial 9, and orden 8 below gets
            // bold Arial 9.75.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 7)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 8)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) >= 2 && (decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) <= 4)
            {
                // For orden 2 to 4, the named style is applied in place of explicit brushes and
                // font; this branch comes before the 5 and 1 checks but does not overlap them.
                Stimulsoft.Report.Components.StiConditionHelper.Apply(sender, "DataCartola_descripcionStyle");
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 5)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == 1)
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                // Orden 1 gets the same black bold Arial 9.75 look as 5 and 8. Values that match
                // no branch, such as 6, 9 or 0, keep the cell's designed formatting.
                Stimulsoft.Report.Components.StiConditionHelper.ApplyFont(sender, new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), Stimulsoft.Report.Components.StiConditionPermissions.All);
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
        }

        public void DataCartola_descripcion__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Shows the current Cartola row's descripcion column as text through the report's
            // ToString helper.
            e.Value = this.ToString(sender, this.Cartola.descripcion, true);
        }

        public void Text9__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Shows the cheque number of the current Cartola row, converted with the same ToString
            // helper.
            e.Value = this.ToString(sender, this.Cartola.Num_Cheque, true);
        }

        #endregion StiReport Designer generated code - do not modify
    }
}
