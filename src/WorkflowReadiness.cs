/*
 * Gives Persian display names for the three model roles, passing any other value through, and
 * parses period text into a positive, finite number.
 */
using System.Globalization;

namespace ControlEtabs
{
    internal static class WorkflowReadiness
    {
        public static string RoleName(string source)
        {
            switch (source)
            {
                case "Lateral": return "مدل جانبی";
                case "Period": return "مدل پریود";
                case "Drift": return "مدل دریفت";
                default: return source;
            }
        }

        // A positive period in seconds, written with Persian, Arabic or Latin digits.
        public static bool PositivePeriod(string text, out double value)
        {
            text = (text ?? string.Empty).Trim().Replace('٫', '.');
            // Code points 1776 and 1632 are the Persian and Arabic-Indic zeros; each of their ten
            // digits becomes ASCII, so ۱٫۵ parses as 1.5.
            for (int i = 0; i < 10; i++)
                text = text.Replace((char)(1776 + i), (char)('0' + i)).Replace((char)(1632 + i), (char)('0' + i));
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                && value > 0 && !double.IsInfinity(value);
        }
    }
}
