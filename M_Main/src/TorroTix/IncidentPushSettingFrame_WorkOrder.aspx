<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentPushSetting_WorkOrder" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="hidden" id="AllData" runat="server" />
</form>
</body>
</html>
