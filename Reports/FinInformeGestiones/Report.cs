// Report "Informe Gestiones" (Informes/FinInformeGestiones.dll), run by FrmMenuprincipal.Informe(5) from
// FrmInformeGestiones: the collection actions (cobGestion) whose commitment date falls between fecini and fecfin, of
// client rut, commitment type compromiso (kept in cobGestion.cheque), action type gestion and collector cobrador
// (0 or '0' for all), by collector.
using System;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Reports
{
    /// <summary>
    /// Lists the cobGestion entries whose commitment date lies between fecini and fecfin, filtered
    /// by client, commitment, action type and collector, and grouped by collector. The public
    /// fields must be set before rendering, because GetGestiones_SqlCommand copies them into the
    /// query parameters when the source connects.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport
    {
        public string RutEmpresa;

        public int rut;

        public DateTime fecini;

        public DateTime fecfin;

        public string compromiso;

        public int gestion;

        public int cobrador;

        public StiPage Page1;

        public StiPageHeaderBand PageHeaderBand1;

        public StiHeaderBand HeaderBand1;

        public StiGroupHeaderBand GroupHeaderBand1;

        public StiDataBand DataBand1;

        public StiSqlSource sp_Registro_Sel;

        public StiSqlSource Gestiones;

        public Report()
        {
            this.InitializeComponent();
        }

        public void GroupHeaderBand1__GetValue(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
        {
            e.Value = this.Gestiones["cobrador"];
        }

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            this.sp_Registro_Sel.Parameters["@rutemp"].ParameterValue = this.RutEmpresa;
        }

        /// <summary>
        /// DATEDIFF by day ignores the time of day, so both ends are inclusive: a fechacom at 08:00
        /// on the fecini date still passes. A rut, gestion or cobrador of 0, or a compromiso of ''
        /// or '0', turns that filter off. A null compromiso is sent as ''.
        /// </summary>
        public void GetGestiones_SqlCommand(object sender, EventArgs e)
        {
            this.Gestiones.Parameters["@fecini"].ParameterValue = this.fecini;
            this.Gestiones.Parameters["@fecfin"].ParameterValue = this.fecfin;
            this.Gestiones.Parameters["@rut"].ParameterValue = this.rut;
            this.Gestiones.Parameters["@compromiso"].ParameterValue = this.compromiso ?? "";
            this.Gestiones.Parameters["@gestion"].ParameterValue = this.gestion;
            this.Gestiones.Parameters["@cobrador"].ParameterValue = this.cobrador;
        }

        private void InitializeComponent()
        {
            this.ReportName = "Informe Gestiones";
            this.Dictionary.Databases.Add(new StiSqlDatabase("CONECCIONAPRIXUS", "CONECCIONAPRIXUS", "", false));
            this.sp_Registro_Sel = new StiSqlSource("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "execute sp_Registro_Sel @rutemp", true, false, 30);
            this.sp_Registro_Sel.Parameters.Add(new StiDataParameter("@rutemp", (int)SqlDbType.NVarChar, 20));
            this.Gestiones = new StiSqlSource("CONECCIONAPRIXUS", "Gestiones", "Gestiones", @"SELECT g.cobrador, ISNULL(cb.nomcob, '') AS nomcob, g.fechacom,
CONVERT(nvarchar(12), g.rut) + '-' + ISNULL(c.digcte, '') AS rutdv, ISNULL(c.nomcte, '') AS nomcte, g.numero,
ISNULL(t.descripcion, '') AS tipogestion, ISNULL(cm.descripcion, '') AS compromiso, g.glosa, g.estado
FROM cobGestion g LEFT JOIN conCtacte c ON c.rutcte = g.rut LEFT JOIN cobTipoGestion t ON t.codigo = g.tipogestion
LEFT JOIN cobCompromisos cm ON cm.codCompromiso = CONVERT(nvarchar(10), g.cheque) LEFT JOIN cobCobradores cb ON cb.codcob = g.cobrador
WHERE DATEDIFF(day, @fecini, g.fechacom) >= 0 AND DATEDIFF(day, g.fechacom, @fecfin) >= 0 AND (@rut = 0 OR g.rut = @rut)
AND (@compromiso IN ('', '0') OR CONVERT(nvarchar(10), g.cheque) = @compromiso) AND (@gestion = 0 OR g.tipogestion = @gestion)
AND (@cobrador = 0 OR g.cobrador = @cobrador)
ORDER BY g.cobrador, g.fechacom, g.id", true, false, 30);
            this.Gestiones.Parameters.AddRange(new StiDataParameter[] {
                new StiDataParameter("@fecini", (int)SqlDbType.DateTime, 0),
                new StiDataParameter("@fecfin", (int)SqlDbType.DateTime, 0),
                new StiDataParameter("@rut", (int)SqlDbType.Int, 0),
                new StiDataParameter("@compromiso", (int)SqlDbType.NVarChar, 10),
                new StiDataParameter("@gestion", (int)SqlDbType.Int, 0),
                new StiDataParameter("@cobrador", (int)SqlDbType.Int, 0) });
            this.DataSources.Add(this.sp_Registro_Sel);
            this.DataSources.Add(this.Gestiones);
            this.sp_Registro_Sel.Connecting += new EventHandler(this.Getsp_Registro_Sel_SqlCommand);
            this.Gestiones.Connecting += new EventHandler(this.GetGestiones_SqlCommand);

            this.PageHeaderBand1 = new StiPageHeaderBand { Name = "PageHeaderBand1" };
            this.PageHeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text1", Text = "{sp_Registro_Sel.nombre_fantasia}" },
                new StiText { Name = "Text2", Text = "Informe Gestiones" },
                new StiText { Name = "Text3", Text = "Desde {fecini:dd-MM-yyyy} Hasta {fecfin:dd-MM-yyyy}" } });
            this.HeaderBand1 = new StiHeaderBand { Name = "HeaderBand1" };
            this.HeaderBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text4", Text = "Fecha Compromiso" },
                new StiText { Name = "Text5", Text = "Rut" },
                new StiText { Name = "Text6", Text = "Nombre" },
                new StiText { Name = "Text7", Text = "Documento" },
                new StiText { Name = "Text8", Text = "Tipo Gestión" },
                new StiText { Name = "Text9", Text = "Compromiso" },
                new StiText { Name = "Text10", Text = "Glosa" },
                new StiText { Name = "Text11", Text = "Estado" } });
            this.GroupHeaderBand1 = new StiGroupHeaderBand { Name = "GroupHeaderBand1" };
            this.GroupHeaderBand1.Components.Add(new StiText { Name = "Text12", Text = "Cobrador: {Gestiones.cobrador} {Gestiones.nomcob}" });
            this.GroupHeaderBand1.GetValue += new Stimulsoft.Report.Events.StiValueEventHandler(this.GroupHeaderBand1__GetValue);
            this.DataBand1 = new StiDataBand { Name = "DataBand1", DataSourceName = "Gestiones" };
            this.DataBand1.Components.AddRange(new StiComponent[] {
                new StiText { Name = "Text13", Text = "{Gestiones.fechacom:dd-MM-yyyy}" },
                new StiText { Name = "Text14", Text = "{Gestiones.rutdv}" },
                new StiText { Name = "Text15", Text = "{Gestiones.nomcte}" },
                new StiText { Name = "Text16", Text = "{Gestiones.numero}" },
                new StiText { Name = "Text17", Text = "{Gestiones.tipogestion}" },
                new StiText { Name = "Text18", Text = "{Gestiones.compromiso}" },
                new StiText { Name = "Text19", Text = "{Gestiones.glosa}" },
                new StiText { Name = "Text20", Text = "{Gestiones.estado}" } });
            this.Page1 = new StiPage { Name = "Page1" };
            this.Page1.Components.AddRange(new StiComponent[] { this.PageHeaderBand1, this.HeaderBand1, this.GroupHeaderBand1, this.DataBand1 });
            this.Pages.Clear();
            this.Pages.Add(this.Page1);
        }
    }
}
