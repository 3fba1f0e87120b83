// Reconstructed InitializeComponent for "Concilación Bancaria" (the generated original is lost in full). Which texts
// sit in which band follows the field order in Report.cs; within a band they are ordered like the column titles.
// It registers the database and the ten data sources with their SqlCommand handlers, binds the data bands, sets
// number and date formats, and hooks every other handler to the component its generated name points to.
// Geometry and fonts were not recoverable. Built with DECIMALES (FinConciliacionBancaria_Decimales.dll), amounts
// show two decimals.
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    public partial class Report
    {
        private void InitializeComponent()
        {
            this.CreateComponents();
            this.ReportName = "Concilación Bancaria";
            // Principal: the bank statement (Cartola), grouped twice by orden.
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] { this.Text5, this.Text1, this.Text19, this.Text13, this.Text14 });
            this.PageFooterBand1.Components.AddRange(new StiComponent[] { this.Text26, this.Text36 });
            this.GroupHeaderBand1.Components.AddRange(new StiComponent[] { this.Text2, this.Text3 });
            this.HeaderBand1.Components.AddRange(new StiComponent[] { this.Text11, this.Text48, this.Text7, this.Text8, this.Text6 });
            this.DataCartola.Components.AddRange(new StiComponent[] {
                this.DataCartola_fecha, this.DataCartola_descripcion, this.Text9, this.Text10, this.Text4, this.Text12 });
            this.Principal.Components.AddRange(new StiComponent[] {
                this.PageHeaderBand1, this.PageFooterBand1, this.GroupHeaderBand1, this.GroupHeaderBand2, this.HeaderBand1, this.DataCartola });
            // Analisis: movements not yet booked (grouped by concept type), then booked movements with Debe/Haber totals.
            this.PageHeaderBand2.Components.AddRange(new StiComponent[] { this.Text15, this.Text16, this.Text17, this.Text18, this.Text20 });
            this.GroupHeaderBand3.Components.AddRange(new StiComponent[] { this.Text34 });
            this.HeaderBand2.Components.AddRange(new StiComponent[] { this.Text21, this.Text25, this.Text22, this.Text42 });
            this.DataBand1.Components.AddRange(new StiComponent[] { this.Text27, this.Text28, this.Text29 });
            this.GroupFooterBand2.Components.AddRange(new StiComponent[] { this.Text32, this.Text31 });
            this.HeaderBand3.Components.AddRange(new StiComponent[] {
                this.Text30, this.Text39, this.Text40, this.Text23, this.Text24, this.Text52, this.Text37, this.Text38, this.Text43 });
            this.DataBand2.Components.AddRange(new StiComponent[] {
                this.Text41, this.Text44, this.Text45, this.Text46, this.Text35, this.Text53, this.Text33, this.Text47 });
            this.FooterBand2.Components.AddRange(new StiComponent[] { this.Text49, this.Text50, this.Text51 });
            this.Analisis.Components.AddRange(new StiComponent[] {
                this.PageHeaderBand2, this.GroupHeaderBand3, this.HeaderBand2, this.DataBand1, this.GroupFooterBand2, this.FooterBand1,
                this.HeaderBand3, this.DataBand2, this.FooterBand2 });
            this.Pages.Clear();
            this.Pages.AddRange(new StiPage[] { this.Principal, this.Analisis });
            this.DataCartola.DataSourceName = "Cartola";
            this.DataBand1.DataSourceName = "Mov_No_Contablilizados";
            this.DataBand2.DataSourceName = "Mov_Contabilizados";
            foreach (StiText t in new StiText[] { Text4, Text10, Text29, Text31, Text33, Text47, Text50, Text51 })
#if DECIMALES
                t.TextFormat = new StiFormatService("#,##0.00");
#else
                t.TextFormat = new StiFormatService("#,##0");
#endif
            foreach (StiText t in new StiText[] { DataCartola_fecha, Text12, Text17, Text19, Text27, Text41 })
                t.TextFormat = new StiFormatService("dd-MM-yyyy");
            this.Text36.TextFormat = new StiFormatService("dd-MM-yyyy HH:mm");
            // Data: the caller replaces this connection string (Dictionary.Databases[0]).
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Fin_SaldoInicial.Parameters.AddRange(new StiDataParameter[] {
                new StiDataParameter("@id_misbancos", (int)System.Data.SqlDbType.Int, 0),
                new StiDataParameter("@fecha", (int)System.Data.SqlDbType.DateTime, 0) });
            foreach (StiDataSource ds in new StiDataSource[] {
                sp_Registro_Sel, priSucursales, DatosMiBanco, cobMisBancos, Cartola, Meses, Anos, sp_Fin_SaldoInicial, Mov_No_Contablilizados, Mov_Contabilizados })
                this.DataSources.Add(ds);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.priSucursales.Connecting += new EventHandler(this.GetpriSucursales_SqlCommand);
            this.DatosMiBanco.Connecting += new EventHandler(this.GetDatosMiBanco_SqlCommand);
            this.cobMisBancos.Connecting += new EventHandler(this.GetcobMisBancos_SqlCommand);
            this.Cartola.Connecting += new EventHandler(this.GetCartola_SqlCommand);
            this.Meses.Connecting += new EventHandler(this.GetMeses_SqlCommand);
            this.Anos.Connecting += new EventHandler(this.GetAnos_SqlCommand);
            this.sp_Fin_SaldoInicial.Connecting += new EventHandler(this.Getsp_Fin_SaldoInicial_SqlCommand);
            this.Mov_No_Contablilizados.Connecting += new EventHandler(this.GetMov_No_Contablilizados_SqlCommand);
            this.Mov_Contabilizados.Connecting += new EventHandler(this.GetMov_Contabilizados_SqlCommand);
            this.HookHandlers();
        }

        /// <summary>Creates every page, band, text, sum, data source and setting the class declares, named after its field.</summary>
        private void CreateComponents()
        {
            foreach (FieldInfo f in typeof(Report).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.FieldType.IsAbstract || (f.FieldType.Assembly != typeof(StiReport).Assembly && !typeof(StiDataSource).IsAssignableFrom(f.FieldType))) continue;
                object o = Activator.CreateInstance(f.FieldType);
                if (o is StiComponent c) c.Name = f.Name;
                f.SetValue(this, o);
            }
        }

        /// <summary>
        /// Hooks each handler to the event its name gives: X__GetValue, X__GetToolTip, X__BeginRender, X__Rendering,
        /// X__EndRender, X_Conditions (BeforePrint) and X_AfterPrint on component X; ReportWordsToEnd__EndRender on the report.
        /// </summary>
        private void HookHandlers()
        {
            foreach (MethodInfo m in typeof(Report).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Match n = Regex.Match(m.Name, "^(.+?)(__GetValue|__GetToolTip|__BeginRender|__Rendering|__EndRender|_Conditions|_AfterPrint)$");
                if (!n.Success) continue;
                string name = n.Groups[1].Value, evName = n.Groups[2].Value == "_Conditions" ? "BeforePrint" : n.Groups[2].Value.TrimStart('_');
                object target = name == "ReportWordsToEnd" ? this : (typeof(Report).GetField(name) ?? throw new MissingFieldException("Report", name)).GetValue(this);
                EventInfo ev = target.GetType().GetEvent(evName);
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, this, m));
            }
        }
    }
}
