<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.ListVoucher" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hicorpID" runat="server" />
<input type="hidden" id="hiRoomSigns" runat="server" />
</form>
</body>
</html>
