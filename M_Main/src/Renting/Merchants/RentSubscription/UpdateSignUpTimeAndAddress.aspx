<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.RentSubscription.UpdateSignUpTimeAndAddress" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="SignUpTime" runat="server" />
<input type="text" id="SignUpAddress" runat="server" />
<input type="text" id="UpdateUserName" runat="server" />
<input type="hidden" id="UpdateUserId" runat="server" />
<input type="text" id="UpdateTime" runat="server" />
</form>
</body>
</html>
