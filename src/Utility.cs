using System;
using System.Globalization;


namespace LANNOTRA
{
    public class Utility
    {
        //Text to float (invariant culture), 0 for text that is not a number
        public static float Str2Float(string str)
        {
            float value = 0;
            // TryParse sets value to 0 on failure, so null, empty or non-numeric text gives 0
            float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }
}
