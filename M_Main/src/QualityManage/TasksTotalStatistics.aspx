<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.QualityManage.TasksTotalStatistics" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<select id="TaskLevelId" runat="server"></select>
<select id="Type" runat="server"></select>
<select id="Professional" runat="server"></select>
</form>
</body>
</html>
