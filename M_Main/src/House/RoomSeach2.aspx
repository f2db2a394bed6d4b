<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.House.RoomSeach2" %>
<%@ Register TagPrefix="uc" TagName="OperatMenu" Src="~/UserControl/OperatMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="OperatSecMenu" Src="~/UserControl/OperatSecMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<input type="hidden" id="TableSign" runat="server" />
<select id="BuildType" runat="server"></select>
<select id="RegionSNum" runat="server"></select>
<select id="PropertyRights" runat="server"></select>
<select id="PropertyUses" runat="server"></select>
<select id="UsesState" runat="server"></select>
<asp:DropDownList ID="RoomState" runat="server"></asp:DropDownList>
<asp:DropDownList ID="BuildSNum" runat="server"></asp:DropDownList>
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<uc:OperatTitle ID="mOperatTitle" runat="server" />
<uc:OperatMenu ID="mOperatMenu" runat="server" />
<uc:OperatSecMenu ID="mOperatSecMenu" runat="server" />
<input type="text" id="PropertyStartArea" runat="server" />
<input type="text" id="PropertyEndArea" runat="server" />
<input type="text" id="BuildStartArea" runat="server" />
<input type="text" id="BuildEndArea" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="button" id="btnSelRoom" runat="server" value="btnSelRoom" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiRoomSign" runat="server" />
<input type="text" id="InteriorStartArea" runat="server" />
<input type="text" id="InteriorEndArea" runat="server" />
<input type="text" id="CommonStartArea" runat="server" />
<input type="text" id="CommonEndArea" runat="server" />
<input type="text" id="GardenStartArea" runat="server" />
<input type="text" id="GardenEndArea" runat="server" />
<input type="hidden" id="PageIndex" runat="server" />
<input type="button" id="btnExcel" runat="server" value="btnExcel" />
<input type="button" id="BtnHis" runat="server" value="BtnHis" />
<select id="RoomType" runat="server"></select>
<select id="PayState" runat="server"></select>
<input type="text" id="CommName" runat="server" />
<input type="button" id="btnSelComm" runat="server" value="btnSelComm" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<input type="hidden" id="SType" runat="server" />
<input type="text" id="ContSubStartDate" runat="server" />
<input type="text" id="ContSubEndDate" runat="server" />
<input type="text" id="TakeOverStartDate" runat="server" />
<input type="text" id="TakeOverEndDate" runat="server" />
<input type="text" id="GetHouseStartDate" runat="server" />
<input type="text" id="GetHouseEndDate" runat="server" />
<input type="text" id="ActualSubStartDate" runat="server" />
<input type="text" id="ActualSubEndDate" runat="server" />
<input type="text" id="FittingStartTime" runat="server" />
<input type="text" id="FittingEndTime" runat="server" />
<input type="text" id="StayStartTime" runat="server" />
<input type="text" id="StayEndTime" runat="server" />
</form>
</body>
</html>
