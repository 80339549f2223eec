using System;
using System.Collections.Generic;
using System.Globalization;

namespace clUtilities
{
    /// <summary>
    /// Error and warning messages. Each message is one line; a new one is appended to the earlier
    /// ones.
    /// </summary>
    public class cExceptions
    {
        /// <summary>
        /// Message texts by code. {0} and {1} take the two values of FormatMessage.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "W5500", "Shell-side pressure-drop method {0} is not available" },
            { "W5501", "Shell-side heat-transfer method {0} is not available" },
            { "W5901", "Shell-side pressure drop {0} is above the maximum {1}" },
            { "W5902", "Shell-side pressure drop {0} is below the minimum {1}" },
            { "W0825", "Shell-side pressure drop {0} is above the recommended maximum {1}" },
            { "W0802", "Shell-side pressure drop {0} is below the recommended minimum {1}" },
            { "W5550", "Shell-side flow rate {0} is above the maximum {1}" },
            { "W5803", "Shell nozzle velocity {0} is above the maximum {1}" },
            { "W5xxx", "Shell nozzle velocity {0} is below the minimum {1}" },
            { "W0804", "Shell nozzle velocity {0} is above the recommended maximum {1}" },
            { "W0xxx", "Shell nozzle velocity {0} is below the recommended minimum {1}" },
            { "W5019", "Cross-flow velocity {0} is above the maximum {1}" },
            { "W5720", "Cross-flow velocity {0} is below the minimum {1}" },
            { "W0038", "Cross-flow velocity {0} is above the recommended maximum {1}" },
            { "W0037", "Cross-flow velocity {0} is below the recommended minimum {1}" },
        };

        /// <summary>
        /// Sets lngErr to 500000 and appends the line "sFunction: ex.Message" to sErrMsg.
        /// </summary>
        public static void ManageError(string sFunction, Exception ex, ref long lngErr, ref string sErrMsg)
        {
            lngErr = 500000L;
            sErrMsg = AppendLine(sErrMsg, sFunction + ": " + ex.Message);
        }

        /// <summary>
        /// Returns sMsg with one more line: the code, then its text with the two values, each value
        /// followed by the unit that iUnit names (16 m/s, 30 Pa, 40 m3/s; any other number no
        /// unit). A null value is left out and a double is written with 4 decimals. A code with no
        /// text gives the code and the values.
        /// </summary>
        public static string FormatMessage(string sMsg, string sCode, object oVal1, object oVal2, int iUnit)
        {
            string sVal1 = FormatValue(oVal1, iUnit);
            string sVal2 = FormatValue(oVal2, iUnit);
            string sText;
            if (Texts.TryGetValue(sCode, out sText))
                sText = sCode + " " + string.Format(sText, sVal1, sVal2);
            else
                sText = (sCode + " " + sVal1 + " " + sVal2).Trim();
            return AppendLine(sMsg, sText);
        }

        private static string FormatValue(object oVal, int iUnit)
        {
            if (oVal == null)
                return "";
            string sVal = (oVal is double) ? ((double)oVal).ToString("0.0000", CultureInfo.InvariantCulture) : Convert.ToString(oVal, CultureInfo.InvariantCulture);
            switch (iUnit)
            {
                case 16: return sVal + " m/s";
                case 30: return sVal + " Pa";
                case 40: return sVal + " m3/s";
                default: return sVal;
            }
        }

        private static string AppendLine(string sMsg, string sLine)
        {
            if (string.IsNullOrEmpty(sMsg))
                return sLine;
            return sMsg + Environment.NewLine + sLine;
        }
    }
}
