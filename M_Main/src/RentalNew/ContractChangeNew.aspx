<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractChangeNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="OriginalContID" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="text" id="ChargeUserName" runat="server" />
<select id="IsAuditing" runat="server"></select>
</form>
</body>
</html>
