<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InquiriesNew.IncomeSearch" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><title></title></head>
<body>
<form id="NewFeesDueCutSearch" runat="server">
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="hiLoginUserCode" runat="server" />
<input type="hidden" id="hiIsSQLData" runat="server" />
<input type="hidden" id="BuildSNums" runat="server" />
<input type="hidden" id="hiBuildNames" runat="server" />
<input type="hidden" id="hiCostNames" runat="server" />
<input type="hidden" id="ChargeModes" runat="server" />
<input type="text" id="CommNames" runat="server" />
<input type="hidden" id="hiCommNames" runat="server" />
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="HChargeMode" runat="server" />
<input type="text" id="BuildNames" runat="server" />
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<input type="text" id="ChargeBeginDate" runat="server" />
<input type="text" id="ChargeEndDate" runat="server" />
<select id="ChargeMode" runat="server"></select>
<input type="text" id="CostNames" runat="server" />
<input type="hidden" id="CostIDs" runat="server" />
<input type="hidden" id="StanIDs" runat="server" />
<input type="hidden" id="hiStanNames" runat="server" />
</form>
</body>
</html>
