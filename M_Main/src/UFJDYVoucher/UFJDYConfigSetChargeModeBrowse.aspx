<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetChargeModeBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
</form>
</body>
</html>
