<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.HouseNew.RoomShowQrCode" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="path" runat="server" />
</form>
</body>
</html>
