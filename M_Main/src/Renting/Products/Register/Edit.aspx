<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Products.Register.Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ProductsName" runat="server" />
<input type="text" id="OwnerUnitName" runat="server" />
<input type="text" id="BusinessUnitName" runat="server" />
<input type="text" id="PropertyUnitName" runat="server" />
<input type="text" id="OpeningTime" runat="server" />
<input type="text" id="DeliveryTime" runat="server" />
<input type="text" id="GroundFloors" runat="server" />
<input type="text" id="UnderFloors" runat="server" />
<input type="text" id="RoomNumber" runat="server" />
<input type="text" id="ParkingNumber" runat="server" />
<input type="text" id="BuildArea" runat="server" />
<input type="text" id="RenoAttribute" runat="server" />
<input type="text" id="PropertyCategory" runat="server" />
<input type="text" id="PropertyFinelinesName" runat="server" />
<input type="hidden" id="PropertyFinelinesID" runat="server" />
<input type="text" id="RentAndSellType" runat="server" />
<input type="text" id="BusinessFormName" runat="server" />
<input type="hidden" id="BusinessFormID" runat="server" />
<input type="text" id="RentQuote" runat="server" />
<input type="text" id="PropertyManagementFeeQuote" runat="server" />
<input type="text" id="HouseholdsNumbers" runat="server" />
<input type="text" id="RentalRate" runat="server" />
<input type="text" id="Distance" runat="server" />
<input type="text" id="CustomerOverlapDegree" runat="server" />
<input type="text" id="InformationSource" runat="server" />
<input type="text" id="RefreshTime" runat="server" />
</form>
</body>
</html>
