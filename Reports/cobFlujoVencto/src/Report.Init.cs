// Reconstructed InitializeComponent for "Flujo de Vencimientos de Documentos" (the generated original is lost; only
// InitializeComponent6 in Report.Componentes.cs survives). It creates the declared components, fills the first page's header
// and footer bands (the only ones InitializeComponent6 leaves out), binds the data bands to sp_conAnalisisCtaCte,
// sets number and date formats, and hooks every handler to the component its generated name points to.
// Geometry, fonts and Text73's static text were not recoverable.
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
            this.ReportName = "Flujo de Vencimientos de Documentos";
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                this.Text17, this.Text18, this.Text19, this.Text20, this.Text21, this.Text23, this.Text25, this.Text136 });
            this.PageFooterBand1.Components.AddRange(new StiComponent[] { this.Text74, this.Text192 });
            this.Datasp_conAnalisisCtaCte.DataSourceName = "sp_conAnalisisCtaCte";
            this.DataBand1.DataSourceName = "sp_conAnalisisCtaCte";
            this.DataBand2.DataSourceName = "sp_conAnalisisCtaCte";
            foreach (StiText t in new StiText[] {
                Text13, Text15, Text26, Text27, Text33, Text34, Text35, Text36, Text37, Text41, Text43, Text67, Text72, Text75, Text76,
                Text78, Text79, Text80, Text81, Text82, Text83, Text84, Text85, Text86, Text87, Text88, Text89, Text90, Text91, Text92,
                Text93, Text95, Text96, Text99, Text100, Text101, Text102, Text103, Text104, Text105, Text106, Text107, Text108, Text109,
                Text110, Text111, Text112, Text114, Text115, Text116, Text117, Text118, Text119, Text120, Text122, Text123, Text124,
                Text125, Text126, Text127, Text128, Text137, Text138, Text142, Text159, Text160, Text161, Text162, Text163, Text164,
                Text165, Text166, Text167, Text168, Text169, Text170, Text171, Text172, Text176, Text177, Text178, Text179, Text180,
                Text181, Text182, Text184, Text185, Text186, Text187, Text188, Text189, Text190, Text195, Text196, Text197, Text198 })
                t.TextFormat = new StiFormatService("#,##0");
            foreach (StiText t in new StiText[] { Text3, Text7, Text19, Text23, Text28, Text65, Text130, Text132, Text140, Text155 })
                t.TextFormat = new StiFormatService("dd-MM-yyyy");
            this.InitializeComponent6();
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
