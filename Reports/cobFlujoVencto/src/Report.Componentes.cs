/*
 * Builds the band layout of a Stimulsoft report with three pages and wires up the two SQL data
 * sources that feed it. InitializeComponent6 clears each band's child list and refills it with
 * text components that were created elsewhere. It then fills each page with its bands and replaces
 * the report's page list with those three pages. Next it declares the columns and parameters of
 * two stored-procedure sources, registers them and a SQL database connection in the report
 * dictionary, and subscribes to their Connecting events. The two handlers copy the report's
 * current variable values into the command parameters, so they rely on this setup having run
 * first.
 */
using Stimulsoft.Base;
using Stimulsoft.Report.BarCodes;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.Table;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Reports
{
    public partial class Report : Stimulsoft.Report.StiReport
    {
        /// <summary>
        /// Links existing objects into a tree and creates only data columns, parameters and the
        /// database entry. Every band, text and data source it names must already exist. Each
        /// collection is cleared before AddRange, so calling the method again rebuilds the same
        /// tree rather than appending duplicate children.
        /// </summary>
        public void InitializeComponent6()
        {
            //
            // GroupHeaderBand1
            // 
            this.GroupHeaderBand1.Components.Clear();
            // GroupHeaderBand1 gets a single text component, while GroupHeaderBand2 below gets
            // three. Each Clear/AddRange pair fixes exactly which texts belong to that band.
            this.GroupHeaderBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text22});
            // 
            // GroupHeaderBand2
            // 
            this.GroupHeaderBand2.Components.Clear();
            this.GroupHeaderBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text68,
            this.Text70,
            this.Text71});
            // 
            // HeaderBand1
            // 
            this.HeaderBand1.Components.Clear();
            // Texts of the first page's header band. Adding a text here makes it print with this
            // band. Removing it detaches it from the page even though the text object itself still
            // exists.
            this.HeaderBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text46,
            this.Text47,
            this.Text48,
            this.Text52,
            this.Text53,
            this.Text54,
            this.Text55,
            this.Text56,
            this.Text60,
            this.Text61,
            this.Text11,
            this.Text64,
            this.Text32,
            this.Text133});
            // 
            // Datasp_conAnalisisCtaCte
            // 
            this.Datasp_conAnalisisCtaCte.Components.Clear();
            // Child texts of the band named after the sp_conAnalisisCtaCte source. Moving a text
            // between bands changes where it prints, not what it shows.
            this.Datasp_conAnalisisCtaCte.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text49,
            this.Text30,
            this.Text31,
            this.Text33,
            this.Text34,
            this.Text35,
            this.Text36,
            this.Text37,
            this.Text41,
            this.Text43,
            this.Text15,
            this.Text131,
            this.Text140,
            this.Text28});
            // 
            // GroupFooterBand2
            // 
            this.GroupFooterBand2.Components.Clear();
            // GroupFooterBand2 is filled before GroupFooterBand1, the reverse of the header order
            // above. The same inner-first pattern repeats on the other two pages.
            this.GroupFooterBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text73,
            this.Text72,
            this.Text76,
            this.Text81,
            this.Text83,
            this.Text89,
            this.Text92,
            this.Text95,
            this.Text26,
            this.Text199});
            // 
            // GroupFooterBand1
            // 
            this.GroupFooterBand1.Components.Clear();
            // Footer texts for GroupFooterBand1, which pairs with GroupHeaderBand1.
            this.GroupFooterBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text97,
            this.Text75,
            this.Text79,
            this.Text82,
            this.Text87,
            this.Text90,
            this.Text93,
            this.Text96,
            this.Text27});
            // 
            // ReportSummaryBand2
            // 
            this.ReportSummaryBand2.Components.Clear();
            // Texts for the first page's report summary band.
            this.ReportSummaryBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text98,
            this.Text99,
            this.Text100,
            this.Text101,
            this.Text105,
            this.Text106,
            this.Text107,
            this.Text108,
            this.Text13});
            // 
            // Por_Documento
            // 
            this.Por_Documento.Components.Clear();
            // The first page holds nine bands: page header, page footer, two group headers, a
            // header, the record band, two group footers and a summary. The page footer is listed
            // second even though it closes each page, so the order here follows the kind of band,
            // not the printed order.
            this.Por_Documento.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.PageHeaderBand1,
            this.PageFooterBand1,
            this.GroupHeaderBand1,
            this.GroupHeaderBand2,
            this.HeaderBand1,
            this.Datasp_conAnalisisCtaCte,
            this.GroupFooterBand2,
            this.GroupFooterBand1,
            this.ReportSummaryBand2});
            // 
            // PageHeaderBand2
            // 
            this.PageHeaderBand2.Components.Clear();
            // The second page repeats the first page's band pattern with its own set of texts,
            // starting with its page header.
            this.PageHeaderBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text1,
            this.Text2,
            this.Text3,
            this.Text4,
            this.Text5,
            this.Text7,
            this.Text9,
            this.Text191,
            this.Text6});
            // 
            // PageFooterBand2
            // 
            this.PageFooterBand2.Components.Clear();
            // The page footer of the second page holds two texts, as does the third page's.
            this.PageFooterBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text12,
            this.Text24});
            // 
            // GroupHeaderBand3
            // 
            this.GroupHeaderBand3.Components.Clear();
            // Outer group header of the second page, with one text like GroupHeaderBand1 on the
            // first page.
            this.GroupHeaderBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text14});
            // 
            // GroupHeaderBand4
            // 
            this.GroupHeaderBand4.Components.Clear();
            // Inner group header of the second page, with three texts.
            this.GroupHeaderBand4.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text16,
            this.Text29,
            this.Text38});
            // 
            // HeaderBand2
            // 
            this.HeaderBand2.Components.Clear();
            // Column-title texts of the second page's header band.
            this.HeaderBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text42,
            this.Text45,
            this.Text50,
            this.Text51,
            this.Text57,
            this.Text58,
            this.Text59,
            this.Text63,
            this.Text44});
            // 
            // DataBand1
            // 
            this.DataBand1.Components.Clear();
            // Texts of DataBand1, the second page's record-level band.
            this.DataBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text65,
            this.Text66,
            this.Text69,
            this.Text77,
            this.Text78,
            this.Text80,
            this.Text84,
            this.Text85,
            this.Text86,
            this.Text88,
            this.Text91,
            this.Text67});
            // 
            // GroupFooterBand4
            // 
            this.GroupFooterBand4.Components.Clear();
            // GroupFooterBand4 is filled before GroupFooterBand3, keeping the inner-first footer
            // order used on the first page.
            this.GroupFooterBand4.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text102,
            this.Text103,
            this.Text104,
            this.Text109,
            this.Text110,
            this.Text111,
            this.Text112,
            this.Text94,
            this.Text129,
            this.Text137});
            // 
            // GroupFooterBand3
            // 
            this.GroupFooterBand3.Components.Clear();
            // Footer texts for GroupFooterBand3, which pairs with GroupHeaderBand3.
            this.GroupFooterBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text113,
            this.Text114,
            this.Text115,
            this.Text116,
            this.Text117,
            this.Text118,
            this.Text119,
            this.Text120,
            this.Text138});
            // 
            // ReportSummaryBand1
            // 
            this.ReportSummaryBand1.Components.Clear();
            // Summary texts for the second page.
            this.ReportSummaryBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text121,
            this.Text122,
            this.Text123,
            this.Text124,
            this.Text125,
            this.Text126,
            this.Text127,
            this.Text128,
            this.Text142});
            // 
            // Por_Rut
            // 
            this.Por_Rut.Components.Clear();
            // Assembles the second page in the same nine-band order as Por_Documento, using its
            // own bands (suffix 2 for the page and header bands, 3 and 4 for groups).
            this.Por_Rut.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.PageHeaderBand2,
            this.PageFooterBand2,
            this.GroupHeaderBand3,
            this.GroupHeaderBand4,
            this.HeaderBand2,
            this.DataBand1,
            this.GroupFooterBand4,
            this.GroupFooterBand3,
            this.ReportSummaryBand1});
            // 
            // PageHeaderBand3
            // 
            this.PageHeaderBand3.Components.Clear();
            // The third page follows the same pattern, starting with its page header texts.
            this.PageHeaderBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text39,
            this.Text40,
            this.Text130,
            this.Text193,
            this.Text10,
            this.Text132,
            this.Text134,
            this.Text135,
            this.Text8});
            // 
            // PageFooterBand3
            // 
            this.PageFooterBand3.Components.Clear();
            // Two texts in the third page's footer.
            this.PageFooterBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text139,
            this.Text141});
            // 
            // GroupHeaderBand5
            // 
            this.GroupHeaderBand5.Components.Clear();
            // Outer group header of the third page, with one text.
            this.GroupHeaderBand5.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text62});
            // 
            // GroupHeaderBand6
            // 
            this.GroupHeaderBand6.Components.Clear();
            // Inner group header of the third page, with three texts.
            this.GroupHeaderBand6.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text143,
            this.Text144,
            this.Text145});
            // 
            // HeaderBand3
            // 
            this.HeaderBand3.Components.Clear();
            // Column-title texts of the third page's header band.
            this.HeaderBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text146,
            this.Text148,
            this.Text149,
            this.Text150,
            this.Text151,
            this.Text152,
            this.Text153,
            this.Text154,
            this.Text194});
            // 
            // DataBand2
            // 
            this.DataBand2.Components.Clear();
            // Texts of DataBand2, the third page's record-level band.
            this.DataBand2.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text155,
            this.Text156,
            this.Text157,
            this.Text158,
            this.Text159,
            this.Text160,
            this.Text161,
            this.Text162,
            this.Text163,
            this.Text164,
            this.Text165,
            this.Text195});
            // 
            // GroupFooterBand6
            // 
            this.GroupFooterBand6.Components.Clear();
            // GroupFooterBand6 is filled before GroupFooterBand5, again inner-first.
            this.GroupFooterBand6.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text166,
            this.Text167,
            this.Text168,
            this.Text169,
            this.Text170,
            this.Text171,
            this.Text172,
            this.Text173,
            this.Text174,
            this.Text196});
            // 
            // GroupFooterBand5
            // 
            this.GroupFooterBand5.Components.Clear();
            // Footer texts for GroupFooterBand5, which pairs with GroupHeaderBand5.
            this.GroupFooterBand5.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text176,
            this.Text177,
            this.Text178,
            this.Text179,
            this.Text180,
            this.Text181,
            this.Text182,
            this.Text147,
            this.Text175,
            this.Text197});
            // 
            // ReportSummaryBand3
            // 
            this.ReportSummaryBand3.Components.Clear();
            // Summary texts for the third page.
            this.ReportSummaryBand3.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.Text183,
            this.Text184,
            this.Text185,
            this.Text186,
            this.Text187,
            this.Text188,
            this.Text189,
            this.Text190,
            this.Text198});
            // 
            // Por_Cuenta
            // 
            this.Por_Cuenta.Components.Clear();
            // Assembles the third page from its nine bands, in the same order as the other two
            // pages.
            this.Por_Cuenta.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
            this.PageHeaderBand3,
            this.PageFooterBand3,
            this.GroupHeaderBand5,
            this.GroupHeaderBand6,
            this.HeaderBand3,
            this.DataBand2,
            this.GroupFooterBand6,
            this.GroupFooterBand5,
            this.ReportSummaryBand3});
            // 
            // Pages
            // 
            this.Pages.Clear();
            // After this call the report has exactly these three pages in this order, because
            // Pages is cleared first. Any page added earlier is dropped.
            this.Pages.AddRange(new Stimulsoft.Report.Components.StiPage[] {
            this.Por_Documento,
            this.Por_Rut,
            this.Por_Cuenta});
            // 
            // sp_conAnalisisCtaCte
            // 
            this.sp_conAnalisisCtaCte.Columns.AddRange(new Stimulsoft.Report.Dictionary.StiDataColumn[] {
            new Stimulsoft.Report.Dictionary.StiDataColumn("cuenta", "cuenta", "cuenta", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("rut", "rut", "rut", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("dv", "dv", "dv", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("nomcte", "nomcte", "nomcte", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tipo", "tipo", "tipo", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("numero", "numero", "numero", typeof(long)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("fechaven", "fechaven", "fechaven", typeof(System.DateTime)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("glosa_linea", "glosa_linea", "glosa_linea", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("alias_doc", "alias_doc", "alias_doc", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("saldo", "saldo", "saldo", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("dias_mora", "dias_mora", "dias_mora", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo1", "tramo1", "tramo1", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo2", "tramo2", "tramo2", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo3", "tramo3", "tramo3", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo4", "tramo4", "tramo4", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo5", "tramo5", "tramo5", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("tramo6", "tramo6", "tramo6", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("NombreCuenta", "NombreCuenta", "NombreCuenta", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("vencido", "vencido", "vencido", typeof(long)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("nomdoc", "nomdoc", "nomdoc", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("codcob", "codcob", "codcob", typeof(long)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("cobrador", "cobrador", "cobrador", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("fechadoc", "fechadoc", "fechadoc", typeof(System.DateTime))});
            // Each parameter is given a name, a SqlDbType cast to int, and a size. Int parameters
            // use size 0. @ctaini, @ctafin and @fechacontrol are NVarChar with size 10. @codcob
            // and @saldo are NVarChar with size 0, and the Connecting handler fills them through
            // ToString. The names must match the indexer keys used in
            // Getsp_conAnalisisCtaCte_SqlCommand exactly.
            this.sp_conAnalisisCtaCte.Parameters.AddRange(new Stimulsoft.Report.Dictionary.StiDataParameter[] {
            new Stimulsoft.Report.Dictionary.StiDataParameter("@ctacteini", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@ctactefin", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@ctaini", (int)System.Data.SqlDbType.NVarChar, 10),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@ctafin", (int)System.Data.SqlDbType.NVarChar, 10),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@fechacontrol", (int)System.Data.SqlDbType.NVarChar, 10),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tr1", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tr2", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tr3", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tr4", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tr5", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@tipo", (int)System.Data.SqlDbType.Int, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@codcob", (int)System.Data.SqlDbType.NVarChar, 0),
            new Stimulsoft.Report.Dictionary.StiDataParameter("@saldo", (int)System.Data.SqlDbType.NVarChar, 0)});
            // Adding the source to DataSources makes it available to the report dictionary. The
            // columns declared above give the field names and CLR types the report reads from it;
            // for example, numero, vencido and codcob are long, while saldo is int.
            this.DataSources.Add(this.sp_conAnalisisCtaCte);
            // Marks this source as a stored-procedure type. Its command text is still set later,
            // in the Connecting handler.
            this.sp_conAnalisisCtaCte.Type = Stimulsoft.Report.Dictionary.StiSqlSourceType.StoredProcedure;
            // 
            // sp_Registro_Sel
            // 
            this.sp_Registro_Sel.Columns.AddRange(new Stimulsoft.Report.Dictionary.StiDataColumn[] {
            new Stimulsoft.Report.Dictionary.StiDataColumn("idcomuna", "idcomuna", "idcomuna", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("empresa", "empresa", "empresa", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("rutemp", "rutemp", "rutemp", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("digemp", "digemp", "digemp", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("diremp", "diremp", "diremp", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("regemp", "regemp", "regemp", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("ciudad", "ciudad", "ciudad", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("fonemp1", "fonemp1", "fonemp1", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("faxemp1", "faxemp1", "faxemp1", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("emaemp", "emaemp", "emaemp", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("giremp", "giremp", "giremp", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("codigo_postal", "codigo_postal", "codigo_postal", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("codigo_actividad", "codigo_actividad", "codigo_actividad", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("nombre_rep", "nombre_rep", "nombre_rep", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("rut_rep", "rut_rep", "rut_rep", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("dv_rep", "dv_rep", "dv_rep", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("giro", "giro", "giro", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("oficina_sii", "oficina_sii", "oficina_sii", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("fecha_resol", "fecha_resol", "fecha_resol", typeof(System.DateTime)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("numero_resol", "numero_resol", "numero_resol", typeof(int)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("observaciones", "observaciones", "observaciones", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("Comuna", "Comuna", "Comuna", typeof(string)),
            new Stimulsoft.Report.Dictionary.StiDataColumn("nombre_fantasia", "nombre_fantasia", "nombre_fantasia", typeof(string))});
            // The single @rutemp parameter is NVarChar with size 20 and is filled from RutEmpresa
            // when the source connects.
            this.sp_Registro_Sel.Parameters.AddRange(new Stimulsoft.Report.Dictionary.StiDataParameter[] {
            new Stimulsoft.Report.Dictionary.StiDataParameter("@rutemp", (int)System.Data.SqlDbType.NVarChar, 20)});
            // Registers the second source. The statement after it adds the SQL database to the
            // dictionary with a 200-second connect timeout in its connection string.
            this.DataSources.Add(this.sp_Registro_Sel);
            // 
            // SqlDatabase1
            // 
            this.Dictionary.Databases.Add(new Stimulsoft.Report.Dictionary.StiSqlDatabase("ConexiónPeldarexAlremex", "ConexiónPeldarexAlremex", "Connect Timeout=200;Initial Catalog=ERP_DB;Integrated Security=False;" +
                        "Password=<password>;User ID=<user>;Data Source=dbserver.example,49970;Persist Sec" +
                        "urity Info=False", false));

            // Subscribing to Connecting defers setting the command and parameters until the source
            // connects. The values therefore come from the report variables as they stand at
            // render time, not at initialization.
            this.sp_conAnalisisCtaCte.Connecting += new System.EventHandler(this.Getsp_conAnalisisCtaCte_SqlCommand);
            // Same deferred pattern for sp_Registro_Sel, which has its own handler.
            this.sp_Registro_Sel.Connecting += new System.EventHandler(this.Getsp_Registro_Sel_SqlCommand);

        }

        public void Getsp_conAnalisisCtaCte_SqlCommand(object sender, System.EventArgs e)
        {


            ((Stimulsoft.Report.Dictionary.StiSqlSource)(this.sp_conAnalisisCtaCte)).SqlCommand = "execute sp_cobFlujoVencimiento @ctacteini, @ctactefin, @ctaini, @ctafin, @fechacont" +
                    "rol, @tr1, @tr2, @tr3, @tr4, @tr5, @tipo, @codcob, @saldo\r\n";

            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@ctacteini"].ParameterValue = this.RUTINI;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@ctactefin"].ParameterValue = this.RUTFIN;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@ctaini"].ParameterValue = this.CTAINI;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@ctafin"].ParameterValue = this.CTAFIN;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@fechacontrol"].ParameterValue = this.FECINI;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tr1"].ParameterValue = this.T1;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tr2"].ParameterValue = this.T2;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tr3"].ParameterValue = this.T3;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tr4"].ParameterValue = this.T4;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tr5"].ParameterValue = this.T5;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@tipo"].ParameterValue = this.VENCIMIENTO;
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@codcob"].ParameterValue = ToString(this.CODCOB);
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_conAnalisisCtaCte)).Parameters["@saldo"].ParameterValue = ToString(this.saldo);

        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, System.EventArgs e)
        {

            ((Stimulsoft.Report.Dictionary.StiSqlSource)(this.sp_Registro_Sel)).SqlCommand = "execute sp_Registro_Sel @rutemp";
            ((Stimulsoft.Report.Dictionary.StiDataSource)(this.sp_Registro_Sel)).Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }
    }
}
