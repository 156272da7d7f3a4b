using System.Data;
using System.Web;

namespace CeaseFireLibrary
{
    public static class ExportToExcel
    {
        /// <summary>
        /// Sends the table as the download fileName.xls, an HTML table that Excel opens, with the
        /// heading above it when one is given, and ends the response.
        /// </summary>
        public static void ConvertDtToExcel(DataTable table, string fileName, string heading)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops anything already buffered, so only this document is sent.
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            // The file name goes into the header unquoted, with ".xls" appended.
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
            response.Write("<html><head><meta charset=\"utf-8\"></head><body>");
            if (!string.IsNullOrEmpty(heading))
            {
                // Headings, column names and cell values are all HTML-encoded, so their text
                // cannot break the table markup.
                response.Write("<h3>" + HttpUtility.HtmlEncode(heading) + "</h3>");
            }
            response.Write("<table border=\"1\"><tr>");
            foreach (DataColumn column in table.Columns)
            {
                response.Write("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
            }
            response.Write("</tr>");
            foreach (DataRow row in table.Rows)
            {
                response.Write("<tr>");
                foreach (object value in row.ItemArray)
                {
                    // A DBNull cell becomes an empty cell.
                    response.Write("<td>" + HttpUtility.HtmlEncode(value.ToString()) + "</td>");
                }
                response.Write("</tr>");
            }
            response.Write("</table></body></html>");
            // End stops the request here, so nothing the caller does afterwards reaches the
            // response.
            response.End();
        }
    }
}
