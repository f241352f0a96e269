using System;
using System.Globalization;

namespace GWOPConversion
{
    /// <summary>
    /// Zamiana kwot i dat na tekst zapisywany w xmlu i z powrotem,
    /// niezależnie od ustawień regionalnych komputera.
    /// </summary>
    public class CConvert
    {
        /// <summary>
        /// Dates are written without time of day, so a saved value always reads back at midnight.
        /// </summary>
        private const string FORMAT_DATY = "yyyy-MM-dd";

        /// <summary>
        /// Invariant culture always writes a dot and no grouping, e.g. 1234.50m becomes "1234.50".
        /// </summary>
        public static string DecimalToString(decimal wartosc)
        {
            return wartosc.ToString(CultureInfo.InvariantCulture);
        }

        public static decimal StringToDecimal(string tekst)
        {
            // Null and empty text both read as 0. Other text that does not parse throws
            // FormatException.
            if (String.IsNullOrEmpty(tekst)) { return 0; }
            // NumberStyles.Number also accepts a comma thousands separator and surrounding spaces,
            // so "1,234.5" reads as 1234.5.
            return Decimal.Parse(tekst, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Pusta kwota zapisywana jest jako pusty tekst.
        /// </summary>
        public static string NullableDecimalToString(decimal? wartosc)
        {
            if (wartosc == null) { return ""; }
            return DecimalToString((decimal)wartosc);
        }

        public static decimal? StringToNullableDecimal(string tekst)
        {
            // Checked here so that empty text gives null, not the 0 that StringToDecimal would
            // return.
            if (String.IsNullOrEmpty(tekst)) { return null; }
            return StringToDecimal(tekst);
        }

        /// <summary>
        /// Pusta data zapisywana jest jako pusty tekst.
        /// </summary>
        public static string NullableDateToString(DateTime? data)
        {
            if (data == null) { return ""; }
            return ((DateTime)data).ToString(FORMAT_DATY, CultureInfo.InvariantCulture);
        }

        public static DateTime? StringToNullableDate(string tekst)
        {
            if (String.IsNullOrEmpty(tekst)) { return null; }
            // Only a four-digit year with two-digit month and day is accepted. Any other form
            // throws FormatException.
            return DateTime.ParseExact(tekst, FORMAT_DATY, CultureInfo.InvariantCulture);
        }
    }
}
