<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.UFJDGPeriodManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="GPeriodCode" runat="server" />
<input type="text" id="GPeriodName" runat="server" />
<input type="text" id="GPeriodID" runat="server" />
</form>
</body>
</html>
