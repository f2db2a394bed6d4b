<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.Incident_BaoBiaoYuJinTongJi_Report_12" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="hiCommNames" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<input type="text" id="RoleNameList" runat="server" />
<input type="hidden" id="RoleCodeList" runat="server" />
<input type="text" id="BeginIncidentDate" runat="server" />
<input type="text" id="EndIncidentDate" runat="server" />
<input type="text" id="BeginReserveDate" runat="server" />
<input type="text" id="EndReserveDate" runat="server" />
</form>
</body>
</html>
