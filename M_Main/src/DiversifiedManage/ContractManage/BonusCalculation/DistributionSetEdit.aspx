<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.BonusCalculation.DistributionSetEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="RoyaltyRate" runat="server" />
<input type="text" id="BusinessIncome" runat="server" />
<input type="text" id="GrowthRate" runat="server" />
<input type="text" id="RewardBaseAmount" runat="server" />
<input type="text" id="Remark" runat="server" />
</form>
</body>
</html>
