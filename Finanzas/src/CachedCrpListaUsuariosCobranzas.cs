/*
 * Exposes the CrpListaUsuariosCobranzas report to Crystal Reports as a cacheable report source.
 * The engine reads the caching properties, calls CreateReport when it needs a new report document,
 * and asks GetCustomizedCacheKey for a key. The setters ignore assigned values, so these settings
 * cannot change.
 */
namespace Finanzas {
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrpListaUsuariosCobranzas : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedCrpListaUsuariosCobranzas() {
        }
        
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                // Uses the library's default cache lifetime.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            CrpListaUsuariosCobranzas rpt = new CrpListaUsuariosCobranzas();
            // The new report gets this component's Site, so it shares the same host container.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            // Returns null for every request, so no custom key is supplied.
            string key = null;
            return key;
        }
    }
}
