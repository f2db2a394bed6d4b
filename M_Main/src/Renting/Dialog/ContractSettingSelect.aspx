<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Dialog.ContractSettingSelect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="ContractID" runat="server" />
<input type="hidden" id="ChargeCalculation" runat="server" />
</form>
</body>
</html>
