<%@ Page Language="C#" AutoEventWireup="true" Inherits="Transaction_AdvancePayout" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Advance Payout</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Advance Payout</h2>
    </form>
</body>
</html>
