public partial class LogIn
{
    protected global::CeaseFireLibrary.Message MessageBox;

    protected global::System.Web.UI.WebControls.TextBox txtCompanyName;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeCode;

    protected global::System.Web.UI.WebControls.Button btnLogIn;
}
