/*
 * Backs a web page that lists, adds, edits, views, deletes and exports office type records. On the
 * first request it fetches all records through InformationManager into view state. Search, paging
 * and export then filter that cached copy, and only GetData refreshes it. Save, update and delete
 * build a row with TransactionManager.CreateDataRow, hand it to TransactionManager, then reload
 * the cache and rebind the grid. The selected record's id stays in view state between postbacks so
 * Update knows which row to write. SetCtrlFocus rewires Enter-key movement depending on whether
 * Save or Update is showing.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using CeaseFireLibrary;
using AjaxControlToolkit;

public partial class Master_OfficeTypeMaster : System.Web.UI.Page
{
    #region Properties

    /// <summary>
    /// Hidden at the start of every Page_Load, so a message only appears on the request whose
    /// handler calls Show.
    /// </summary>
    protected Message MessageBox;

    /// <summary>
    /// View-state key under which the whole fetched data set is kept between postbacks.
    /// </summary>
    private const String kMasterDataSet = "vsMasterDataSet";

    /// <summary>
    /// View-state key for the id of the record picked through Edit or View.
    /// </summary>
    private const String kMasterID = "vsMasterID";

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Guid.Empty means no record is selected; btnUpdate_Click refuses to run in that case. The
    /// value is read back by parsing its string form from view state.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
            {
                return new Guid(ViewState[kMasterID].ToString());
            }
            return Guid.Empty;
        }
        set { ViewState[kMasterID] = value; }
    }

    /// <summary>
    /// Null until GetData succeeds; because it lives in view state, the whole data set travels with
    /// every postback.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                return ViewState[kMasterDataSet] as DataSet;
            }
            return null;
        }
        set { ViewState[kMasterDataSet] = value; }
    }

    #endregion
    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A session without a company name is treated as not logged in and sent to the login
            // page.
            if (string.IsNullOrEmpty(CeaseFireLibrary.SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            // Runs on every request so the Enter-key wiring follows whichever of Save or Update is
            // visible now.
            SetCtrlFocus();
            MessageBox.Visible = false;
            // Only the first request fetches data; postbacks reuse the cached set until a save,
            // update or delete reloads it.
            if (!Page.IsPostBack)
            {
                GetData();
                FillGridView();
                btnSave.Visible = true;
                btnUpdate.Visible = false;
                txtOfficeTypeCode.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }

    private void GetData()
    {
        try
        {
            // If the fetch throws, the assignment is skipped and the previously cached set stays
            // in place.
            vsMasterDataSet = InformationManager.GetOfficeTypeMaster();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
        }
    }

    /// <summary>
    /// Ends in one of three states: grid bound to rows matching the search prefix, grid bound to
    /// the whole set, or an empty grid with the export link hidden. A null set, no tables or no
    /// rows all give the empty grid.
    /// </summary>
    private void FillGridView()
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                if (vsMasterDataSet.Tables.Count > 0)
                {
                    if (vsMasterDataSet.Tables[0].Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(txtSearch.Text))
                        {
                            // Prefix match on the name, with single quotes doubled so the filter
                            // expression stays valid. For example, typing reg gives the filter
                            // [Office Type Name] like 'reg%', which matches REGIONAL OFFICE
                            // because DataTable comparisons ignore case by default.
                            DataRow[] dr = vsMasterDataSet.Tables[0].Select("[Office Type Name] like '" + txtSearch.Text.Replace("'", "''") + "%'");
                            if (dr != null)
                            {
                                // CopyToDataTable throws on an empty array, so zero matches must
                                // take the empty-grid branch.
                                if (dr.Length > 0)
                                {
                                    grdMasterView.DataSource = dr.CopyToDataTable();
                                    grdMasterView.DataBind();
                                    lnkExport.Visible = true;
                                }
                                else
                                {
                                    grdMasterView.DataSource = null;
                                    grdMasterView.DataBind();
                                    lnkExport.Visible = false;
                                }
                            }
                            else
                            {
                                grdMasterView.DataSource = null;
                                grdMasterView.DataBind();
                                lnkExport.Visible = false;
                            }
                        }
                        else
                        {
                            // Binding a DataSet shows its first table, the same table searched
                            // above.
                            grdMasterView.DataSource = vsMasterDataSet;
                            grdMasterView.DataBind();
                            lnkExport.Visible = true;
                        }
                    }
                    else
                    {
                        grdMasterView.DataSource = null;
                        grdMasterView.DataBind();
                        lnkExport.Visible = false;
                    }
                }
                else
                {
                    grdMasterView.DataSource = null;
                    grdMasterView.DataBind();
                    lnkExport.Visible = false;
                }
            }
            else
            {
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
                lnkExport.Visible = false;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }
    /// <summary>
    /// Enter in the code box moves to the name box. From the name box it goes to Save in add mode,
    /// or to the Active checkbox and then Update in edit mode. Enter in the search box fires
    /// Search.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeTypeCode, txtOfficeTypeName);
        if (btnSave.Visible == true)
            EnterKeyHelper.AddAttributesTxtBoxToButton(txtOfficeTypeName, btnSave);
        else
        {
            EnterKeyHelper.AddAttributesTxtBoxToChkBox(txtOfficeTypeName, chkIsActive);
            EnterKeyHelper.AddAttributesChkBoxToButton(chkIsActive, btnUpdate);
        }
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtSearch, btnSearch);
    }
    /// <summary>
    /// Returns the form to add mode. Resetting vsMasterID to Empty makes any later Update refuse
    /// until a row is picked again, and Active defaults to checked.
    /// </summary>
    private void ClearControl()
    {
        btnUpdate.Visible = false;
        trActive.Visible = false;
        btnSave.Visible = true;
        vsMasterID = Guid.Empty;
        txtOfficeTypeCode.Text = string.Empty;
        txtOfficeTypeName.Text = string.Empty;
        chkIsActive.Checked = true;
        txtOfficeTypeCode.Focus();
    }
    #endregion
    #region Button Events

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Server-side check of the two required fields before anything is written.
            if (string.IsNullOrEmpty(txtOfficeTypeCode.Text))
            {
                MessageBox.Show(Message.MessageType.Failure, "Please Check Office Type Code !");
                txtOfficeTypeCode.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtOfficeTypeName.Text))
            {
                MessageBox.Show(Message.MessageType.Failure, "Please Check Office Type Name !");
                txtOfficeTypeName.Focus();
                return;
            }

            // A fresh Guid becomes the key. Code and name are stored upper-cased, and a new record
            // is always active regardless of the checkbox.
            DataRow drOMaster = TransactionManager.CreateDataRow("OfficeTypeMaster");

            drOMaster["OfficeTypeID"] = Guid.NewGuid();
            drOMaster["OfficeTypeCode"] = txtOfficeTypeCode.Text.ToUpper();            
            drOMaster["OfficeTypeName"] = txtOfficeTypeName.Text.ToUpper();
            drOMaster["IsActive"] = true;

            TransactionManager.Save(drOMaster, "OfficeTypeMaster");
            MessageBox.Show(Message.MessageType.Success, "Record added successfully !");
            // Order matters: the form returns to add mode first so SetCtrlFocus wires Enter to the
            // now-visible Save, then the cache is reloaded so the grid shows the new record.
            ClearControl();
            SetCtrlFocus();
            GetData();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            // Empty when no Edit or View was clicked, or when ClearControl ran after the last
            // selection.
            if (vsMasterID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Failure, "Please select the record !");
                txtOfficeTypeCode.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtOfficeTypeCode.Text))
            {
                MessageBox.Show(Message.MessageType.Failure, "Please Check Office Type Code !");
                txtOfficeTypeCode.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtOfficeTypeName.Text))
            {
                MessageBox.Show(Message.MessageType.Failure, "Please Check Office Type Name !");
                txtOfficeTypeName.Focus();
                return;
            }


            DataRow drOMaster = TransactionManager.CreateDataRow("OfficeTypeMaster");

            // The stored id decides which record is overwritten. Active comes from the checkbox,
            // whose row is shown only after Edit or View.
            drOMaster["OfficeTypeID"] = vsMasterID;
            drOMaster["OfficeTypeCode"] = txtOfficeTypeCode.Text.ToUpper();
            drOMaster["OfficeTypeName"] = txtOfficeTypeName.Text.ToUpper();
            drOMaster["IsActive"] = chkIsActive.Checked;

            TransactionManager.Update(drOMaster, "OfficeTypeMaster");
            MessageBox.Show(Message.MessageType.Success, "Record updated successfully !");
            ClearControl();
            SetCtrlFocus();
            GetData();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }
    /// <summary>
    /// Also re-enables the inputs that View disabled; ClearControl alone does not touch them.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            ClearControl();
            SetCtrlFocus();
            DisableEnable(true);
            txtOfficeTypeCode.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }

    protected void grdMasterView_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // The command name only gates entry; the action is chosen by the clicked link's text.
            // A command from a link whose text is not Delete, Edit or View does nothing.
            if (e.CommandName.ToUpper() == "VIEW" ||
                e.CommandName.ToUpper() == "DELETE" ||
                e.CommandName.ToUpper() == "EDIT" ||
                e.CommandName.ToUpper() == "UPDATE")
            {
                string lnkTxt = ((LinkButton)e.CommandSource).Text;
                if (lnkTxt == "Delete")
                {
                    // CommandArgument must hold the record's id as a Guid string; anything else
                    // throws here, and the catch below shows the message.
                    Guid Id = new Guid(e.CommandArgument.ToString());
                    DataRow drOMaster = TransactionManager.CreateDataRow("OfficeTypeMaster");

                    drOMaster["OfficeTypeID"] = Id;

                    // A false result leaves the cache and form unchanged and shows only the
                    // failure message.
                    if (TransactionManager.Delete(drOMaster, "OfficeTypeMaster"))
                    {
                        MessageBox.Show(Message.MessageType.Success, "Record deleted successfully !");
                        GetData();
                        DisableEnable(true);
                        FillGridView();
                        ClearControl();
                        SetCtrlFocus();
                    }
                    else
                    {
                        MessageBox.Show(Message.MessageType.Failure, "Please contact to administrator !");
                    }
                }
                else if (lnkTxt == "Edit")
                {
                    // ViewRecord fills the fields and switches to Update mode; the inputs are
                    // enabled so they can be changed.
                    ViewRecord(e);
                    SetCtrlFocus();
                    trActive.Visible = true;
                    DisableEnable(true);
                    txtOfficeTypeCode.Focus();
                }
                else if (lnkTxt == "View")
                {
                    // Same loading as Edit, but with Update hidden and inputs disabled, so the
                    // record is read-only. ViewRecord also hides Save, so Cancel is the way back
                    // to add mode.
                    ViewRecord(e);
                    btnUpdate.Visible = false;
                    trActive.Visible = true;
                    SetCtrlFocus();
                    DisableEnable(false);
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }
    protected void grdMasterView_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                // Rebinds from the cache with the current search text, so the filter carries
                // across pages.
                grdMasterView.PageIndex = e.NewPageIndex;
                FillGridView();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }

    protected void grdMasterView_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow ||
                e.Row.RowType == DataControlRowType.Header)
            {
                // Hides the third column by position in both header and data rows, so reordering
                // the grid's columns changes what is hidden.
                e.Row.Cells[2].Visible = false;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtOfficeTypeCode.Focus();
        }
    }

    /// <summary>
    /// Looks the record up in the cached set, not the database, using the grid's display column
    /// names. If no row matches, vsMasterID is still set to the clicked id but the form is left as
    /// it was.
    /// </summary>
    private void ViewRecord(GridViewCommandEventArgs e)
    {
        vsMasterID = new Guid(e.CommandArgument.ToString());
        DataRow[] dr = vsMasterDataSet.Tables[0].Select("[OfficeTypeID]= '" + vsMasterID + "'");
        if (dr.Length > 0)
        {
            txtOfficeTypeCode.Text = dr[0]["Office Type Code"].ToString();
            txtOfficeTypeName.Text = dr[0]["Office Type Name"].ToString();

            // Active is held as text: any casing of yes checks the box, and any other value clears
            // it.
            if (dr[0]["Active"].ToString().ToUpper() == "YES")
            {
                chkIsActive.Checked = true;
            }
            else
            {
                chkIsActive.Checked = false;
            }
            txtOfficeTypeCode.Focus();

            btnSave.Visible = false;
            btnUpdate.Visible = true;
            SetCtrlFocus();
        }
    }
    /// <summary>
    /// Only the three inputs are toggled; button visibility is handled separately by the callers.
    /// </summary>
    private void DisableEnable(bool flag)
    {
        txtOfficeTypeCode.Enabled = flag;
        chkIsActive.Enabled = flag;
        txtOfficeTypeName.Enabled = flag;
    }
    /// <summary>
    /// Applies the same search filter as FillGridView, so the file holds the rows the grid would
    /// show, but across all pages rather than the current one.
    /// </summary>
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                if (vsMasterDataSet.Tables.Count > 0)
                {
                    if (vsMasterDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtExport = null;
                        if (!string.IsNullOrEmpty(txtSearch.Text))
                        {
                            DataRow[] dr = vsMasterDataSet.Tables[0].Select("[Office Type Name] like '" + txtSearch.Text.Replace("'", "''") + "%'");
                            if (dr != null)
                            {
                                if (dr.Length > 0)
                                {
                                    dtExport = dr.CopyToDataTable();

                                }
                            }
                        }
                        else
                        {
                            // Copying keeps the SL# column added below out of the cached table;
                            // CopyToDataTable above already returns a new table.
                            dtExport = vsMasterDataSet.Tables[0].Copy();
                        }
                        if (dtExport == null)
                        {
                            MessageBox.Show(Message.MessageType.Failure, "There is no record to export !");
                            return;
                        }
                        // Serial numbers go in as the first column, counted from 1 in row order:
                        // three rows get 1, 2 and 3.
                        dtExport.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                        for (int i = 0; i < dtExport.Rows.Count; i++)
                        {
                            dtExport.Rows[i]["SL#"] = i + 1;
                        }
                        ExportToExcel.ConvertDtToExcel(dtExport, "OfficeTypeMaster", "");
                    }
                    else
                    {
                        MessageBox.Show(Message.MessageType.Failure, "There is no record to export !");
                    }
                }
                else
                {
                    MessageBox.Show(Message.MessageType.Failure, "There is no record to export !");

                }
            }
            else
            {
                MessageBox.Show(Message.MessageType.Failure, "There is no record to export !");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
        }
    }
    #region btnSearch_Click
    /// <summary>
    /// Only refilters the cached set; no data is fetched, and the grid's current PageIndex is kept.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            FillGridView();
            txtSearch.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Failure, ex.Message);
            txtSearch.Focus();
        }
    }
    #endregion 
    #endregion
}
