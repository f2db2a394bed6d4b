<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetAccSubjExcelCreBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
