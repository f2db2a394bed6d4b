<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Handle.RoomRentOut" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="RentOutTime" runat="server" />
<input type="text" id="RentOutUserName" runat="server" />
<input type="hidden" id="RentOutUserCode" runat="server" />
<input type="hidden" id="ContractRoomIDs" runat="server" />
<input type="text" id="RentOutReason" runat="server" />
</form>
</body>
</html>
