<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ.Edit_On" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="PotentialCustomersID" runat="server" />
<input type="text" id="Year" runat="server" />
<input type="text" id="Month" runat="server" />
<input type="text" id="MonthSalesNumber" runat="server" />
<input type="text" id="YearTotalSalesNumber" runat="server" />
<input type="text" id="FollowUpTime" runat="server" />
<input type="text" id="FollowUpUserName" runat="server" />
<input type="hidden" id="FollowUpUserCode" runat="server" />
</form>
</body>
</html>
