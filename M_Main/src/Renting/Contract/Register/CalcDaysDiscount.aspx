<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Register.CalcDaysDiscount" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="ContractID" runat="server" />
<input type="hidden" id="DiscountDays" runat="server" />
<select id="CostItem" runat="server"></select>
</form>
</body>
</html>
