<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.RALLETORCostCenterManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="CostCenterCode" runat="server" />
<input type="text" id="CostCenterName" runat="server" />
<input type="text" id="CostCenterID" runat="server" />
</form>
</body>
</html>
