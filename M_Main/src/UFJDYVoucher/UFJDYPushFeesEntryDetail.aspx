<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYPushFeesEntryDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="BeginDate" runat="server" />
<input type="hidden" id="EndDate" runat="server" />
<input type="hidden" id="VID" runat="server" />
<input type="hidden" id="StatType" runat="server" />
<input type="hidden" id="TotalSumAmount" runat="server" />
<input type="hidden" id="IsAudit" runat="server" />
<div id="lbBeginDate" runat="server"></div>
<div id="lbEndDate" runat="server"></div>
<div id="lbPushAmount" runat="server"></div>
<div id="lbPushDate" runat="server"></div>
<asp:Label ID="lbPushMemo" runat="server"></asp:Label>
<div id="lbResultCode" runat="server"></div>
<div id="lbResultMessage" runat="server"></div>
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
</form>
</body>
</html>
