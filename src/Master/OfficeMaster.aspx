<%@ Page Language="C#" AutoEventWireup="true" Inherits="Master_OfficeMaster" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Office Master</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Office Master</h2>
        <cf:Message ID="MessageBox" runat="server" />
        <div>
            <p>Office Type <asp:TextBox ID="txtOfficeType" runat="server" /></p>
            <p>Parent Office <asp:TextBox ID="txtParentOffice" runat="server" /></p>
            <p>GST No <asp:TextBox ID="txtGSTNo" runat="server" /></p>
            <p>Office Code <asp:TextBox ID="txtOfficeCode" runat="server" /></p>
            <p>Office Name <asp:TextBox ID="txtOfficeName" runat="server" /></p>
            <p>Contact Person <asp:TextBox ID="txtContactPerson" runat="server" /></p>
            <p>Office Address <asp:TextBox ID="txtOfficeAddress" runat="server" /></p>
            <p>State <asp:TextBox ID="txtState" runat="server" /></p>
            <p>City <asp:TextBox ID="txtCity" runat="server" /></p>
            <p>Pincode <asp:TextBox ID="txtPincode" runat="server" /></p>
            <p>Mobile No <asp:TextBox ID="txtMobileNo" runat="server" /></p>
            <p>Phone No <asp:TextBox ID="txtPhoneNo" runat="server" /></p>
            <p>Personal No <asp:TextBox ID="txtPersonalNo" runat="server" /></p>
            <p>Email ID <asp:TextBox ID="txtEmailID" runat="server" /></p>
            <p><asp:CheckBox ID="chkIsActive" runat="server" Text="Active" Visible="false" /></p>
            <p>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </p>
        </div>
        <p>
            <asp:TextBox ID="txtSearch" runat="server" placeholder="Office Code or Name" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <button id="lnkExport" runat="server" onserverclick="lnkExport_Click">Export to Excel</button>
        </p>
        <asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="true"
            OnRowCommand="grdMasterView_RowCommand" OnRowDeleting="grdMasterView_RowDeleting"
            OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowCreated="grdMasterView_RowCreated">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkView" runat="server" Text="View" CommandName="View" CommandArgument='<%# Eval("OfficeID") %>' />
                        <asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" CommandName="View" CommandArgument='<%# Eval("OfficeID") %>' />
                        <asp:LinkButton ID="lnkDelete" runat="server" Text="Delete" CommandName="View" CommandArgument='<%# Eval("OfficeID") %>'
                            OnClientClick="return confirm('Delete this record?');" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="SL#">
                    <ItemTemplate><%# grdMasterView.PageIndex * grdMasterView.PageSize + Container.DisplayIndex + 1 %></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
