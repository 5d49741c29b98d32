/*
 * Static checks used for user input: a rough shape test for mail addresses, an absolute-URI test
 * for web sites, and a date parser that tries a fixed list of cultures in order and returns the
 * first successful parse.
 */
namespace TorvoZo.ApplicationBase
{
    #region Using

    using System;
    using System.Diagnostics;
    using System.Globalization;
    
    #endregion

    public class FormatHelper
    {
        public static bool IsMailFormatValid(string eMailAddress)
        {
            bool eMailAddressFormatIsValid;
            if (eMailAddress.Length >= 3)
            {
                int atCharCount = 0;
                for (int characterPosition = 0; characterPosition < eMailAddress.Length; characterPosition++)
                {
                    if (eMailAddress[characterPosition] == '@')
                    {
                        atCharCount++;

                        if (characterPosition == 0 || characterPosition == eMailAddress.Length - 1)
                        {
                            return false;
                        }
                        else
                        {
                            // Returns at once for a doubled "@@" without finishing the scan.
                            if (eMailAddress[characterPosition - 1] == '@' || eMailAddress[characterPosition + 1] == '@')
                            {
                                return false;
                            }
                        }
                    }
                }

                if (atCharCount == 1)
                {
                    eMailAddressFormatIsValid = true;
                }
                else
                {
                    eMailAddressFormatIsValid = false;
                }
            }
            else
            {
                eMailAddressFormatIsValid = false;
            }
            return eMailAddressFormatIsValid;
        }

        public static bool IsWebSiteFormatValid(string webSite)
        {
            try
            {
                // The Uri(string) constructor accepts only absolute URIs, so a string with no
                // scheme throws and yields false; null also throws and is caught here.
                new System.Uri(webSite);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        public static DateTime ParseDateTimeFromSupportedCultures(string dateString)
        {
            DateTime result;

            // Order matters: the first culture that parses wins, so an ambiguous numeric day/month
            // string is read day-first because de-DE is tried before en-US.
            var tryCultures = new CultureInfo[] { 
                CultureInfo.CreateSpecificCulture("de-DE"), 
                CultureInfo.CreateSpecificCulture("en-US"), 
                CultureInfo.CreateSpecificCulture("fr-FR"), 
                CultureInfo.CreateSpecificCulture("it-IT"), 
                CultureInfo.CreateSpecificCulture("pl-PL"), 
                CultureInfo.CreateSpecificCulture("ja-JP"), 
                CultureInfo.CreateSpecificCulture("ru-RU"), 
                CultureInfo.CreateSpecificCulture("cs-CZ") };

            foreach (var provider in tryCultures)
            {
                try
                {
                    result = DateTime.Parse(dateString, provider);
                    return result;
                }
                catch
                {
                    // Nothing to do
                }
            }

            // Reached only when every culture in the list failed to parse the string.
            throw new FormatException("String was not recognized as a valid DateTime for the given cultures.");
        }
    }
}
