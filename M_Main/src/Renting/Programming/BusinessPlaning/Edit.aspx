<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.BusinessPlaning.Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="AssessmentYear" runat="server" />
<input type="text" id="TreatyPlaningTypeCount" runat="server" />
<input type="text" id="RoomCount" runat="server" />
<input type="text" id="BuildAreaCount" runat="server" />
<input type="hidden" id="AssessmentCostItemIDs" runat="server" />
<input type="text" id="GuaranteedIncomeTotal" runat="server" />
<input type="text" id="TargetIncomeTotal" runat="server" />
</form>
</body>
</html>
