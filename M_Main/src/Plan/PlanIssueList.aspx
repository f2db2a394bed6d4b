<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Plan.PlanIssueList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="text" id="PlanTheme" runat="server" />
<input type="text" id="PlanStartTime_Begin" runat="server" />
<input type="text" id="PlanStartTime_End" runat="server" />
<input type="text" id="PlanEndTime_Begin" runat="server" />
<input type="text" id="PlanEndTime_End" runat="server" />
<input type="text" id="AddTime_Begin" runat="server" />
<input type="text" id="AddTime_End" runat="server" />
<select id="AuditStatus" runat="server"></select>
</form>
</body>
</html>
