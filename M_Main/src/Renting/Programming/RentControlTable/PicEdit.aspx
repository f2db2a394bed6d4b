<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.RentControlTable.PicEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="PlanarGraphName" runat="server" />
<div id="ImgDiv" runat="server"></div>
</form>
</body>
</html>
