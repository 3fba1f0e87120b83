/*
 * Supplies the values and conditional formatting of a Stimulsoft report's text components through
 * event handlers that the report engine calls while rendering. Fixed captions come straight from
 * string literals. Data cells read the current row of Cartola, Mov_No_Contablilizados,
 * Mov_Contabilizados and other sources and pass it through each component's TextFormat. Three
 * Conditions handlers restyle a component and enable or disable it according to Cartola.orden.
 * Totals follow a fixed cycle: a band's BeginRender resets the running sum and clears the text,
 * its Rendering event adds the current values, and its EndRender gives the component a delegate
 * that formats the finished sum.
 */
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Components;
using System;
using System.Drawing;

namespace Reports
{
    public partial class Report : Stimulsoft.Report.StiReport
    {
        /// <summary>
        /// Restyles the sender, the Text10 component, for the current Cartola row by comparing
        /// orden with fixed values. Values 6, 7 and 9 hide it, while 8, 5 and 1 show it in bold
        /// 9.75 pt Arial. Any other orden, such as 2, 3, 4, 10 or a fractional value, matches no
        /// branch, so the component keeps whatever brushes, font, border and Enabled state it
        /// already had.
        /// </summary>
        private void Text10_Conditions(object sender, EventArgs e)
        {
            // orden is converted to decimal again in every condition, and the branches are tested
            // in written order, so the first equal value wins. For orden 8 the tests for 6 and 7
            // fail and the third branch enables the box. Each branch sets text brush, background,
            // font, border and Enabled together, so a later row fully overwrites the style left by
            // an earlier row.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(6)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // ApplyFont with StiConditionPermissions.All lets the condition replace every
                    // font attribute. The border that follows is cloned before its Side is
                    // cleared, so the change lands on a new object assigned to this component and
                    // not on the border instance it held before.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(7)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // orden 7 gets black bold 9 pt text, but as with 6 and 9, Enabled is set to
                    // false.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(8)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // orden 8 is one of the three values that turn the component on; 5 and 1 below
                    // get the same bold 9.75 pt style.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(9)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // orden 9 repeats the style of orden 6 exactly: red regular 8 pt text, and the
                    // component is disabled.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(5)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // 5 and 1 are checked after 6 through 9, but since every test is an equality,
                    // that order does not change the outcome for them.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(1)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
        }
        
        /// <summary>
        /// The text is the current Cartola.monto passed through CheckExcelValue and then formatted
        /// by Text10's own TextFormat. Text4 below builds the same value with its own format.
        /// </summary>
        public void Text10__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text10.TextFormat.Format(
            CheckExcelValue(sender, Cartola.monto));
        }
        
