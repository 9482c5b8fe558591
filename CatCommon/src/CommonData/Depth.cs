using System;

namespace CatCommon.CommonData
{
    /// <summary>
    /// Depth display helpers. Depths are logged in centimetres.
    /// </summary>
    public static class Depth
    {
        /// <summary>
        /// Returns the format whose registry text is given ("metres", "centimetres", "inches",
        /// "feetinches").
        /// </summary>
        /// <exception cref="ArgumentException">The text is not one of the formats.</exception>
        public static DepthFormat GetFormat(string szFormat)
        {
            foreach (DepthFormat format in Enum.GetValues(typeof(DepthFormat)))
            {
                if (GetFormatString(format) == szFormat)
                {
                    return format;
                }
            }
            throw new ArgumentException("Unknown depth format \"" + szFormat + "\"", "szFormat");
        }

        /// <summary>
        /// Returns the registry text of a format.
        /// </summary>
        public static string GetFormatString(DepthFormat format)
        {
            return format.ToString();
        }

        /// <summary>
        /// Returns the unit written straight after a depth in the given format. Feet and inches
        /// carry their own marks, so that format has none.
        /// </summary>
        public static string GetUnits(DepthFormat format)
        {
            switch (format)
            {
                case DepthFormat.metres: return "m";
                case DepthFormat.centimetres: return "cm";
                case DepthFormat.inches: return "in";
                case DepthFormat.feetinches: return string.Empty;
                default: throw new Exceptions.EnumValueNotSupportedException(format);
            }
        }

        /// <summary>
        /// Converts a depth given as centimetres text (current culture) to text in the given
        /// format: metres "0.00", centimetres "0", inches "0.0", feet and inches 4' 1". Text that
        /// is not a number is returned as it is.
        /// </summary>
        public static string ConvertToDepthFormat(string szCentimetres, DepthFormat format)
        {
            try
            {
                double dCentimetres = Convert.ToDouble(szCentimetres);

                switch (format)
                {
                    case DepthFormat.metres:
                        return (dCentimetres / 100.0).ToString("0.00");
                    case DepthFormat.centimetres:
                        return dCentimetres.ToString("0");
                    case DepthFormat.inches:
                        return (dCentimetres / 2.54).ToString("0.0");
                    case DepthFormat.feetinches:
                        int nInches = (int)Math.Round(dCentimetres / 2.54);
                        return string.Format("{0}' {1}\"", nInches / 12, nInches % 12);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("Depth.ConvertToDepthFormat", ex);
            }
            return szCentimetres;
        }
    }
}
