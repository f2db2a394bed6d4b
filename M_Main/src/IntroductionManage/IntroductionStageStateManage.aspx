<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionStageStateManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="UserName" runat="server" />
<input type="hidden" id="FoundDate" runat="server" />
<select id="CommState" runat="server"></select>
<input type="text" id="StarDate" runat="server" />
<input type="text" id="Remarks" runat="server" />
</form>
</body>
</html>
