<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionStageBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="button" id="btnDel" runat="server" value="btnDel" />
<input type="hidden" id="Id" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="IntroductionId" runat="server" />
<select id="CommState" runat="server"></select>
<input type="text" id="StageName" runat="server" />
<input type="text" id="EstimateDateStar" runat="server" />
<input type="text" id="EstimateDateEnd" runat="server" />
</form>
</body>
</html>
