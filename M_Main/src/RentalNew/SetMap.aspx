<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.SetMap" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="Title" runat="server" />
<input type="hidden" id="hiRoomids" runat="server" />
<input type="hidden" id="hiCoordinates" runat="server" />
<input type="hidden" id="hipoints" runat="server" />
</form>
</body>
</html>
