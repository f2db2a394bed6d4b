<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.Incident_BaoBiaoYuJinTongJi_Report_12_Excel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
