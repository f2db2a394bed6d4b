<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.RegionManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="RegionID" runat="server" />
<input type="hidden" id="Code" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="text" id="OrganName" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
</form>
</body>
</html>
