<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentWorkingHoursApplyManage" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IsMore" runat="server" />
<input type="hidden" id="hiInfoSource" runat="server" />
<input type="text" id="BigTypeName" runat="server" />
<input type="text" id="RoleNames" runat="server" />
<select id="IsClose" runat="server"></select>
<input type="text" id="IncidentNum" runat="server" />
<input type="text" id="CoordinateNum" runat="server" />
<select id="CloseGoBackTime" runat="server"></select>
<select id="IncidentMode" runat="server"></select>
<select id="IncidentSource1" runat="server"></select>
<select id="RegionSNum" runat="server"></select>
<input type="text" id="RoleNames1" runat="server" />
<asp:DropDownList ID="BuildSNum" runat="server"></asp:DropDownList>
<input type="text" id="RoomSign" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="Phone" runat="server" />
<select id="IncidentPlace" runat="server"></select>
<input type="text" id="RegionalPlace" runat="server" />
<select id="Duty" runat="server"></select>
<input type="text" id="BigTypeName1" runat="server" />
<select id="IsTousu1" runat="server"></select>
<select id="DrFees1" runat="server"></select>
<select id="EqId" runat="server"></select>
<input type="text" id="MacRoName" runat="server" />
<select id="CloseType" runat="server"></select>
<select id="IsBeoverdue" runat="server"></select>
<select id="OverdueReason" runat="server"></select>
<select id="Operat" runat="server"></select>
<input type="text" id="IsBeoverdueHour" runat="server" />
<input type="text" id="IncidentDate1" runat="server" />
<input type="text" id="IncidentDate2" runat="server" />
<input type="text" id="ReserveDate1" runat="server" />
<input type="text" id="ReserveDate2" runat="server" />
<input type="text" id="DispDate1" runat="server" />
<input type="text" id="DispDate2" runat="server" />
<input type="text" id="ReceivingDate1" runat="server" />
<input type="text" id="ReceivingDate2" runat="server" />
<input type="text" id="ArriveData1" runat="server" />
<input type="text" id="ArriveData2" runat="server" />
<input type="text" id="MainEndDate1" runat="server" />
<input type="text" id="MainEndDate2" runat="server" />
<input type="text" id="CloseTime1" runat="server" />
<input type="text" id="CloseTime2" runat="server" />
<input type="text" id="ReplyDate1" runat="server" />
<input type="text" id="ReplyDate2" runat="server" />
<input type="text" id="AdmiMan" runat="server" />
<input type="text" id="DispMan" runat="server" />
<input type="text" id="DealMan" runat="server" />
<input type="text" id="CloseMan" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="TypeID" runat="server" />
<input type="hidden" id="hiTypeName" runat="server" />
<input type="hidden" id="BigCorpTypeID" runat="server" />
<input type="hidden" id="BigCorpTypeID1" runat="server" />
</form>
</body>
</html>
