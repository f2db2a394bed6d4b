<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentPublicApplyManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="text" id="Title" runat="server" />
<select id="AuditState" runat="server"></select>
<input type="text" id="UserName" runat="server" />
<input type="text" id="WorkStartDate_Begin" runat="server" />
<input type="text" id="WorkStartDate_End" runat="server" />
<input type="hidden" id="FromIndex" runat="server" />
</form>
</body>
</html>
