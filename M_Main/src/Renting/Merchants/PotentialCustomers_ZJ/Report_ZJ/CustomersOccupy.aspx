<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.Report_ZJ.CustomersOccupy" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="HidCommID" runat="server" />
<input type="hidden" id="HidCommName" runat="server" />
</form>
</body>
</html>
