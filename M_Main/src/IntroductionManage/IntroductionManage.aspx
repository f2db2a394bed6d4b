<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="Id" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="Longitude" runat="server" />
<input type="hidden" id="Latitude" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<input type="text" id="CommunityAddress" runat="server" />
</form>
</body>
</html>
