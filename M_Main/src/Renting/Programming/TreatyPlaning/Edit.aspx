<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.TreatyPlaning.Edit" %>
<%@ Register TagPrefix="uc" TagName="BussApproved" Src="~/UserControl/BussApproved.ascx" %>
<%@ Register TagPrefix="uc" TagName="BussListWorkFlow" Src="~/UserControl/BussListWorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="mainForm" runat="server">
<input type="hidden" id="BussId" runat="server" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="ID" runat="server" />
<input type="hidden" id="AuditStatus" runat="server" />
<input type="hidden" id="SearchResult" runat="server" />
<input type="text" id="TreatyPlaningType" runat="server" />
<input type="text" id="ContractPeriod" runat="server" />
<input type="text" id="ContractPeriodDay" runat="server" />
<input type="hidden" id="ChargeCalculation" runat="server" />
<input type="hidden" id="CalculationMethod" runat="server" />
<input type="text" id="ChargeStandard" runat="server" />
<input type="text" id="ChargeUnit" runat="server" />
<input type="text" id="GuaranteeAmount" runat="server" />
<input type="text" id="GuaranteeAmountCollectionWay" runat="server" />
<input type="text" id="BusinessRoyaltyRatio" runat="server" />
<input type="text" id="BusinessRoyaltyRaiseAmount" runat="server" />
<input type="text" id="ChargingMode" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="RentCostItemName" runat="server" />
<input type="hidden" id="RentCostItemID" runat="server" />
<input type="text" id="DepositCostItemName" runat="server" />
<input type="hidden" id="DepositCostItemID" runat="server" />
<input type="text" id="ContractDepositPrice" runat="server" />
<input type="text" id="ContractDelinAmountStandard" runat="server" />
<input type="text" id="DiscountDays" runat="server" />
<input type="text" id="ContractDelinBeginDay" runat="server" />
<input type="text" id="ContractDelinBeginMonth" runat="server" />
<input type="text" id="ContractDelinBeginMonth1" runat="server" />
<input type="hidden" id="HidRoomResult" runat="server" />
<uc:BussListWorkFlow ID="WorkFlowManage" runat="server" />
<uc:BussApproved ID="CheckLevelInfo" runat="server" />
<input type="submit" id="BtnReadOver" runat="server" value="BtnReadOver" OnServerClick="BtnReadOver_ServerClick" />
<input type="submit" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" OnServerClick="BtnCheckNoPass_ServerClick" />
<input type="submit" id="btnJump" runat="server" value="btnJump" OnServerClick="btnJump_ServerClick" />
<input type="submit" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" OnServerClick="BtnReturnPrevious_ServerClick" />
<input type="submit" id="BtnCheckPass" runat="server" value="BtnCheckPass" OnServerClick="BtnCheckPass_ServerClick" />
<input type="submit" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" OnServerClick="BtnSaveStartWorkFlow_ServerClick" />
<input type="submit" id="BtnSave" runat="server" value="BtnSave" OnServerClick="BtnSave_ServerClick" />
</form>
</body>
</html>
