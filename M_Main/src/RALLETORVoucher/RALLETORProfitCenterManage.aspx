<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.RALLETORProfitCenterManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="ProfitCenterID" runat="server" />
<input type="text" id="ProfitCenterCode" runat="server" />
<input type="text" id="ProfitCenterName" runat="server" />
</form>
</body>
</html>
