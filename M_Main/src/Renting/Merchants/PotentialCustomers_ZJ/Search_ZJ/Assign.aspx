<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.Search_ZJ.Assign" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="DistributorLevel_ZJ" runat="server" />
</form>
</body>
</html>
