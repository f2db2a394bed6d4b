<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.RentSubscription.Search" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DutyDepCode" runat="server" />
<input type="hidden" id="DutyUserCode" runat="server" />
<input type="text" id="AuditStatus" runat="server" />
<input type="text" id="IsFormalSignUp" runat="server" />
</form>
</body>
</html>
