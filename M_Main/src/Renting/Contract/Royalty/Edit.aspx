<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Royalty.Edit" %>
<%@ Register TagPrefix="uc" TagName="BussApproved" Src="~/UserControl/BussApproved.ascx" %>
<%@ Register TagPrefix="uc" TagName="BussListWorkFlow" Src="~/UserControl/BussListWorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="mainForm" runat="server">
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="text" id="ContractSign" runat="server" />
<input type="hidden" id="ContractType" runat="server" />
<input type="hidden" id="ContractID" runat="server" />
<input type="hidden" id="ContID" runat="server" />
<input type="text" id="CalculationMethodName" runat="server" />
<input type="hidden" id="ChargeCalculation" runat="server" />
<input type="hidden" id="CalculationMethod" runat="server" />
<input type="hidden" id="DelinType" runat="server" />
<input type="hidden" id="DelinDay" runat="server" />
<input type="hidden" id="DelinRates" runat="server" />
<input type="hidden" id="DelinDelay" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="GuaranteeAmount" runat="server" />
<input type="text" id="BusinessRoyaltyRatio" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="hidden" id="CostID" runat="server" />
<input type="text" id="BeginDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="DueDate" runat="server" />
<input type="text" id="BusinessIncome" runat="server" />
<input type="text" id="EstimatedIncome" runat="server" />
<input type="text" id="ReceivableGuaranteeAmount" runat="server" />
<input type="text" id="ReceivableRoyaltyAmount" runat="server" />
<input type="text" id="Amount" runat="server" />
<input type="text" id="Remark" runat="server" />
<uc:BussListWorkFlow ID="WorkFlowManage" runat="server" />
<uc:BussApproved ID="CheckLevelInfo" runat="server" />
<input type="submit" id="BtnReadOver" runat="server" value="BtnReadOver" OnServerClick="BtnReadOver_ServerClick" />
<input type="submit" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" OnServerClick="BtnCheckNoPass_ServerClick" />
<input type="submit" id="btnJump" runat="server" value="btnJump" OnServerClick="btnJump_ServerClick" />
<input type="submit" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" OnServerClick="BtnReturnPrevious_ServerClick" />
<input type="submit" id="BtnCheckPass" runat="server" value="BtnCheckPass" OnServerClick="BtnCheckPass_ServerClick" />
<input type="submit" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" OnServerClick="BtnSaveStartWorkFlow_ServerClick" />
<input type="submit" id="BtnSave" runat="server" value="BtnSave" OnServerClick="BtnSave_ServerClick" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="ID" runat="server" />
<input type="hidden" id="BussId" runat="server" />
<input type="hidden" id="AuditStatus" runat="server" />
<input type="hidden" id="GuaranteeAmountCollectionWay" runat="server" />
<input type="hidden" id="BusinessRoyaltyRaiseAmount" runat="server" />
</form>
</body>
</html>
