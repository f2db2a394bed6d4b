<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.Mid_BD_DepartmentBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
</form>
</body>
</html>
