<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Mt.PurchasePlanFile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
<input type="hidden" id="PurchasePlanId" runat="server" />
<input type="hidden" id="DetailId" runat="server" />
</form>
</body>
</html>
