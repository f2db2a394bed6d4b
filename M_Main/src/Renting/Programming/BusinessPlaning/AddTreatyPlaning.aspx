<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.BusinessPlaning.AddTreatyPlaning" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="TreatyPlaningType" runat="server" />
<input type="hidden" id="TreatyPlaningID" runat="server" />
<input type="text" id="RoomCount" runat="server" />
<input type="text" id="BuildAreaCount" runat="server" />
<input type="text" id="ChargeStandard" runat="server" />
<input type="text" id="ChargeUnit" runat="server" />
<input type="text" id="GuaranteedIncome" runat="server" />
<input type="text" id="TargetIncome" runat="server" />
</form>
</body>
</html>
