<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.UFVoucher.VoucherFeesDailyCustBrowse" %>
<%@ Register TagPrefix="uc" TagName="OperatMenu" Src="~/UserControl/OperatMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:OperatTitle ID="mOperatTitle" runat="server" />
<uc:OperatMenu ID="mOperatMenu" runat="server" />
<asp:Label ID="lab_state" runat="server"></asp:Label>
<asp:Label ID="lab_jg" runat="server"></asp:Label>
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="hidden" id="VID" runat="server" />
<input type="hidden" id="PageIndex" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="button" id="btnSelComm" runat="server" value="btnSelComm" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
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
<select id="Company" runat="server"></select>
<select id="Voucher_Type" runat="server"></select>
<select id="Fiscal_Year" runat="server"></select>
<select id="Accounting_Period" runat="server"></select>
<input type="text" id="Voucher_ID" runat="server" />
<input type="text" id="Enter" runat="server" />
<input type="button" id="btnCreFees" runat="server" value="btnCreFees" />
<input type="button" id="btnSearch" runat="server" value="btnSearch" />
<input type="button" id="btnDown" runat="server" value="btnDown" />
<input type="button" id="btnExcel" runat="server" value="btnExcel" />
<input type="button" id="btnSend" runat="server" value="btnSend" />
<div id="div_load" runat="server"></div>
<asp:DropDownList ID="VouVersionSec" runat="server"></asp:DropDownList>
<input type="hidden" id="hiStartDate" runat="server" />
<input type="hidden" id="hiEndDate" runat="server" />
<input type="hidden" id="hiVoucher_Type" runat="server" />
<input type="hidden" id="hiCompany" runat="server" />
<input type="hidden" id="hiFiscal_Year" runat="server" />
<input type="hidden" id="hiAccounting_Period" runat="server" />
<input type="hidden" id="IsSend" runat="server" />
<asp:Label ID="lbSendDate" runat="server"></asp:Label>
<asp:Label ID="lbResultCode" runat="server"></asp:Label>
<asp:Label ID="lbResultdescription" runat="server"></asp:Label>
<input type="hidden" id="hiVouVersionSec" runat="server" />
</form>
</body>
</html>