        /// <summary>
        /// Text4 is shown only when orden is exactly 7, in black bold 9 pt text. Every orden below
        /// 6 or above 7 hides it with red regular 8 pt text. orden 6, or a value strictly between 6
        /// and 7 such as 6.5, falls through both tests and leaves the component as it was.
        /// </summary>
        private void Text4_Conditions(object sender, EventArgs e)
        {
            // With orden 7 this branch is taken first. The range test below would not match 7 in
            // any case, because 7 is neither below 6 nor above 7.
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(7)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = true;
            }
            else if (((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) < ((decimal)(6))) || ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) > ((decimal)(7))))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // Each side of the || calls ChangeType separately. For orden 3 the first
                    // comparison is already true, so the second is not evaluated.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }
        
        public void Text4__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text4.TextFormat.Format(
            CheckExcelValue(sender, Cartola.monto));
        }
        
        /// <summary>
        /// Text12 has three branches: orden 7, orden 8, and orden 5 or lower. Every one applies the
        /// same red regular 8 pt style and sets Enabled to false, so no branch here enables the
        /// component. orden 6, or any value above 8 such as 9, matches nothing and leaves the
        /// current state.
        /// </summary>
        private void Text12_Conditions(object sender, EventArgs e)
        {
            if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(7)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) == ((decimal)(8)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
            else if ((decimal)ChangeType(this.Cartola.orden, typeof(decimal), true) <= ((decimal)(5)))
            {
                ((Stimulsoft.Report.Components.IStiTextBrush)sender).TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Red);
                ((Stimulsoft.Report.Components.IStiBrush)sender).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Transparent);
                {
                    // The <= test catches 5 and every smaller value, including 0 and negatives, in
                    // one branch.
                    StiConditionHelper.ApplyFont(sender, new Font("Arial", 8f, FontStyle.Regular), StiConditionPermissions.All);
                }
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border = (Stimulsoft.Base.Drawing.StiBorder)((Stimulsoft.Report.Components.IStiBorder)sender).Border.Clone();
                ((Stimulsoft.Report.Components.IStiBorder)sender).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)sender).Enabled = false;
            }
        }
        
        /// <summary>
        /// Shows Cartola.fecha2 formatted by Text12's TextFormat, after passing it through
        /// CheckExcelValue.
        /// </summary>
        public void Text12__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text12.TextFormat.Format(
            CheckExcelValue(sender, Cartola.fecha2));
        }
        /// <summary>
        /// Each time the Principal component finishes printing, the Saldo field goes back to 0.
        /// Whatever reads it next starts from zero instead of the amount built up before.
        /// </summary>
        public void Principal_AfterPrint(object sender, EventArgs e)
        {
            this.Saldo = 0;
        }
        
        public void Text15__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The caption ends with CR LF, which puts a line break after the title inside the text
            // box. Text18 adds the same break after DatosMiBanco.descripcion.
            e.Value = "Analisis Contable de Conciliación\r\n";
        }
        
        public void Text16__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // nombre_fantasia comes from the current sp_Registro_Sel row and is turned into text
            // by the report's ToString overload.
            e.Value = this.ToString(sender, sp_Registro_Sel.nombre_fantasia, true);
        }
        
        public void Text17__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Today is formatted through Text17's TextFormat, so the printed date pattern is set
            // by that component and not here.
            e.Value = this.Text17.TextFormat.Format(
            CheckExcelValue(sender, Today));
        }
        
        public void Text18__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The CR LF is appended before formatting, so CheckExcelValue and TextFormat receive
            // the description with the line break already attached.
            e.Value = this.Text18.TextFormat.Format(
            CheckExcelValue(sender, DatosMiBanco.descripcion + "\r\n"));
        }
        
        public void Text20__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Mes and Agno are joined with a spaced slash before formatting; with Mes 3 and Agno 7
            // the text would be "3 / 7".
            e.Value = this.Text20.TextFormat.Format(
            CheckExcelValue(sender, Mes + " / " + Agno));
        }
        
        /// <summary>
        /// Returns tipoConcepto of the current Mov_No_Contablilizados row as the group value of
        /// GroupHeaderBand3. Stimulsoft starts a new group whenever this value changes from one row
        /// to the next, so rows with the same value that are not adjacent form separate groups.
        /// </summary>
        public void GroupHeaderBand3__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = (object)(Mov_No_Contablilizados.tipoConcepto);
        }
        
        public void Text34__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The group caption is the descTipoConcepto text of the current Mov_No_Contablilizados
            // row.
            e.Value = this.ToString(sender, Mov_No_Contablilizados.descTipoConcepto, true);
        }
        
        /// <summary>
        /// The captions from here through Text25 are fixed strings that do not depend on the
        /// current row.
        /// </summary>
        public void Text21__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha";
        }
        
        public void Text22__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Monto";
        }
        
        public void Text25__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Concepto";
        }
        
        public void Text42__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Movimientos No Contabilizados";
        }
        
        public void Text29__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // monto, fecha and nomConcepto come from the current Mov_No_Contablilizados row.
            // Numeric and date values go through CheckExcelValue and the component's TextFormat,
            // while text fields go through ToString.
            e.Value = this.Text29.TextFormat.Format(
            CheckExcelValue(sender, Mov_No_Contablilizados.monto));
        }
        
        public void Text28__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_No_Contablilizados.nomConcepto, true);
        }
        
        public void Text27__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text27.TextFormat.Format(
            CheckExcelValue(sender, Mov_No_Contablilizados.fecha));
        }
        
        public void Text32__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // The footer caption is "TOTAL " followed by the same descTipoConcepto text used in
            // the group header.
            e.Value = "TOTAL " + this.ToString(sender, Mov_No_Contablilizados.descTipoConcepto, true);
        }
        
        public void Text31__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // StoreToPrinted is set, so the expression string stored here is later replaced.
            // GroupHeaderBand3__EndRender gives Text31 the delegate Text31_GetValue_End, which
            // supplies the group total collected in Text31_Sum.
            e.Value = "#%#{Sum(GroupHeaderBand3,Mov_No_Contablilizados.monto)}";
            e.StoreToPrinted = true;
        }
        
        public string Text31_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            // Reads the accumulated Text31_Sum, converts it to decimal and formats it with
            // Text31's TextFormat. It is meant to be called after the group has rendered.
            return this.Text31.TextFormat.Format(CheckExcelValue(sender, (decimal)ChangeType((this.Text31_Sum).GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// The captions that follow head the Mov_Contabilizados section and, like the earlier ones,
        /// are plain literals.
        /// </summary>
        public void Text30__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Fecha";
        }
        
        public void Text37__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Debe";
        }
        
        public void Text38__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Haber";
        }
        
        public void Text39__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Tipo";
        }
        
        public void Text40__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Numero";
        }
        
        public void Text43__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Movimientos Solo en Contabilidad";
        }
        
        public void Text23__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Linea";
        }
        
        public void Text24__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Cuenta";
        }
        
        public void Text52__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "Descripción";
        }
        
        public void Text33__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // debe, haber, cuenta, fecha, nomTipoComprobante, numero, linea and nomCuenta all read
            // the current Mov_Contabilizados row.
            e.Value = this.Text33.TextFormat.Format(
            CheckExcelValue(sender, Mov_Contabilizados.debe));
        }
        
        public void Text35__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_Contabilizados.cuenta, true);
        }
        
        public void Text41__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text41.TextFormat.Format(
            CheckExcelValue(sender, Mov_Contabilizados.fecha));
        }
        
        public void Text44__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_Contabilizados.nomTipoComprobante, true);
        }
        
        public void Text45__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_Contabilizados.numero, true);
        }
        
        public void Text46__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_Contabilizados.linea, true);
        }
        
        public void Text47__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.Text47.TextFormat.Format(
            CheckExcelValue(sender, Mov_Contabilizados.haber));
        }
        
        public void Text53__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = this.ToString(sender, Mov_Contabilizados.nomCuenta, true);
        }
        
        public void Text49__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "TOTALES";
        }
        
        public void Text50__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            // Text50 sums debe and Text51 sums haber over the rows DataBand2 renders. Both use the
            // same store-then-replace cycle as Text31.
            e.Value = "#%#{Sum(DataBand2,Mov_Contabilizados.debe)}";
            e.StoreToPrinted = true;
        }
        
        public string Text50_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            // Converts the finished Text50_Sum to decimal and formats it; Text51_GetValue_End does
            // the same for the haber sum.
            return this.Text50.TextFormat.Format(CheckExcelValue(sender, (decimal)ChangeType((this.Text50_Sum).GetValue(), typeof(decimal), true)));
        }
        
        public void Text51__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(DataBand2,Mov_Contabilizados.haber)}";
            e.StoreToPrinted = true;
        }
        
        public string Text51_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return this.Text51.TextFormat.Format(CheckExcelValue(sender, (decimal)ChangeType((this.Text51_Sum).GetValue(), typeof(decimal), true)));
        }
        
        /// <summary>
        /// Each GroupHeaderBand3 run starts with an empty Text31_Sum and blank text, so a group
        /// total never includes amounts from the previous group. Without this reset, every total
        /// would keep growing across groups.
        /// </summary>
        public void GroupHeaderBand3__BeginRender(object sender, EventArgs e)
        {
            (this.Text31_Sum).Init();
            ((StiSimpleText)this.Text31).TextValue = "";
        }
        
        /// <summary>
        /// Both DataBand2 totals are reset together. If only one were reset, debe and haber would
        /// cover different sets of rows.
        /// </summary>
        public void DataBand2__BeginRender(object sender, EventArgs e)
        {
            (this.Text50_Sum).Init();
            ((StiSimpleText)this.Text50).TextValue = "";
            (this.Text51_Sum).Init();
            ((StiSimpleText)this.Text51).TextValue = "";
        }
        
        /// <summary>
        /// SetText attaches Text31_GetValue_End after the group has rendered. The total is then
        /// computed from the full Text31_Sum, not from the partial sum available when Text31 was
        /// first evaluated.
        /// </summary>
        public void GroupHeaderBand3__EndRender(object sender, EventArgs e)
        {
            ((StiSimpleText)this.Text31).SetText(new StiGetValue(this.Text31_GetValue_End));
        }
        
        /// <summary>
        /// Both end-of-band delegates are attached at once, after the DataBand2 rows have been
        /// added to the sums.
        /// </summary>
        public void DataBand2__EndRender(object sender, EventArgs e)
        {
            ((StiSimpleText)this.Text50).SetText(new StiGetValue(this.Text50_GetValue_End));
            ((StiSimpleText)this.Text51).SetText(new StiGetValue(this.Text51_GetValue_End));
        }
        
        /// <summary>
        /// Adds the current monto to Text31_Sum each time GroupHeaderBand3 raises Rendering. This
        /// runs between the Init in BeginRender and the SetText in EndRender.
        /// </summary>
        public void GroupHeaderBand3__Rendering(object sender, EventArgs e)
        {
            (this.Text31_Sum).CalcItem(Mov_No_Contablilizados.monto);
        }
        
        /// <summary>
        /// Feeds debe and haber of the current Mov_Contabilizados row into their separate sums; the
        /// two columns never share a sum object.
        /// </summary>
        public void DataBand2__Rendering(object sender, EventArgs e)
        {
            (this.Text50_Sum).CalcItem(Mov_Contabilizados.debe);
            (this.Text51_Sum).CalcItem(Mov_Contabilizados.haber);
        }
        
        /// <summary>
        /// When ReportWordsToEnd finishes rendering, Text26 receives the Text26_GetValue_End
        /// delegate. This is the same late-value pattern used for Text31, Text50 and Text51.
        /// </summary>
        public void ReportWordsToEnd__EndRender(object sender, EventArgs e)
        {
            ((StiSimpleText)this.Text26).SetText(new StiGetValue(this.Text26_GetValue_End));
        }
    }
}
