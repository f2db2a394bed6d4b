<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.QualityManage.QmPointExcel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="ItemCode" runat="server" />
</form>
</body>
</html>
