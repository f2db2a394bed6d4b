<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Dialog.RoomSelectWithTreatyPlaningType" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="TreatyPlaningType" runat="server" />
<input type="hidden" id="RoomIDs" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="text" id="RoomName" runat="server" />
</form>
</body>
</html>
