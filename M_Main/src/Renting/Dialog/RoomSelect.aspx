<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Dialog.RoomSelect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="TreatyPlaningID" runat="server" />
<input type="hidden" id="IsOnTreatyPlaning" runat="server" />
</form>
</body>
</html>
