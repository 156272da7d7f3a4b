using System.Web;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The signed-in user's company and office, kept in the ASP.NET session; empty means signed out.
    /// </summary>
    public static class SessionManager
    {
        public static string CompanyName
        {
            get { return HttpContext.Current.Session["CompanyName"] as string; }
            set { HttpContext.Current.Session["CompanyName"] = value; }
        }

        public static string OfficeCode
        {
            get { return HttpContext.Current.Session["OfficeCode"] as string; }
            set { HttpContext.Current.Session["OfficeCode"] = value; }
        }
    }
}
