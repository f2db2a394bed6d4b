<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.PostSetManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="RegisterSetIID" runat="server" />
<input type="hidden" id="OpType" runat="server" />
</form>
</body>
</html>
