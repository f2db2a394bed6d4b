<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.TorroTix.NewIncidentEmployeeKPIStatisticsCreateExcel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
</form>
</body>
</html>
