<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Handle.RoomCheckIn" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CheckInTime" runat="server" />
<input type="text" id="CheckInUserName" runat="server" />
<input type="hidden" id="CheckInUserCode" runat="server" />
<input type="hidden" id="ContractRoomIDs" runat="server" />
</form>
</body>
</html>
