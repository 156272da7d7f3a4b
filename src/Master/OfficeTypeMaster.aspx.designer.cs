public partial class Master_OfficeTypeMaster
{
    protected global::System.Web.UI.UpdateProgress UpdateProgress3;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeTypeCode;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_txtOfficeTypeCode;

    protected global::AjaxControlToolkit.ValidatorCalloutExtender vce_txtOfficeTypeCode;

    protected global::System.Web.UI.WebControls.TextBox txtOfficeTypeName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_txtOfficeTypeName;

    protected global::AjaxControlToolkit.ValidatorCalloutExtender vce_txtOfficeTypeName;

    protected global::System.Web.UI.WebControls.CheckBox chkIsActive;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trActive;

    protected global::System.Web.UI.WebControls.Button btnSave;

    protected global::System.Web.UI.WebControls.Button btnUpdate;

    protected global::System.Web.UI.WebControls.Button btnCancel;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardInput;

    protected global::System.Web.UI.WebControls.TextBox txtSearch;

    protected global::System.Web.UI.WebControls.Button btnSearch;

    protected global::System.Web.UI.HtmlControls.HtmlButton lnkExport;

    protected global::System.Web.UI.WebControls.GridView grdMasterView;

    protected global::System.Web.UI.WebControls.Panel divDetail;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardList;

    protected global::System.Web.UI.UpdatePanel uppnlForAll;
}
