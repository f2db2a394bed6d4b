<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.BonusCalculation.Calculation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ChargeDateStart1" runat="server" />
<input type="text" id="ChargeDateEnd1" runat="server" />
<input type="text" id="ContractSign1" runat="server" />
<input type="text" id="ContractName1" runat="server" />
<input type="text" id="CustName1" runat="server" />
<input type="text" id="UserName1" runat="server" />
<input type="text" id="CostName1" runat="server" />
<input type="text" id="ChargeDateStart2" runat="server" />
<input type="text" id="ChargeDateEnd2" runat="server" />
<input type="text" id="ContractSign2" runat="server" />
<input type="text" id="ContractName2" runat="server" />
<input type="text" id="CustName2" runat="server" />
<input type="text" id="UserName2" runat="server" />
<input type="text" id="CostName2" runat="server" />
</form>
</body>
</html>
