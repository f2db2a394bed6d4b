<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Plan.PlanIssueDetail" %>
<%@ Register TagPrefix="uc" TagName="BussApproved" Src="~/UserControl/BussApproved.ascx" %>
<%@ Register TagPrefix="uc" TagName="BussListWorkFlow" Src="~/UserControl/BussListWorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IssueId" runat="server" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="StorageId" runat="server" />
<input type="hidden" id="CommId" runat="server" />
<input type="hidden" id="ActualStartTime" runat="server" />
<input type="hidden" id="ActualEndTime" runat="server" />
<input type="hidden" id="PlanCycleName" runat="server" />
<input type="hidden" id="PlanMonthHid" runat="server" />
<input type="hidden" id="StartPerson" runat="server" />
<input type="hidden" id="Checker" runat="server" />
<input type="hidden" id="SearchResult" runat="server" />
<input type="hidden" id="AddResult" runat="server" />
<input type="hidden" id="UpdateResult" runat="server" />
<input type="hidden" id="DelResult" runat="server" />
<input type="hidden" id="Ture_Purchase_UpdatePrice" runat="server" />
<input type="hidden" id="Ture_Purchase_Check_UpdatePrice" runat="server" />
<input type="hidden" id="False_Purchase_UpdatePrice" runat="server" />
<input type="hidden" id="False_Purchase_Check_UpdatePrice" runat="server" />
<input type="hidden" id="GridData" runat="server" />
<input type="hidden" id="BussId" runat="server" />
<input type="hidden" id="AuditStatus" runat="server" />
<input type="submit" id="btnRemind" runat="server" value="btnRemind" OnServerClick="btnRemind_ServerClick" />
<input type="submit" id="btnJump" runat="server" value="btnJump" OnServerClick="btnJump_ServerClick" />
<input type="submit" id="BtnDealInfo" runat="server" value="BtnDealInfo" OnServerClick="BtnDealInfo_ServerClick" />
<input type="submit" id="BtnCompleteCheckLevel" runat="server" value="BtnCompleteCheckLevel" OnServerClick="BtnCompleteCheckLevel_ServerClick" />
<input type="submit" id="BtnReadOver" runat="server" value="BtnReadOver" OnServerClick="BtnReadOver_ServerClick" />
<input type="submit" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" OnServerClick="BtnCheckNoPass_ServerClick" />
<input type="submit" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" OnServerClick="BtnReturnPrevious_ServerClick" />
<input type="submit" id="BtnCheckPass" runat="server" value="BtnCheckPass" OnServerClick="BtnCheckPass_ServerClick" />
<input type="submit" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" OnServerClick="BtnSaveStartWorkFlow_ServerClick" />
<input type="submit" id="BtnSave" runat="server" value="BtnSave" OnServerClick="BtnSave_ServerClick" />
<select id="PlanCycle" runat="server"></select>
<input type="hidden" id="PlanCycleID" runat="server" />
<input type="text" id="PlanYear" runat="server" />
<select id="PlanMonth" runat="server"><option value="01">01</option><option value="02">02</option><option value="03">03</option><option value="04">04</option><option value="05">05</option><option value="06">06</option><option value="07">07</option><option value="08">08</option><option value="09">09</option><option value="10">10</option><option value="11">11</option><option value="12">12</option></select>
<input type="text" id="PlanTheme" runat="server" />
<input type="text" id="SelUserName" runat="server" />
<input type="hidden" id="SelUserCode" runat="server" />
<input type="text" id="Memo" runat="server" />
<uc:BussListWorkFlow ID="WorkFlowManage" runat="server" />
<uc:BussApproved ID="CheckLevelInfo" runat="server" />
</form>
</body>
</html>
