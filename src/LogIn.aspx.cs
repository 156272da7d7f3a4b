// Stand-in for the company's sign-in, which is not part of this code: it puts the company name
// and office code into the session and checks nothing else.
using System;
using CeaseFireLibrary;

public partial class LogIn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        MessageBox.Visible = false;
    }

    protected void btnLogIn_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtCompanyName.Text))
        {
            MessageBox.Show(Message.MessageType.Failure, "Please Check Company Name !");
            txtCompanyName.Focus();
            return;
        }
        if (string.IsNullOrEmpty(txtOfficeCode.Text))
        {
            MessageBox.Show(Message.MessageType.Failure, "Please Check Office Code !");
            txtOfficeCode.Focus();
            return;
        }
        SessionManager.CompanyName = txtCompanyName.Text;
        SessionManager.OfficeCode = txtOfficeCode.Text;
        Response.Redirect("~/Master/OfficeTypeMaster.aspx");
    }
}
