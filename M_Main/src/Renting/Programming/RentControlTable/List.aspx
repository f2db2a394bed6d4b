<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.RentControlTable.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="RentRoomState" runat="server" />
</form>
</body>
</html>
