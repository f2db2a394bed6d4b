<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers.FollowUp.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="hidden" id="TradeStateID" runat="server" />
<input type="hidden" id="FollowUpStageID" runat="server" />
<input type="hidden" id="CustTypeID2" runat="server" />
<input type="hidden" id="FollowUpStageID2" runat="server" />
</form>
</body>
</html>
