<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYPushFeesDueBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="BeginDate" runat="server" />
<input type="hidden" id="EndDate" runat="server" />
<input type="hidden" id="VID" runat="server" />
<input type="hidden" id="PushType" runat="server" />
<input type="hidden" id="TotalSumAmount" runat="server" />
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<textarea id="CostNames" runat="server"></textarea>
<input type="button" id="btnCre" runat="server" value="btnCre" />
<div id="lbBeginDate" runat="server"></div>
<div id="lbEndDate" runat="server"></div>
<div id="lbPushAmount" runat="server"></div>
<div id="lbPushDate" runat="server"></div>
<input type="button" id="btnOk" runat="server" value="btnOk" />
</form>
</body>
</html>
