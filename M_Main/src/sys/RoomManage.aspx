<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.sys.RoomManage" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="GroupSort" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<input type="text" id="RoomSign" runat="server" />
<input type="text" id="RoomName" runat="server" />
<input type="text" id="UnitSNum" runat="server" />
<input type="text" id="FloorSNum" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiUnitSNum" runat="server" />
<input type="hidden" id="hiFloorSNum" runat="server" />
<asp:DropDownList ID="BuildSNum" runat="server" AutoPostBack="true"></asp:DropDownList>
<input type="text" id="CommonArea" runat="server" />
<input type="text" id="InteriorArea" runat="server" />
<input type="text" id="BuildArea" runat="server" />
<select id="RegionSNum" runat="server"></select>
<select id="PropertyRights" runat="server"></select>
<select id="PropertyUses" runat="server"></select>
<select id="UsesState" runat="server"></select>
<select id="RoomModel" runat="server"></select>
<asp:CheckBox ID="Configuration1" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration2" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration3" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration4" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration5" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration6" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration7" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration8" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration9" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration10" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration11" runat="server"></asp:CheckBox>
<asp:CheckBox ID="Configuration12" runat="server"></asp:CheckBox>
<input type="text" id="RoomSNum" runat="server" />
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<input type="text" id="AdjunctName" runat="server" />
<input type="file" id="btnFile" runat="server" />
<input type="button" id="btnFileUp" runat="server" value="btnFileUp" />
<input type="text" id="FloorHeight" runat="server" />
<input type="text" id="BuildStructure" runat="server" />
<input type="text" id="BearParameters" runat="server" />
<input type="text" id="PoolRatio" runat="server" />
<input type="text" id="Renovation" runat="server" />
<input type="hidden" id="Advertising" runat="server" />
<input type="hidden" id="HidRoomState" runat="server" />
<asp:DropDownList ID="RoomState" runat="server"></asp:DropDownList>
<input type="hidden" id="HidChange" runat="server" />
<input type="text" id="GardenArea" runat="server" />
<input type="hidden" id="hiback" runat="server" />
<asp:DropDownList ID="AreaType" runat="server"></asp:DropDownList>
<input type="hidden" id="HiAreaType" runat="server" />
<input type="hidden" id="hiBuildArea" runat="server" />
<input type="hidden" id="hiCommonArea" runat="server" />
<input type="hidden" id="hiInteriorArea" runat="server" />
<input type="hidden" id="hiGardenArea" runat="server" />
<input type="text" id="ChageMemo" runat="server" />
<asp:Panel ID="changepal" runat="server"></asp:Panel>
<input type="hidden" id="hiYardArea" runat="server" />
<input type="text" id="YardArea" runat="server" />
<input type="hidden" id="hiIsTree" runat="server" />
<input type="text" id="getHouseStartDate" runat="server" />
<input type="text" id="getHouseEndDate" runat="server" />
<input type="text" id="SaleState" runat="server" />
<select id="PayState" runat="server"></select>
<input type="text" id="ContSubDate" runat="server" />
<input type="text" id="TakeOverDate" runat="server" />
<input type="text" id="ActualSubDate" runat="server" />
<select id="RoomType" runat="server"></select>
<input type="text" id="FittingTime" runat="server" />
<input type="text" id="StayTime" runat="server" />
<input type="text" id="ContractSign" runat="server" />
<input type="text" id="RightsSign" runat="server" />
<input type="hidden" id="SType" runat="server" />
<input type="text" id="PayBeginDate" runat="server" />
<input type="text" id="ChangeDate" runat="server" />
<uc:OperatTitle ID="mOperatTitle" runat="server" />
</form>
</body>
</html>
