<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionStatementFQMX" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="hidden" id="RegionName" runat="server" />
</form>
</body>
</html>
