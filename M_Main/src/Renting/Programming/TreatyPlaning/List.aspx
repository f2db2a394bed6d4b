<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.TreatyPlaning.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ChargeCalculation" runat="server" />
<input type="text" id="CalculationMethod" runat="server" />
</form>
</body>
</html>
