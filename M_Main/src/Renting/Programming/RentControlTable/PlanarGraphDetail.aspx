<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.RentControlTable.PlanarGraphDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="Text" runat="server" />
<input type="text" id="Color" runat="server" />
</form>
</body>
</html>
