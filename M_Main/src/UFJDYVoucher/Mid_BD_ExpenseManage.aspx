<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.Mid_BD_ExpenseManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="text" id="FNumber" runat="server" />
<input type="text" id="FName" runat="server" />
</form>
</body>
</html>
