// Stand-in for the maker's PrixusUtiles/PeldarexUtiles helper library (one library under two names):
// amount formatters that turn a culture-formatted amount into the plain text SQL takes.
using System.Globalization;

namespace PrixusUtiles
{
    public static class DefaultValuesExtensions
    {
        public static string F2_FormattedValue(this string valor) => Formatear(valor, "0.00");

        public static string F0_FormattedValue(this string valor) => Formatear(valor, "0");

        public static string F2_FormattedValue(this decimal valor) => valor.ToString("0.00", CultureInfo.InvariantCulture);

        public static string F0_FormattedValue(this decimal valor) => valor.ToString("0", CultureInfo.InvariantCulture);

        private static string Formatear(string valor, string formato)
        {
            decimal.TryParse(valor, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal monto);
            return monto.ToString(formato, CultureInfo.InvariantCulture);
        }
    }
}

namespace PeldarexUtiles
{
    public static class DefaultValuesExtensions
    {
        public static string F2_FormattedValue(this string valor) => PrixusUtiles.DefaultValuesExtensions.F2_FormattedValue(valor);

        public static string F0_FormattedValue(this string valor) => PrixusUtiles.DefaultValuesExtensions.F0_FormattedValue(valor);
    }
}

namespace PeldarexUtiles.Finanzas { internal static class NamespaceMarker { } }
namespace PeldarexUtiles.DatosServidor { internal static class NamespaceMarker { } }
