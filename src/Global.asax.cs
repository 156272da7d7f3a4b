namespace ASP
{
    /// <summary>
    /// The application class that OfficeTypeMaster's ApplicationInstance names.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
