<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.ChargesNew.BusinessTradeInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="ReceID" runat="server" />
<input type="hidden" id="SelectRoomList" runat="server" />
<input type="hidden" id="SelRoomIDs" runat="server" />
<input type="hidden" id="SelRoomSigns" runat="server" />
<input type="hidden" id="BuildSNums" runat="server" />
<input type="hidden" id="hiBuildNames" runat="server" />
<input type="hidden" id="hiRoomSigns" runat="server" />
<input type="hidden" id="RoomIDs" runat="server" />
<input type="hidden" id="hiRegionNames" runat="server" />
<input type="hidden" id="hiParkNames" runat="server" />
<input type="hidden" id="ParkIDs" runat="server" />
<input type="hidden" id="hiCostNames" runat="server" />
<input type="hidden" id="RegionSNums" runat="server" />
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="hiLoginUserCode" runat="server" />
<input type="hidden" id="hiIsSQLData" runat="server" />
<input type="hidden" id="CostIDs" runat="server" />
<input type="hidden" id="StanIDs" runat="server" />
<input type="hidden" id="hiStanNames" runat="server" />
<input type="hidden" id="PageIndex" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
<input type="hidden" id="CostGeneType" runat="server" />
<input type="hidden" id="OptCode" runat="server" />
<input type="hidden" id="Flag" runat="server" />
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<select id="FeesDateType" runat="server"></select>
<input type="text" id="RoomSigns" runat="server" />
<input type="text" id="BuildNames" runat="server" />
<input type="text" id="RegionNames" runat="server" />
<select id="CustTypeID" runat="server"></select>
<select id="ChargeTypeID" runat="server"></select>
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="hiCustName" runat="server" />
<select id="SelectRoomID" runat="server"></select>
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiRoomSign" runat="server" />
<input type="text" id="RoomStateNames" runat="server" />
<input type="text" id="CarparkNames" runat="server" />
<input type="hidden" id="CarparkIDs" runat="server" />
<input type="hidden" id="hiCarparkNames" runat="server" />
<input type="text" id="ParkNames" runat="server" />
<input type="text" id="CostNames" runat="server" />
<input type="text" id="StanNames" runat="server" />
<select id="IsFreeze" runat="server"></select>
</form>
</body>
</html>
