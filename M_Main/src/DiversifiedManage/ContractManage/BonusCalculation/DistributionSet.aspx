<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.BonusCalculation.DistributionSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ReceivablesBeginTime" runat="server" />
<input type="text" id="ReceivablesEndTime" runat="server" />
<input type="text" id="ContractName" runat="server" />
<input type="text" id="ContractSign" runat="server" />
<input type="text" id="SellerName" runat="server" />
<input type="text" id="BuyerCustName" runat="server" />
<input type="text" id="IsSetDistribution" runat="server" />
<input type="hidden" id="Flag" runat="server" />
</form>
</body>
</html>
