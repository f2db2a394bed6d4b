<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.OrganRegister_ZJ.Send" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CustTypeName" runat="server" />
<input type="text" id="CustName" runat="server" />
</form>
</body>
</html>
