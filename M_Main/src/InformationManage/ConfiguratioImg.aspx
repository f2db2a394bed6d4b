<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ConfiguratioImg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="sleepTime" runat="server" />
<img id="QrImages" runat="server" alt="" />
</form>
</body>
</html>
