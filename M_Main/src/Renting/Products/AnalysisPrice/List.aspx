<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Products.AnalysisPrice.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="RenoAttribute" runat="server" />
<input type="text" id="PropertyCategory" runat="server" />
<input type="text" id="PropertyFinelinesName" runat="server" />
<input type="hidden" id="PropertyFinelinesID" runat="server" />
<input type="text" id="RentAndSellType" runat="server" />
<input type="text" id="BusinessFormName" runat="server" />
<input type="hidden" id="BusinessFormID" runat="server" />
<input type="text" id="DistanceStart" runat="server" />
<input type="text" id="DistanceEnd" runat="server" />
</form>
</body>
</html>
