<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentWorkingHoursAudit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="SearchResult" runat="server" />
<input type="text" id="RatedWorkHour" runat="server" />
<input type="text" id="KPIRatio" runat="server" />
<input type="text" id="ActualWorkHour" runat="server" />
<input type="text" id="HandlePeopleNum" runat="server" />
<input type="text" id="DueAmount" runat="server" />
<input type="text" id="AuditUser" runat="server" />
<input type="text" id="AuditDate" runat="server" />
<input type="button" id="BtnSave" runat="server" value="BtnSave" />
</form>
</body>
</html>
