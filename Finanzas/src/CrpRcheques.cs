namespace Finanzas
{
    // Stands in for the designer-generated class of the missing CrpRcheques.rpt (built only by CachedCrpRcheques).
    public class CrpRcheques : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
    }
}
