/*
 * Divides a numeric string by rate and formats it to three decimals; any parse or divide failure,
 * including rate zero, returns the input unchanged.
 */
using IntelligentPlanning;


namespace Utility
{
    public static class StringExtension
    {
        public static string ToDeicmalString(this string input,decimal rate=1)
        {
            try {

                var number = decimal.Parse(input);
                number =number / rate;
                // decimal.Round defaults to banker's rounding, so 1.0005 gives 1.000 while 1.0015
                // gives 1.002.
                var result = decimal.Round(number, 3);
                return result.ToString("0.000");
            }
            catch
            {
                return input;
            }
            
            
        }
    }
    
}
