<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.RegionBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="button" id="btnDel" runat="server" value="btnDel" />
<input type="hidden" id="Code" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="text" id="OrganName" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
</form>
</body>
</html>
