<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers.Register.Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="UnitType" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="PaperNameID" runat="server" />
<input type="text" id="PaperCode" runat="server" />
<input type="text" id="Address" runat="server" />
<input type="text" id="LegalRepr" runat="server" />
<input type="text" id="LegalReprTel" runat="server" />
<input type="text" id="ConnectPeople" runat="server" />
<input type="text" id="ConnectPeopleTel" runat="server" />
<input type="text" id="PostCode" runat="server" />
<input type="text" id="EMail" runat="server" />
<input type="hidden" id="TradeStateID" runat="server" />
<input type="text" id="BusinessScope" runat="server" />
<input type="text" id="BusinessBrand" runat="server" />
<input type="text" id="BusinessLevel" runat="server" />
<input type="hidden" id="FollowUpUserCode" runat="server" />
<input type="text" id="AssignUserName" runat="server" />
<input type="text" id="AssignTime" runat="server" />
<input type="text" id="AssignRemark" runat="server" />
</form>
</body>
</html>
