<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ConfiguratioFileManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="FilePath" runat="server" />
</form>
</body>
</html>
