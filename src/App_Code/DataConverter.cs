using System;
using System.Globalization;

namespace EvreTix.Common
{
    /// <summary>Turns page input and database values into numbers; null, empty or unparsable input gives 0.</summary>
    public static class DataConverter
    {
        public static int CLng(object input)
        {
            int result;
            int.TryParse(Convert.ToString(input, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static double CDouble(object input)
        {
            double result;
            double.TryParse(Convert.ToString(input, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
