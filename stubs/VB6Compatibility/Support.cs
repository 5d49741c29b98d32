// Stand-in for Microsoft.VisualBasic.Compatibility (the VB6 compatibility library of the .NET
// Framework), which Mono does not ship: only VB6.Support.Format, with the VB6 date format codes
// (d dd ddd dddd, m mm mmm mmmm - minutes after h, n nn, yy yyyy, h hh, s ss, AM/PM); any other
// value is formatted as Strings.Format does.
using System;
using System.Globalization;
using System.Text;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public static class Support
    {
        /// <summary>
        /// dayOfWeek and weekOfYear are ignored here. VB6 uses them for w and ww, which this stub
        /// copies literally.
        /// </summary>
        public static string Format(object expression, string style = "", FirstDayOfWeek dayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear weekOfYear = FirstWeekOfYear.Jan1)
        {
            if (!(expression is DateTime) || string.IsNullOrEmpty(style))
                return Strings.Format(expression, style);
            DateTime d = (DateTime)expression;
            CultureInfo c = CultureInfo.CurrentCulture;
            StringBuilder sb = new StringBuilder();
            bool afterHour = false;
            int i = 0;
            while (i < style.Length)
            {
                char ch = style[i];
                int n = 1;
                while (i + n < style.Length && char.ToLowerInvariant(style[i + n]) == char.ToLowerInvariant(ch))
                    n++;
                switch (char.ToLowerInvariant(ch))
                {
                    case 'd':
                        sb.Append(n == 1 ? d.Day.ToString(c) : n == 2 ? d.ToString("dd", c) : n == 3 ? d.ToString("ddd", c) : d.ToString("dddd", c));
                        break;
                    case 'm':
                        if (afterHour && n <= 2)
                            sb.Append(n == 1 ? d.Minute.ToString(c) : d.ToString("mm", c));
                        else
                            sb.Append(n == 1 ? d.Month.ToString(c) : n == 2 ? d.ToString("MM", c) : n == 3 ? d.ToString("MMM", c) : d.ToString("MMMM", c));
                        break;
                    case 'n':
                        sb.Append(n == 1 ? d.Minute.ToString(c) : d.ToString("mm", c));
                        break;
                    case 'y':
                        // A single y gives the two-digit year here, where VB6 gives the day of the
                        // year.
                        sb.Append(n <= 2 ? d.ToString("yy", c) : d.ToString("yyyy", c));
                        break;
                    case 'h':
                        // Hours are always 24-hour here, where VB6 uses the 12-hour clock once
                        // AM/PM is in the style.
                        sb.Append(n == 1 ? d.Hour.ToString(c) : d.ToString("HH", c));
                        break;
                    case 's':
                        sb.Append(n == 1 ? d.Second.ToString(c) : d.ToString("ss", c));
                        break;
                    case 'a':
                        if (string.Compare(style, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            sb.Append(d.Hour < 12 ? "AM" : "PM");
                            n = 5;
                        }
                        else
                            sb.Append(style, i, n);
                        break;
                    default:
                        sb.Append(style, i, n);
                        break;
                }
                char lower = char.ToLowerInvariant(ch);
                if (lower == 'h')
                    afterHour = true;
                else if (lower != ':' && lower != ' ' && lower != 'm')
                    afterHour = false;
                i += n;
            }
            return sb.ToString();
        }
    }
}
