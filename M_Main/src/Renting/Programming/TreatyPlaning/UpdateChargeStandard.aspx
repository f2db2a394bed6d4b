<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.TreatyPlaning.UpdateChargeStandard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ChargeStandard" runat="server" />
<input type="text" id="RentCostItemName" runat="server" />
<input type="hidden" id="RentCostItemID" runat="server" />
</form>
</body>
</html>
