<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractChangeAfterCostNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="ContID" runat="server" />
<input type="hidden" id="OriginalContID" runat="server" />
<input type="hidden" id="NowContID" runat="server" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="IsComb" runat="server" />
</form>
</body>
</html>
