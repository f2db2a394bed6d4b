<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Plan.PlanIssueDetailEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="fileList" runat="server" value="fileList" />
<input type="text" id="Sort" runat="server" />
<input type="text" id="PlanCoding" runat="server" />
<select id="ImportantPlan" runat="server"></select>
<input type="text" id="ImportantPlanTitlen" runat="server" />
<input type="hidden" id="ImportantPlanTitlenId" runat="server" />
<textarea id="PlanName" runat="server"></textarea>
<input type="text" id="PlanStartTime" runat="server" />
<input type="text" id="PlanEndTime" runat="server" />
<input type="text" id="PlanYear" runat="server" />
<select id="PlanMonth" runat="server"><option value="01">01</option><option value="02">02</option><option value="03">03</option><option value="04">04</option><option value="05">05</option><option value="06">06</option><option value="07">07</option><option value="08">08</option><option value="09">09</option><option value="10">10</option><option value="11">11</option><option value="12">12</option></select>
<input type="text" id="PlanType" runat="server" />
<input type="hidden" id="PlanTypeID" runat="server" />
<select id="IsConnectBudget" runat="server"></select>
<select id="ConnectBudgetWay" runat="server"></select>
<input type="text" id="ConnectBudgetProjectName" runat="server" />
<input type="hidden" id="ConnectBudgetProject" runat="server" />
<input type="text" id="Rate" runat="server" />
<textarea id="PlanContent" runat="server"></textarea>
<textarea id="PlanExplain" runat="server"></textarea>
<input type="text" id="Target" runat="server" />
<input type="text" id="PlanCost" runat="server" />
<textarea id="PlanNode" runat="server"></textarea>
<input type="text" id="Point" runat="server" />
<input type="text" id="GetCost" runat="server" />
<select id="PlanSource" runat="server"></select>
<input type="hidden" id="PlanSourceID" runat="server" />
<input type="text" id="AssistMan" runat="server" />
<input type="button" id="fileList1" runat="server" value="fileList1" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="DetailId" runat="server" />
<input type="hidden" id="PlanCostNum" runat="server" />
<input type="hidden" id="PointNum" runat="server" />
<input type="hidden" id="GetCostNum" runat="server" />
<input type="hidden" id="Flag" runat="server" />
<input type="hidden" id="IsAdjust" runat="server" />
<input type="hidden" id="IsSingle" runat="server" />
<input type="hidden" id="PlanCycle" runat="server" />
</form>
</body>
</html>
