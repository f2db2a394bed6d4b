<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.NoticesNew.FeesPaymentAuditCreExcel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
</form>
</body>
</html>
