<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCConfigSetAccountItemManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="hidden" id="hiCostName" runat="server" />
<input type="hidden" id="CorpCostID" runat="server" />
<input type="hidden" id="CostCode" runat="server" />
<input type="text" id="CostItemName" runat="server" />
<input type="hidden" id="hiCostItemName" runat="server" />
<input type="hidden" id="CostItemCode" runat="server" />
<input type="button" id="btnClearAccSubj" runat="server" value="btnClearAccSubj" />
<input type="text" id="AccountItemName" runat="server" />
<input type="hidden" id="hiAccountItemName" runat="server" />
<input type="hidden" id="AccountItemMID" runat="server" />
<input type="button" id="btnClearAccountItem" runat="server" value="btnClearAccountItem" />
</form>
</body>
</html>
