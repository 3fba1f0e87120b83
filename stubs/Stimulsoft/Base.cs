// Stand-in for Stimulsoft Reports (not the vendor's code): drawing helpers the reports' condition handlers touch,
// plus one placeholder type per namespace that the program imports but does not use.
using System;
using System.Drawing;

namespace Stimulsoft.Base.Drawing
{
    public abstract class StiBrush { }

    public class StiSolidBrush : StiBrush
    {
        public Color Color;
        public StiSolidBrush(Color color) { Color = color; }
    }

    [Flags]
    public enum StiBorderSides { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }

    public class StiBorder : ICloneable
    {
        public StiBorderSides Side { get; set; }
        public object Clone() { return MemberwiseClone(); }
    }
}

namespace Stimulsoft.Base { internal class NamespaceMarker { } }
namespace Stimulsoft.Base.Json { internal class NamespaceMarker { } }
namespace Stimulsoft.Base.SerializingHelper { internal class NamespaceMarker { } }
namespace Stimulsoft.Controls { internal class NamespaceMarker { } }
namespace Stimulsoft.Controls.Win.DotNetBar { internal class NamespaceMarker { } }
namespace Stimulsoft.Data { internal class NamespaceMarker { } }
namespace Stimulsoft.DataVisualization { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.BarCodes { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Chart { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Components.Table { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Dialogs { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Engine { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Export { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Options { internal class NamespaceMarker { } }
namespace Stimulsoft.Report.Print { public class StiPrinterSettings { } }
