<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentFreeApplyManageDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="UserCode" runat="server" />
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="BussId" runat="server" />
<input type="hidden" id="State" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="RoomSign" runat="server" />
<input type="hidden" id="BigReasonName" runat="server" />
<input type="hidden" id="BigReasonCode" runat="server" />
<input type="hidden" id="SmallReasonName" runat="server" />
<input type="hidden" id="SmalReasonCode" runat="server" />
<input type="hidden" id="FeesRoleCodes" runat="server" />
<input type="hidden" id="FeesRoleCodes_Order" runat="server" />
<input type="hidden" id="CoordinateNum" runat="server" />
<input type="submit" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" OnServerClick="BtnCheckNoPass_ServerClick" />
<input type="submit" id="BtnCheckPass" runat="server" value="BtnCheckPass" OnServerClick="BtnCheckPass_ServerClick" />
<input type="submit" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" OnServerClick="BtnSaveStartWorkFlow_ServerClick" />
<input type="text" id="CommName" runat="server" />
<input type="text" id="IncidentNum" runat="server" />
<input type="text" id="UserName" runat="server" />
<input type="text" id="WorkStartDate" runat="server" />
<input type="text" id="Title" runat="server" />
<textarea id="DelayReason" runat="server"></textarea>
</form>
</body>
</html>
