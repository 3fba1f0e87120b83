namespace Finanzas
{
    // Stands in for the designer-generated class of the missing CrpListaUsuariosCobranzas.rpt (built only by CachedCrpListaUsuariosCobranzas).
    public class CrpListaUsuariosCobranzas : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
    }
}
