<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCConfigSetChargeModeRefundManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="hidden" id="ChargeMode" runat="server" />
<select id="SelChargeMode" runat="server"></select>
<input type="text" id="ChargeModeName" runat="server" />
<input type="hidden" id="hiChargeModeName" runat="server" />
<input type="hidden" id="ChargeModeCode" runat="server" />
<input type="hidden" id="ChargeModeID" runat="server" />
</form>
</body>
</html>
