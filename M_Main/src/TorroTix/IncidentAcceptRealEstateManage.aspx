<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentAcceptRealEstateManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="IncidentAcceptManage" runat="server">
<input type="hidden" id="RequestURLName" runat="server" />
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="hiCustName" runat="server" />
<input type="text" id="IncidentNum" runat="server" />
<input type="button" id="btnSelCust" runat="server" value="btnSelCust" />
<input type="button" id="btnSelRoom" runat="server" value="btnSelRoom" />
<input type="button" id="btnSelCost" runat="server" value="btnSelCost" />
<input type="button" id="BtnAdd" runat="server" value="BtnAdd" />
<input type="hidden" id="hiClassID" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="IncidentID" runat="server" />
<select id="InfoSource" runat="server"></select>
<div id="div_load" runat="server"></div>
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<input type="hidden" id="hirbplace" runat="server" />
<input type="hidden" id="DispType" runat="server" />
<asp:Label ID="lb1" runat="server"></asp:Label>
<asp:DropDownList ID="RegionalPlace" runat="server" AutoPostBack="true"></asp:DropDownList>
<asp:DropDownList ID="DrClass" runat="server" AutoPostBack="true"></asp:DropDownList>
<input type="text" id="CoordinateNum" runat="server" />
<input type="text" id="TypeName" runat="server" />
<input type="text" id="IncidentP2" runat="server" />
<input type="button" id="btnPrint" runat="server" value="btnPrint" />
<input type="hidden" id="hiIncidentImgs" runat="server" />
<input type="hidden" id="TaskEqId" runat="server" />
<input type="hidden" id="hiDuty" runat="server" />
<input type="hidden" id="hiIsTouSu" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
<input type="hidden" id="hidbuttonType" runat="server" />
<input type="hidden" id="hiContent" runat="server" />
<input type="hidden" id="DispLimit" runat="server" />
<input type="hidden" id="DealLimit" runat="server" />
<input type="hidden" id="DealLimit2" runat="server" />
<input type="hidden" id="RatedWorkHour" runat="server" />
<input type="hidden" id="RatedWorkHourNumber" runat="server" />
<input type="hidden" id="KPIRatio" runat="server" />
<input type="hidden" id="ContSubDate" runat="server" />
<input type="hidden" id="BigCorpTypeID" runat="server" />
<input type="hidden" id="BigCorpTypeCode" runat="server" />
<input type="hidden" id="hiimgIncidentID" runat="server" />
<input type="hidden" id="hiImgGUID" runat="server" />
<input type="hidden" id="ReserveLimit" runat="server" />
<input type="hidden" id="IncidentPlace" runat="server" />
<input type="hidden" id="hiInfoSource" runat="server" />
<input type="hidden" id="AdmiDate" runat="server" />
<input type="hidden" id="hiTaskId" runat="server" />
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="myOrderCodeInput" runat="server" />
<div id="myEventCode" runat="server"></div>
<div id="myOrderCode" runat="server"></div>
<div id="problemCode" runat="server"></div>
<div id="projectCode" runat="server"></div>
<div id="myRoomName" runat="server"></div>
<div id="customerName" runat="server"></div>
<div id="customerPhone" runat="server"></div>
<div id="content" runat="server"></div>
<div id="appointmentTime" runat="server"></div>
<div id="appointmentServer" runat="server"></div>
<div id="imgs" runat="server"></div>
<div id="operateTime" runat="server"></div>
<div id="operatorName" runat="server"></div>
<select id="IncidentSource" runat="server"></select>
<asp:RadioButton ID="rbplace1" GroupName="rbplace" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:RadioButton ID="rbplace2" GroupName="rbplace" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:Panel ID="GGQY" runat="server"></asp:Panel>
<asp:Label ID="GQLable" runat="server"></asp:Label>
<asp:Label ID="EQLable" runat="server"></asp:Label>
<input type="text" id="EquipmentName" runat="server" />
<input type="button" id="btnEqId" runat="server" value="btnEqId" />
<input type="hidden" id="EqId" runat="server" />
<asp:Label ID="LRoomSign" runat="server"></asp:Label>
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiRoomSign" runat="server" />
<asp:Label ID="LUserName" runat="server"></asp:Label>
<input type="text" id="CustName" runat="server" />
<input type="text" id="IncidentMan" runat="server" />
<input type="text" id="Phone" runat="server" />
<input type="hidden" id="PhTypeID" runat="server" />
<textarea id="IncidentContent" runat="server"></textarea>
<input type="text" id="ReserveDate" runat="server" />
<input type="hidden" id="TypeID" runat="server" />
<input type="hidden" id="hiTypeName" runat="server" />
<asp:Label ID="Type1" runat="server"></asp:Label>
<input type="text" id="FineTypeName" runat="server" />
<input type="hidden" id="FineCorpTypeID" runat="server" />
<input type="hidden" id="FineCorpTypeCode" runat="server" />
<input type="hidden" id="FinehiCostName" runat="server" />
<input type="text" id="AdmiMan" runat="server" />
<input type="text" id="IncidentDate" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<asp:Label ID="lab_state" runat="server"></asp:Label>
<asp:Label ID="lab_jg" runat="server"></asp:Label>
</form>
</body>
</html>
