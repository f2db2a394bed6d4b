<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentWorkingHoursDetailPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="InfoId" runat="server" />
<table id="TablePrint" runat="server"><tr><td></td></tr></table>
<input type="button" id="btnAssignmentPrint" runat="server" value="btnAssignmentPrint" OnServerClick="btnAssignmentPrint_ServerClick" />
<input type="hidden" id="hiIsFees" runat="server" />
<input type="text" id="IncidentDate" runat="server" />
<input type="text" id="AdmiMan" runat="server" />
<input type="text" id="DispMan" runat="server" />
<input type="text" id="DispDate" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
</form>
</body>
</html>
