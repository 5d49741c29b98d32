using System;
using System.Globalization;

namespace TorvoZo.Oss.Common.Identifications
{
    public sealed class LuhnAlgorithm
    {
        private LuhnAlgorithm()
        {
        }

        /// <summary>
        /// Calculates the Luhn number for the given data.
        /// </summary>
        /// <param name="data">Data to calculate the Luhn number for.</param>
        /// <returns>The calculated Luhn number.</returns>
        public static int CalculateLuhnNumber(string data)
        {
            // Every character must be a decimal digit; anything else makes Convert.ToInt32 throw
            // FormatException.
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException("data", "data must not be null or empty string!");
            }

            int luhnNumber = 0;

            // avoid an uneven length of data-string
            if (data.Length % 2 == 0)
            {
                // Prepending '0' leaves the value unchanged but makes the length odd. The
                // rightmost digit then sits at an even index and is doubled, as when computing a
                // check digit for a payload.
                data = '0' + data;
            }

            // sum up all data
            int luhnNumberBuffer = 0;
            // Example: "7992739871" becomes "07992739871". Doubling every second digit from the
            // right and adding digit sums gives a total of 67.
            for (int i = data.Length - 1; i >= 0; i--)
            {
                // every second digit, starting with the last one
                if ((i + 1) % 2 == 1)
                {
                    // multiply each second digit by two, 
                    int value = Convert.ToInt32(data[i].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) * 2;
                    
                    // add all separated numbers.
                    // if result of multiply is greater than 9 then separate the number.
                    if (value >= 10)
                    {
                        string sValue = value.ToString(CultureInfo.InvariantCulture);
                        // A doubled digit is at most 18, so two digits are enough: 8 * 2 = 16
                        // becomes 1 + 6 = 7.
                        value = Convert.ToInt32(sValue[0].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) + Convert.ToInt32(sValue[1].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    }

                    luhnNumberBuffer += value;
                }
                // every second digit
                else
                {
                    int value = Convert.ToInt32(data[i].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    luhnNumberBuffer += value;
                }
            }

            // calculate the luhn number
            luhnNumber = ((luhnNumberBuffer / 10 + 1) * 10 - luhnNumberBuffer) % 10;

            return luhnNumber;
        }
    }
}
