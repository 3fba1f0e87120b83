/*
 * Implements ICachedReport so the Crystal Reports cache layer can build and cache CrpRcheques
 * report instances. The cache settings are fixed: each getter returns a constant and every setter
 * discards its value. CreateReport hands each new report this component's Site, and no
 * request-specific cache key is supplied.
 */
namespace Finanzas
{
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using System.Windows.Forms;
    using CrystalDecisions.Shared;
    using System.Drawing;
    using System;
    using System.Resources;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Runtime.CompilerServices;
    
  
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrpRcheques : System.ComponentModel.Component, ICachedReport
    {


        public CachedCrpRcheques()
        {
        }


        /// <summary>
        /// Always true; assigning it has no effect because the setter is empty.
        /// </summary>
        public virtual bool IsCacheable
        {
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            set
            {
            }
        }


        /// <summary>
        /// Always false; the setter ignores any assigned value.
        /// </summary>
        public virtual bool ShareDBLogonInfo
        {
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            set
            {
            }
    }


        /// <summary>
        /// Fixed at the shared default timeout; assignments are ignored.
        /// </summary>
        public virtual System.TimeSpan CacheTimeOut
        {
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            set
            {
            }
    }


        public virtual ReportDocument CreateReport()
    {
        CrpRcheques oRpt = new CrpRcheques();
            // Copies this component's Site onto the new report; it is null when the component is
            // not sited in a container.
            oRpt.Site = base.Site;
            return oRpt;
    }


        public virtual string GetCustomizedCacheKey(RequestContext request)
    {
        // Always yields null, so the cache gets no custom key from this class.
        string key;
        key = null;
        return key;
    }
}
}
