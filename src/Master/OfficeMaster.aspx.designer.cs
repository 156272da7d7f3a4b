public partial class Master_OfficeMaster
{
    protected global::CeaseFireLibrary.Message MessageBox;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeType;

    protected global::System.Web.UI.WebControls.TextBox txtParentOffice;

    protected global::System.Web.UI.WebControls.TextBox txtGSTNo;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeCode;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeName;

    protected global::System.Web.UI.WebControls.TextBox txtContactPerson;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeAddress;

    protected global::System.Web.UI.WebControls.TextBox txtState;

    protected global::System.Web.UI.WebControls.TextBox txtCity;

    protected global::System.Web.UI.WebControls.TextBox txtPincode;

    protected global::System.Web.UI.WebControls.TextBox txtMobileNo;

    protected global::System.Web.UI.WebControls.TextBox txtPhoneNo;

    protected global::System.Web.UI.WebControls.TextBox txtPersonalNo;

    protected global::System.Web.UI.WebControls.TextBox txtEmailID;

    protected global::System.Web.UI.WebControls.CheckBox chkIsActive;

    protected global::System.Web.UI.WebControls.Button btnSave;

    protected global::System.Web.UI.WebControls.Button btnUpdate;

    protected global::System.Web.UI.WebControls.Button btnCancel;

    protected global::System.Web.UI.WebControls.TextBox txtSearch;

    protected global::System.Web.UI.WebControls.Button btnSearch;

    protected global::System.Web.UI.HtmlControls.HtmlButton lnkExport;

    protected global::System.Web.UI.WebControls.GridView grdMasterView;
}
