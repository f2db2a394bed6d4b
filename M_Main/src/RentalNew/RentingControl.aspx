<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.RentingControl" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="UnitSNum" runat="server" />
<input type="hidden" id="BuildSNum" runat="server" />
<input type="hidden" id="hiRoomids" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="MasterName" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="button" id="Button1" runat="server" value="Button1" />
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
</form>
</body>
</html>
