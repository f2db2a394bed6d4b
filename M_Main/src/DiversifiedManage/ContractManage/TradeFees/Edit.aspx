<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.TradeFees.Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="OrganName" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="text" id="FeesDate" runat="server" />
<input type="text" id="ChargeAmount" runat="server" />
<input type="text" id="ChargeDate" runat="server" />
<input type="text" id="ChargeUserName" runat="server" />
<input type="hidden" id="ChargeUserCode" runat="server" />
<input type="text" id="ChargeModel" runat="server" />
<input type="hidden" id="ChargeModelData" runat="server" />
<input type="text" id="Remark" runat="server" />
</form>
</body>
</html>
