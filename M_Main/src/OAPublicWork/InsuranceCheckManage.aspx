<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.InsuranceCheckManage" %>
<%@ Register TagPrefix="uc" TagName="WebOffice" Src="~/UserControl/WebOffice.ascx" %>
<%@ Register TagPrefix="uc" TagName="WorkFlow" Src="~/UserControl/WorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="WorkFlowRecord" runat="server"></asp:Repeater>
<asp:Label ID="TempMsg" runat="server"></asp:Label>
<input type="hidden" id="PrintParms" runat="server" />
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<input type="button" id="btnRemind" runat="server" value="btnRemind" />
<input type="button" id="btnJump" runat="server" value="btnJump" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<input type="button" id="BtnReadOver" runat="server" value="BtnReadOver" />
<input type="button" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" />
<input type="button" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" />
<input type="button" id="BtnCheckPass" runat="server" value="BtnCheckPass" />
<input type="button" id="BtnIsPrint" runat="server" value="BtnIsPrint" />
<input type="button" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" />
<input type="text" id="WorkFlowType" runat="server" />
<input type="button" id="FileTypeSel" runat="server" value="FileTypeSel" />
<input type="text" id="UserName" runat="server" />
<input type="text" id="Title" runat="server" />
<textarea id="InfoContent" runat="server"></textarea>
<table><tr id="Tr1" runat="server"><td></td></tr></table>
<div id="FileList" runat="server"></div>
<input type="button" id="BtUpFileAdjunct" runat="server" value="BtUpFileAdjunct" />
<input type="text" id="AgentUserCode" runat="server" />
<input type="text" id="HandleDate" runat="server" />
<input type="text" id="TxtDealResult" runat="server" />
<uc:WorkFlow ID="WorkFlowManage" runat="server" />
<input type="button" id="BtnCompleteCheckLevel" runat="server" value="BtnCompleteCheckLevel" />
<select id="BeforeClassRole" runat="server"></select>
<select id="AfterClassRole" runat="server"></select>
<input type="button" id="Button1" runat="server" value="Button1" />
<input type="button" id="BtnDealInfo" runat="server" value="BtnDealInfo" />
<input type="text" id="LeaveDays" runat="server" />
<input type="text" id="StartDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<select id="NatureList" runat="server"></select>
<uc:WebOffice ID="WebOfficeManage" runat="server" />
<select id="HandleType" runat="server"></select>
<input type="text" id="BeforeDepart" runat="server" />
<input type="text" id="AfterDepart" runat="server" />
<input type="text" id="BeforeSalary" runat="server" />
<input type="text" id="AfterSalary" runat="server" />
<select id="Reward" runat="server"></select>
<select id="Punishment" runat="server"></select>
<select id="WorkOvertime" runat="server"></select>
<input type="text" id="UseDepart" runat="server" />
<input type="text" id="WorkStartDate" runat="server" />
</form>
</body>
</html>
