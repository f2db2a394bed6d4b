<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ConfiguratioLeft" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="DepartmentTree" runat="server">
</form>
</body>
</html>
