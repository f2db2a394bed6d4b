<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RenovationNew.RenoNoAuditRoleDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="IID" runat="server" />
</form>
</body>
</html>
