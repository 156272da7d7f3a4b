<%-- Stand-in for the company's sign-in, which is not part of this code: it keeps the company name
     and office code in the session and checks nothing else. --%>
<%@ Page Language="C#" AutoEventWireup="true" Inherits="LogIn" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Log In</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Log In</h2>
        <cf:Message ID="MessageBox" runat="server" />
        <p>Company Name <asp:TextBox ID="txtCompanyName" runat="server" /></p>
        <p>Office Code <asp:TextBox ID="txtOfficeCode" runat="server" /></p>
        <asp:Button ID="btnLogIn" runat="server" Text="Log In" OnClick="btnLogIn_Click" />
    </form>
</body>
</html>
