<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.RALLETORBudgetManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="BudgetCode" runat="server" />
<input type="text" id="BudgetName" runat="server" />
<input type="text" id="BudgetID" runat="server" />
</form>
</body>
</html>
