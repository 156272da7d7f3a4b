using System.Data;
using System.Text.RegularExpressions;

namespace CeaseFireLibrary
{
    public static class Helper
    {
        /// <summary>
        /// The code out of a "CODE - NAME" text, or the text itself when it holds no " - ".
        /// </summary>
        public static string GetCode(string text)
        {
            int separator = text.IndexOf(" - ");
            return (separator < 0 ? text : text.Substring(0, separator)).Trim();
        }

        /// <summary>
        /// "SUCCESS" for a GSTIN of the right form whose first two digits are the state's code;
        /// otherwise the message to show.
        /// </summary>
        public static string ValidateGSTIN(string gstin, string stateCode)
        {
            gstin = gstin.Trim().ToUpper();
            if (!Regex.IsMatch(gstin, "^[0-9]{2}[A-Z]{5}[0-9]{4}[A-Z][A-Z0-9]Z[A-Z0-9]$"))
            {
                return "Please Check GST No ! It must be 15 characters like 27ABCDE1234F1Z5.";
            }
            if (gstin.Substring(0, 2) != stateCode)
            {
                return "GST No does not belong to the selected state (state code " + stateCode + ") !";
            }
            return "SUCCESS";
        }

        public static void DeleteColumn(DataTable table, string columnName)
        {
            table.Columns.Remove(columnName);
        }
    }
}
