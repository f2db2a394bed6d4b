<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetAccSubjManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionSNum" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="hidden" id="hiCostName" runat="server" />
<input type="hidden" id="CorpCostID" runat="server" />
<input type="hidden" id="CostCode" runat="server" />
<input type="text" id="TaxRate" runat="server" />
<input type="text" id="BusinessName" runat="server" />
<input type="hidden" id="hiBusinessName" runat="server" />
<input type="hidden" id="BusinessCode" runat="server" />
<input type="button" id="btnClearBusiness" runat="server" value="btnClearBusiness" />
<input type="text" id="PayName" runat="server" />
<input type="hidden" id="hiPayName" runat="server" />
<input type="hidden" id="PayCode" runat="server" />
<input type="button" id="btnClearPay" runat="server" value="btnClearPay" />
<input type="text" id="DeptName" runat="server" />
<input type="hidden" id="hiDeptName" runat="server" />
<input type="hidden" id="DeptCode" runat="server" />
<input type="button" id="btnClearDept" runat="server" value="btnClearDept" />
<input type="text" id="GroupName" runat="server" />
<input type="hidden" id="hiGroupName" runat="server" />
<input type="hidden" id="GroupCode" runat="server" />
<input type="button" id="btnClearGroup" runat="server" value="btnClearGroup" />
</form>
</body>
</html>
