<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InquiriesNew.FeesBillingSearch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiLoginUserCode" runat="server" />
<input type="hidden" id="hiIsSQLData" runat="server" />
<input type="hidden" id="PageIndex" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="hiCustName" runat="server" />
<select id="FeesDateType" runat="server"></select>
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
</form>
</body>
</html>
