<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ.Edit_RentOut" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="PotentialCustomersID" runat="server" />
<input type="text" id="RentOutTime" runat="server" />
<input type="text" id="RentOutReason" runat="server" />
<input type="text" id="FollowUpTime" runat="server" />
<input type="text" id="FollowUpUserName" runat="server" />
<input type="hidden" id="FollowUpUserCode" runat="server" />
</form>
</body>
</html>
