<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.TradeFees.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="text" id="StartFeesDate" runat="server" />
<input type="text" id="EndFeesDate" runat="server" />
<input type="text" id="StartChargeDate" runat="server" />
<input type="text" id="EndChargeDate" runat="server" />
</form>
</body>
</html>
