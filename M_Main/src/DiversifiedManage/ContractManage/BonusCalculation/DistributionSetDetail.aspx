<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.BonusCalculation.DistributionSetDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="RoomName" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="text" id="IsSetDistribution" runat="server" />
<input type="hidden" id="ContractID" runat="server" />
</form>
</body>
</html>
