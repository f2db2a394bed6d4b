<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.RentingControlLeft" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommId" runat="server" />
<input type="hidden" id="IsJude" runat="server" />
</form>
</body>
</html>
