<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ParkingFeeInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="CommIds" runat="server" />
<input type="text" id="CertificateName" runat="server" />
<input type="text" id="IssueDate" runat="server" />
</form>
</body>
</html>
