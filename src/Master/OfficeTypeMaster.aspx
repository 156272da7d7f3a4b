<%@ Page Language="C#" AutoEventWireup="true" Inherits="Master_OfficeTypeMaster" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Office Type Master</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h2>Office Type Master</h2>
        <asp:UpdateProgress ID="UpdateProgress3" runat="server" AssociatedUpdatePanelID="uppnlForAll">
            <ProgressTemplate>Please wait ...</ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <cf:Message ID="MessageBox" runat="server" />
                <div id="cardInput" runat="server">
                    <p>
                        Office Type Code
                        <asp:TextBox ID="txtOfficeTypeCode" runat="server" MaxLength="20" />
                        <asp:RequiredFieldValidator ID="rfv_txtOfficeTypeCode" runat="server" ControlToValidate="txtOfficeTypeCode"
                            ErrorMessage="Please Check Office Type Code !" Display="Dynamic" ValidationGroup="vgSave" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="vce_txtOfficeTypeCode" runat="server" TargetControlID="rfv_txtOfficeTypeCode" />
                    </p>
                    <p>
                        Office Type Name
                        <asp:TextBox ID="txtOfficeTypeName" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="rfv_txtOfficeTypeName" runat="server" ControlToValidate="txtOfficeTypeName"
                            ErrorMessage="Please Check Office Type Name !" Display="Dynamic" ValidationGroup="vgSave" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="vce_txtOfficeTypeName" runat="server" TargetControlID="rfv_txtOfficeTypeName" />
                    </p>
                    <div id="trActive" runat="server" visible="false">
                        <asp:CheckBox ID="chkIsActive" runat="server" Text="Active" Checked="true" />
                    </div>
                    <p>
                        <asp:Button ID="btnSave" runat="server" Text="Save" ValidationGroup="vgSave" OnClick="btnSave_Click" />
                        <asp:Button ID="btnUpdate" runat="server" Text="Update" ValidationGroup="vgSave" OnClick="btnUpdate_Click" />
                        <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
                    </p>
                </div>
                <div id="cardList" runat="server">
                    <p>
                        <asp:TextBox ID="txtSearch" runat="server" placeholder="Office Type Name" />
                        <asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
                        <button id="lnkExport" runat="server" causesvalidation="false" onserverclick="lnkExport_Click">Export to Excel</button>
                    </p>
                    <asp:Panel ID="divDetail" runat="server">
                        <asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="true"
                            OnRowCommand="grdMasterView_RowCommand" OnRowDeleting="grdMasterView_RowDeleting"
                            OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowCreated="grdMasterView_RowCreated">
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                        <asp:LinkButton ID="lnkView" runat="server" Text="View" CommandName="View" CommandArgument='<%# Eval("OfficeTypeID") %>' CausesValidation="false" />
                                        <asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" CommandName="View" CommandArgument='<%# Eval("OfficeTypeID") %>' CausesValidation="false" />
                                        <asp:LinkButton ID="lnkDelete" runat="server" Text="Delete" CommandName="View" CommandArgument='<%# Eval("OfficeTypeID") %>' CausesValidation="false"
                                            OnClientClick="return confirm('Delete this record?');" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="SL#">
                                    <ItemTemplate><%# grdMasterView.PageIndex * grdMasterView.PageSize + Container.DisplayIndex + 1 %></ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
