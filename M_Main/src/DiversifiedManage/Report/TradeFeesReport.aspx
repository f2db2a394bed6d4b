<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.Report.TradeFeesReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="CorpCostNames" runat="server" />
<input type="hidden" id="CorpCostIDs" runat="server" />
<input type="text" id="StartFeesDate" runat="server" />
<input type="text" id="EndFeesDate" runat="server" />
<input type="text" id="StartChargeDate" runat="server" />
<input type="text" id="EndChargeDate" runat="server" />
<input type="text" id="BuildNames" runat="server" />
<input type="hidden" id="BuildSNums" runat="server" />
<input type="text" id="ChargeModel" runat="server" />
<input type="hidden" id="ChargeModelData" runat="server" />
<input type="hidden" id="HidCommID" runat="server" />
<input type="hidden" id="HidCommName" runat="server" />
</form>
</body>
</html>
