using System;
using System.Web;

public partial class Transaction_AdvancePayout : System.Web.UI.Page
{
    /// <summary>
    /// Nothing runs on load; the page only renders its markup.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
