/*
 * Two setup helpers for the process: one copies the NMATH_LICENSE_KEY environment variable into
 * the NMath configuration, and the other switches a non-English culture to en-US.
 */
using System;
using System.Globalization;
using CenterSpace.NMath.Core;

namespace TACLibrary
{
    public static class Utils
    {
        public static void SetNMATHLicenseKey()
        {
            // If the variable is unset, the key becomes null.
            NMathConfiguration.LicenseKey = Environment.GetEnvironmentVariable("NMATH_LICENSE_KEY");
        }

        public static void SetDefaultCultureToEnglishIfNeeded()
        {
            // Any English culture, such as en-GB, is left as it is.
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName != "en")
            {
                var english = new CultureInfo("en-US");
                CultureInfo.CurrentCulture = english;
                // Setting the default thread culture as well means other threads that have not set
                // their own culture also use en-US.
                CultureInfo.DefaultThreadCurrentCulture = english;
            }
        }
    }
}
