using System;
using System.Data;
using System.Linq;
using CeaseFireLibrary;

public partial class Master_OfficeMaster : System.Web.UI.Page
{
    #region Session Variables
    /// <summary>
    /// This is used to bind gridview
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    /// <summary>
    /// This is used to save the master id
    /// </summary>
    private const string kMasterID = "vsMasterID";
    #endregion

    #region Properties
    /// <summary>
    /// This is used to get or set the data
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
            {
                // The Guid is stored as-is and read back through its string form. Without a stored
                // value this returns Guid.Empty, which the page treats as meaning no record is
                // selected.
                return new Guid(ViewState[kMasterID].ToString());
            }
            else
            {
                return Guid.Empty;
            }
        }

        set
        {
            ViewState[kMasterID] = value;
        }
    }

    /// <summary>
    /// This is used to get or set the data
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                // Returns null when nothing is stored or the stored value is not a DataSet.
                return ViewState[kMasterDataSet] as DataSet;
            }
            else
            {
                return null;
            }
        }

        set
        {
            ViewState[kMasterDataSet] = value;
        }
    }
    #endregion

    #region Events
    /// <summary>
    /// This is used to add on page load event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without an office code in the session, the user is sent to the login page. The
            // one-argument redirect ends the request, so the steps below do not run for that user.
            if (String.IsNullOrEmpty(SessionManager.OfficeCode))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            // Enter-key links are rebuilt on every request, including postbacks.
            SetCtrlFocus();
            // Hide any earlier message, so only messages raised during this request are shown.
            MessageBox.Visible = false;
            // Data is loaded only on the first request. Later postbacks reuse the DataSet kept in
            // view state.
            if (!Page.IsPostBack)
            {
                GetData();

                FillGridView();

                btnSave.Visible = true;
                btnUpdate.Visible = false;
                txtOfficeType.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add on click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            #region Validation
            if (string.IsNullOrEmpty(txtOfficeCode.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Code !");
                txtOfficeCode.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtOfficeName.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Name !");
                txtOfficeName.Focus();
                return;
            }

            Guid pID = Guid.Empty;
            if (!string.IsNullOrEmpty(txtParentOffice.Text))
            {
                pID = PKMaster.GetOfficeID(Helper.GetCode(txtParentOffice.Text));
                if (pID == Guid.Empty)
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Parent Office !");
                    txtParentOffice.Focus();
                    return;
                }
            }

            string officeTypeCode = Helper.GetCode(txtOfficeType.Text);
            Guid officeTypeId = PKMaster.GetOfficeTypeID(officeTypeCode);
            if (officeTypeId == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Type !");
                txtOfficeType.Focus();
                return;
            }

            // Only an office whose type code is exactly "HO" may be saved without a parent. Every
            // other type needs a parent office that resolves to an id.
            if (pID == Guid.Empty && officeTypeCode != "HO")
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Parent Office !");
                txtParentOffice.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtContactPerson.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Contact Person !");
                txtContactPerson.Focus();
                return;
            }

            Guid _cityID = PKMaster.GetCityID(Helper.GetCode(txtCity.Text));
            // The state is looked up by its name as typed, but the city is looked up by the code
            // taken from its text.
            Guid _stateID = PKMaster.GetStateIDByName(txtState.Text);
            if (_cityID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check City Name !");
                txtCity.Focus();
                return;
            }

            if (_stateID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check State Name !");
                txtState.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtPincode.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Pincode !");
                txtPincode.Focus();
                return;
            }

            if (!string.IsNullOrEmpty(txtGSTNo.Text))
            {
                // The GST number is checked against the state code of the chosen state. Any result
                // other than "SUCCESS" is shown to the user as the error text.
                string statusGST = Helper.ValidateGSTIN(txtGSTNo.Text, PKMaster.GetStateCodeByStateID(_stateID));
                if (statusGST != "SUCCESS")
                {
                    MessageBox.Show(Message.MessageType.Error, statusGST);
                    txtGSTNo.Focus();
                    return;
                }
            }

            #endregion Validation

            DataRow drMasterRow = TransactionManager.CreateDataRow("OfficeMaster");
            // Each save makes a new key. Nothing in this method checks whether the office code is
            // already in use.
            drMasterRow["OfficeID"] = Guid.NewGuid();
            if (pID != Guid.Empty)
            {
                drMasterRow["ParentOfficeID"] = pID;
            }

            drMasterRow["OfficeTypeID"] = officeTypeId;
            drMasterRow["OfficeCode"] = txtOfficeCode.Text.ToUpper();
            drMasterRow["OfficeName"] = txtOfficeName.Text.ToUpper();
            drMasterRow["OfficeAddress"] = txtOfficeAddress.Text.ToUpper();
            drMasterRow["Pincode"] = txtPincode.Text.ToUpper();
            drMasterRow["CityID"] = _cityID;
            drMasterRow["StateID"] = _stateID;
            drMasterRow["ContactPerson"] = txtContactPerson.Text.ToUpper();
            drMasterRow["Mobile"] = txtMobileNo.Text.ToUpper();
            drMasterRow["Phone"] = txtPhoneNo.Text.ToUpper();
            drMasterRow["Email"] = txtEmailID.Text.ToLower();
            drMasterRow["PersonalNo"] = txtPersonalNo.Text;
            drMasterRow["GSTNo"] = txtGSTNo.Text.ToUpper();
            // The head office flag comes from the type code, not from a separate input, so it
            // always agrees with the office type chosen.
            if (officeTypeCode.ToUpper() == "HO")
            {
                drMasterRow["IsHeadOffice"] = true;
            }
            else
            {
                drMasterRow["IsHeadOffice"] = false;
            }
            drMasterRow["IsActive"] = true;

            TransactionManager.Save(drMasterRow, "OfficeMaster");

            MessageBox.Show(Message.MessageType.Success, "Record added successfully !");
            ClearControl();
            SetCtrlFocus();
            GetData();
            FillGridView();
            txtOfficeType.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add on click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            #region Validation
            // An empty id means no row was chosen with Edit, or the form was cleared since then.
            if (vsMasterID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please select the record !");
                txtParentOffice.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtOfficeCode.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Code !");
                txtOfficeCode.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtOfficeName.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Name !");
                txtOfficeName.Focus();
                return;
            }

            Guid pID = Guid.Empty;
            if (!string.IsNullOrEmpty(txtParentOffice.Text))
            {
                pID = PKMaster.GetOfficeID(Helper.GetCode(txtParentOffice.Text));
                if (pID == Guid.Empty)
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Parent Office !");
                    txtParentOffice.Focus();
                    return;
                }
            }

            string officeTypeCode = Helper.GetCode(txtOfficeType.Text);
            Guid officeTypeId = PKMaster.GetOfficeTypeID(officeTypeCode);
            if (officeTypeId == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Office Type !");
                txtOfficeType.Focus();
                return;
            }

            // Same rule as on save: without a parent office, only the "HO" type passes.
            if (pID == Guid.Empty && officeTypeCode != "HO")
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Parent Office !");
                txtParentOffice.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtContactPerson.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Contact Person !");
                txtContactPerson.Focus();
                return;
            }

            Guid _cityID = PKMaster.GetCityID(Helper.GetCode(txtCity.Text));
            Guid _stateID = PKMaster.GetStateIDByName(txtState.Text);
            if (_cityID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check City Name !");
                txtCity.Focus();
                return;
            }

            if (_stateID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check State Name !");
                txtState.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtPincode.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Pincode !");
                txtPincode.Focus();
                return;
            }

            if (!string.IsNullOrEmpty(txtGSTNo.Text))
            {
                string statusGST = Helper.ValidateGSTIN(txtGSTNo.Text, PKMaster.GetStateCodeByStateID(_stateID));
                if (statusGST != "SUCCESS")
                {
                    MessageBox.Show(Message.MessageType.Error, statusGST);
                    txtGSTNo.Focus();
                    return;
                }
            }
            #endregion Validation

            DataRow drMasterRow = TransactionManager.CreateDataRow("OfficeMaster");
            // The update is keyed by the id held in view state from the last Edit, not by anything
            // typed on the form.
            drMasterRow["OfficeID"] = vsMasterID;
            // When no parent office is given, ParentOfficeID is left unset on the new row.
            if (pID != Guid.Empty)
            {
                drMasterRow["ParentOfficeID"] = pID;
            }

            drMasterRow["OfficeTypeID"] = officeTypeId;
            drMasterRow["OfficeCode"] = txtOfficeCode.Text.ToUpper();
            drMasterRow["OfficeName"] = txtOfficeName.Text.ToUpper();
            drMasterRow["OfficeAddress"] = txtOfficeAddress.Text.ToUpper();
            drMasterRow["Pincode"] = txtPincode.Text.ToUpper();
            drMasterRow["CityID"] = _cityID;
            drMasterRow["StateID"] = _stateID;
            drMasterRow["ContactPerson"] = txtContactPerson.Text.ToUpper();
            drMasterRow["Mobile"] = txtMobileNo.Text.ToUpper();
            drMasterRow["Phone"] = txtPhoneNo.Text.ToUpper();
            drMasterRow["Email"] = txtEmailID.Text.ToLower();
            drMasterRow["PersonalNo"] = txtPersonalNo.Text;
            drMasterRow["GSTNo"] = txtGSTNo.Text.ToUpper();
            if (officeTypeCode.ToUpper() == "HO")
            {
                drMasterRow["IsHeadOffice"] = true;
            }
            else
            {
                drMasterRow["IsHeadOffice"] = false;
            }
            // Only an update can make an office inactive; a save always stores it as active.
            drMasterRow["IsActive"] = chkIsActive.Checked;

            TransactionManager.Update(drMasterRow, "OfficeMaster");

            MessageBox.Show(Message.MessageType.Success, "Record updated successfully !");
            ClearControl();
            SetCtrlFocus();
            GetData();
            FillGridView();
            txtOfficeType.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add on click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            ClearControl();
            SetCtrlFocus();
            txtOfficeType.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add on click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            FillGridView();
            txtSearch.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// This is used to add on row command event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName.ToUpper() == "VIEW" || e.CommandName.ToUpper() == "DELETE" || e.CommandName.ToUpper() == "EDIT" || e.CommandName.ToUpper() == "UPDATE")
            {
                // The choice of action rests on the link's visible text ("Delete", "Edit" or
                // "View"), not on the command name. Renaming a link in the markup changes which
                // branch runs.
                string lnkTxt = ((System.Web.UI.WebControls.LinkButton)e.CommandSource).Text;
                if (lnkTxt == "Delete")
                {
                    // The command argument must hold an OfficeID in Guid form; any other value
                    // throws here and is reported by the catch.
                    Guid masterID = new Guid(e.CommandArgument.ToString());
                    DataRow drMasterRow = TransactionManager.CreateDataRow("OfficeMaster");
                    drMasterRow["OfficeID"] = masterID;
                    // Only the key column is filled, because the delete is identified by OfficeID
                    // alone.
                    if (TransactionManager.Delete(drMasterRow, "OfficeMaster"))
                    {
                        MessageBox.Show(Message.MessageType.Success, "Record deleted successfully !");

                        GetData();

                        FillGridView();

                        ClearControl();
                        SetCtrlFocus();
                    }
                    else
                    {
                        MessageBox.Show(Message.MessageType.Error, "Please contact to administrator !");
                    }
                }
                // This is a separate if rather than an else, but after a delete the link text
                // cannot also be Edit or View.
                if (lnkTxt == "Edit")
                {
                    ViewRecord(e);
                    SetCtrlFocus();
                    DisableEnable(true);
                    txtOfficeType.Focus();
                }
                else if (lnkTxt == "View")
                {
                    // View fills the same fields as Edit, then hides Update and disables the
                    // inputs, so the record can only be read.
                    ViewRecord(e);
                    btnUpdate.Visible = false;
                    SetCtrlFocus();
                    DisableEnable(false);
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add row deleting event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
    {
    }

    /// <summary>
    /// This is used to add page index changing event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        try
        {
            // The page is changed only when there is data to rebind.
            if (vsMasterDataSet != null)
            {
                grdMasterView.PageIndex = e.NewPageIndex;
                FillGridView();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This is used to add row created event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        try
        {
            if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow) || (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header))
            {
                e.Row.Cells[2].Visible = false;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }
    #endregion

    #region Bind Data
    /// <summary>
    /// This is used to get all data
    /// </summary>
    private void GetData()
    {
        try
        {
            // The whole office list is held in view state. Search, paging, view and export on
            // later postbacks all read from this copy until GetData runs again after a save,
            // update or delete.
            vsMasterDataSet = InformationManager.GetOfficeMaster();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// This is used to fill gridview
    /// </summary>
    private void FillGridView()
    {
        try
        {
            // A missing DataSet, a DataSet with no tables, or an empty first table all lead to an
            // empty grid and a hidden export link.
            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(txtSearch.Text))
                {
                    // Doubling single quotes keeps the text a literal inside the filter
                    // expression. For example, O'Neil becomes O''Neil. The trailing % makes this a
                    // prefix match on either code or name.
                    string searchText = txtSearch.Text.Replace("'", "''");
                    DataRow[] resultRow = vsMasterDataSet.Tables[0].Select("[Office Code] like '" + searchText + "%' or [Office Name] like '" + searchText + "%'");
                    if (resultRow != null && resultRow.Length > 0)
                    {
                        grdMasterView.DataSource = resultRow.CopyToDataTable<DataRow>();
                        grdMasterView.DataBind();
                        lnkExport.Visible = true;
                    }
                    else
                    {
                        // A search with no match binds null, so the grid is emptied and the export
                        // link is hidden.
                        grdMasterView.DataSource = null;
                        grdMasterView.DataBind();
                        lnkExport.Visible = false;
                    }
                }
                else
                {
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
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }

    /// <summary>
    /// This function for setting the focus
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeType, txtParentOffice);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtParentOffice, txtGSTNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtGSTNo, txtOfficeCode);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeCode, txtOfficeName);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeName, txtContactPerson);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtContactPerson, txtOfficeAddress);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeAddress, txtState);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtState, txtCity);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtCity, txtPincode);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtPincode, txtMobileNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtMobileNo, txtPhoneNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtPhoneNo, txtPersonalNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtPersonalNo, txtEmailID);
        // The Enter key on the last field goes to whichever button is visible: Save for a new
        // record, Update while editing.
        if (btnSave.Visible)
        {
            EnterKeyHelper.AddAttributesTxtBoxToButton(txtEmailID, btnSave);
        }
        else
        {
            EnterKeyHelper.AddAttributesTxtBoxToButton(txtEmailID, btnUpdate);
        }
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtSearch, btnSearch);
    }

    /// <summary>
    /// Puts the form back into add mode: Save shown, Update and the active box hidden, selected id
    /// cleared, and all inputs enabled.
    /// </summary>
    private void ClearControl()
    {
        btnUpdate.Visible = false;
        btnSave.Visible = true;
        chkIsActive.Visible = false;
        vsMasterID = Guid.Empty;
        txtCity.Text = string.Empty;
        txtContactPerson.Text = string.Empty;
        txtEmailID.Text = string.Empty;
        txtGSTNo.Text = string.Empty;
        txtMobileNo.Text = string.Empty;
        txtOfficeAddress.Text = string.Empty;
        txtOfficeCode.Text = string.Empty;
        txtOfficeName.Text = string.Empty;
        txtOfficeType.Text = string.Empty;
        txtParentOffice.Text = string.Empty;
        txtPersonalNo.Text = string.Empty;
        txtPhoneNo.Text = string.Empty;
        txtPincode.Text = string.Empty;
        txtState.Text = string.Empty;
        chkIsActive.Checked = false;

        DisableEnable(true);
        txtOfficeType.Focus();
    }

    /// <summary>
    /// Turns every input on or off together. It is used for read-only View and to re-enable the
    /// form for Edit or a new record.
    /// </summary>
    private void DisableEnable(bool flag)
    {
        txtCity.Enabled = flag;
        txtContactPerson.Enabled = flag;
        txtEmailID.Enabled = flag;
        txtGSTNo.Enabled = flag;
        txtMobileNo.Enabled = flag;
        txtOfficeAddress.Enabled = flag;
        txtOfficeCode.Enabled = flag;
        txtOfficeName.Enabled = flag;
        txtParentOffice.Enabled = flag;
        txtOfficeType.Enabled = flag;
        txtPersonalNo.Enabled = flag;
        txtPhoneNo.Enabled = flag;
        txtPincode.Enabled = flag;
        txtState.Enabled = flag;
        chkIsActive.Enabled = flag;
    }

    /// <summary>
    /// This is used to view the record
    /// </summary>
    /// <param name="e"></param>
    private void ViewRecord(System.Web.UI.WebControls.GridViewCommandEventArgs e)
    {
        chkIsActive.Visible = true;
        // The selected id is kept before the lookup, so a later Update targets this row.
        vsMasterID = new Guid(e.CommandArgument.ToString());
        // The row is found in the cached DataSet by its OfficeID, not read again from the
        // database.
        DataRow[] resultRow = vsMasterDataSet.Tables[0].Select("[OfficeID]= '" + vsMasterID + "'");
        if ((resultRow != null) && resultRow.Length > 0)
        {
            txtOfficeType.Text = resultRow[0]["Office Type"].ToString();
            txtParentOffice.Text = resultRow[0]["Parent Office"].ToString();
            txtCity.Text = resultRow[0]["City Name"].ToString();
            txtContactPerson.Text = resultRow[0]["Contact Person"].ToString();
            txtEmailID.Text = resultRow[0]["Email"].ToString();
            txtGSTNo.Text = resultRow[0]["GST No"].ToString();
            txtMobileNo.Text = resultRow[0]["Mobile"].ToString();
            txtOfficeAddress.Text = resultRow[0]["Office Address"].ToString();
            txtOfficeCode.Text = resultRow[0]["Office Code"].ToString();
            txtOfficeName.Text = resultRow[0]["Office Name"].ToString();
            txtPersonalNo.Text = resultRow[0]["Personal No"].ToString();
            txtPhoneNo.Text = resultRow[0]["Phone"].ToString();
            txtPincode.Text = resultRow[0]["Pincode"].ToString();
            txtState.Text = resultRow[0]["State Name"].ToString();
            // The grid shows the active flag as text, and only "YES" in any letter case counts as
            // active.
            if (resultRow[0]["Active"].ToString().ToUpper() == "YES")
            {
                chkIsActive.Checked = true;
            }
            else
            {
                chkIsActive.Checked = false;
            }

            txtOfficeType.Focus();
            // Switch to edit mode, then rebuild the Enter-key links so the last field points to
            // Update.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
            SetCtrlFocus();
        }
    }

    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                DataTable dtExport = null;
                if (!string.IsNullOrEmpty(txtSearch.Text))
                {
                    // Use the same filter as FillGridView, so the export holds exactly the rows
                    // the grid shows for this search text.
                    string searchText = txtSearch.Text.Replace("'", "''");
                    DataRow[] resultRow = vsMasterDataSet.Tables[0].Select("[Office Code] like '" + searchText + "%' or [Office Name] like '" + searchText + "%'");
                    if (resultRow != null && resultRow.Length > 0)
                    {
                        dtExport = resultRow.CopyToDataTable<DataRow>();
                    }
                }
                else
                {
                    // Export a copy, so the added serial column and the removed key never change
                    // the table held in view state.
                    dtExport = vsMasterDataSet.Tables[0].Copy();
                }
                // A search with no match leaves this null, which gets the same message as an
                // empty list.
                if (dtExport == null)
                {
                    MessageBox.Show(Message.MessageType.Error, "There is no record to export !");
                    return;
                }
                // Add a serial column at position 0, numbered from 1 in row order. For example,
                // three filtered rows get 1, 2 and 3.
                dtExport.Columns.Add("SL#", typeof(int)).SetOrdinal(0);

                for (int i = 0; i < dtExport.Rows.Count; i++)
                {
                    dtExport.Rows[i]["SL#"] = i + 1;
                }
                // The key column is taken out only after numbering, so the workbook shows the
                // serial and the data columns without the internal id.
                Helper.DeleteColumn(dtExport, "OfficeID");

                ExportToExcel.ConvertDtToExcel(dtExport, "OfficeMaster", "");
            }
            else
            {
                MessageBox.Show(Message.MessageType.Error, "There is no record to export !");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeType.Focus();
        }
    }
    #endregion
}
