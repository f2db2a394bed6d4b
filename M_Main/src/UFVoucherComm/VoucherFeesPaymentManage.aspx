<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.UFVoucherComm.VoucherFeesPaymentManage" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="nYear1" runat="server"></select>
<select id="nMonth1" runat="server"></select>
<select id="nDay1" runat="server"></select>
<select id="nHour1" runat="server"></select>
<select id="nMinute1" runat="server"></select>
<select id="nYear2" runat="server"></select>
<select id="nMonth2" runat="server"></select>
<select id="nDay2" runat="server"></select>
<select id="nHour2" runat="server"></select>
<select id="nMinute2" runat="server"></select>
<input type="button" id="btnCreFees" runat="server" value="btnCreFees" />
<input type="button" id="btnDown" runat="server" value="btnDown" />
<select id="Company" runat="server"></select>
<input type="hidden" id="VID" runat="server" />
<select id="Voucher_Type" runat="server"></select>
<select id="Fiscal_Year" runat="server"></select>
<select id="Accounting_Period" runat="server"></select>
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="hidden" id="PageIndex" runat="server" />
<input type="text" id="Voucher_ID" runat="server" />
<input type="text" id="Enter" runat="server" />
<input type="button" id="btnExcel" runat="server" value="btnExcel" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<input type="hidden" id="PayID" runat="server" />
<asp:Label ID="lbPayAmount" runat="server"></asp:Label>
<asp:Label ID="lbPayDate" runat="server"></asp:Label>
<asp:Label ID="lbPayUserName" runat="server"></asp:Label>
<asp:Label ID="lbGatherDate" runat="server"></asp:Label>
<asp:Label ID="lbAccountDate" runat="server"></asp:Label>
<asp:Label ID="lbPaymentMethods" runat="server"></asp:Label>
<asp:Label ID="lbPayMemo" runat="server"></asp:Label>
<input type="hidden" id="PayUserCode" runat="server" />
<asp:DropDownList ID="VouVersionSec" runat="server"></asp:DropDownList>
<uc:OperatTitle ID="mOperatTitle" runat="server" />
</form>
</body>
</html>
