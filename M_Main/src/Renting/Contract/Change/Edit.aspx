<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Change.Edit" %>
<%@ Register TagPrefix="uc" TagName="BussApproved" Src="~/UserControl/BussApproved.ascx" %>
<%@ Register TagPrefix="uc" TagName="BussListWorkFlow" Src="~/UserControl/BussListWorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="text" id="ContractCategory" runat="server" />
<input type="text" id="ContractTypeName" runat="server" />
<input type="hidden" id="ContractType" runat="server" />
<input type="text" id="ContractSign" runat="server" />
<input type="text" id="TreatyPlaningTypeName" runat="server" />
<input type="hidden" id="TreatyPlaningType" runat="server" />
<input type="text" id="ContractName" runat="server" />
<input type="text" id="SigningType" runat="server" />
<input type="hidden" id="LeaserCall" runat="server" />
<input type="text" id="LeaserName" runat="server" />
<input type="hidden" id="LeaserID" runat="server" />
<input type="text" id="LeaserPaperName" runat="server" />
<input type="text" id="LeaserPaperCode" runat="server" />
<input type="text" id="LeaserRegAddr" runat="server" />
<input type="text" id="LeaserPostCode" runat="server" />
<input type="text" id="LeaserLegalPeople" runat="server" />
<input type="text" id="LeaserConnectpeople" runat="server" />
<input type="text" id="LeaserConnectTel" runat="server" />
<input type="hidden" id="TenantryCall" runat="server" />
<input type="text" id="TenantryCustName" runat="server" />
<input type="hidden" id="TenantryCustID" runat="server" />
<input type="text" id="TenantryPaperName" runat="server" />
<input type="text" id="TenantryPaperCode" runat="server" />
<input type="text" id="TenantryLiveAddr" runat="server" />
<input type="text" id="TenantryPostCode" runat="server" />
<input type="text" id="TenantryLegalPeople" runat="server" />
<input type="text" id="TenantryConnectpeople" runat="server" />
<input type="text" id="TenantryConnectTel" runat="server" />
<input type="text" id="TenantryPreferentialPolicy" runat="server" />
<input type="text" id="TenantryPreferentialPolicyIdCode" runat="server" />
<input type="hidden" id="ManageCall" runat="server" />
<input type="text" id="ManageName" runat="server" />
<input type="hidden" id="ManageID" runat="server" />
<input type="text" id="ManagePaperName" runat="server" />
<input type="text" id="ManagePaperCode" runat="server" />
<input type="text" id="ManageRegAddr" runat="server" />
<input type="text" id="ManagePostCode" runat="server" />
<input type="text" id="ManageLegalPeople" runat="server" />
<input type="text" id="ManageConnectpeople" runat="server" />
<input type="text" id="ManageConnectTel" runat="server" />
<input type="text" id="ContractBeginTime" runat="server" />
<input type="text" id="ContractEndTime" runat="server" />
<input type="text" id="ContractPeriod" runat="server" />
<input type="text" id="ContractPeriodDay" runat="server" />
<input type="text" id="RentFreeEndTime" runat="server" />
<input type="text" id="RentFreeReason" runat="server" />
<input type="text" id="ContractRemindOfExpiraTimetion" runat="server" />
<input type="text" id="PostPoneBeginTime" runat="server" />
<input type="text" id="PostPoneReason" runat="server" />
<input type="text" id="RoomNames" runat="server" />
<input type="hidden" id="RoomIDs" runat="server" />
<input type="text" id="RoomAddr" runat="server" />
<input type="text" id="RoomDis" runat="server" />
<input type="text" id="RoomPurpose" runat="server" />
<input type="text" id="RoomBuildArea" runat="server" />
<input type="text" id="RoomChargeArea" runat="server" />
<input type="hidden" id="ChargeCalculation" runat="server" />
<input type="hidden" id="CalculationMethod" runat="server" />
<input type="text" id="ChargeStandard" runat="server" />
<input type="text" id="ChargeUnit" runat="server" />
<input type="text" id="DiscountDays" runat="server" />
<input type="text" id="PropertyManageCostStandard" runat="server" />
<input type="text" id="PropertyManageCostUnit" runat="server" />
<input type="text" id="WaterCostStandard" runat="server" />
<input type="text" id="WaterCostUnit" runat="server" />
<input type="text" id="ElectricCostStandard" runat="server" />
<input type="text" id="ElectricCostUnit" runat="server" />
<input type="text" id="GasCostStandard" runat="server" />
<input type="text" id="GasCostUnit" runat="server" />
<input type="text" id="AirConditionerCostStandard" runat="server" />
<input type="text" id="AirConditionerCostUnit" runat="server" />
<input type="text" id="HeatSupplyCostStandard" runat="server" />
<input type="text" id="HeatSupplyCostUnit" runat="server" />
<input type="text" id="WasteTransportCostStandard" runat="server" />
<input type="text" id="WasteTransportCostUnit" runat="server" />
<input type="text" id="GuaranteeAmount" runat="server" />
<input type="hidden" id="TreatyPlaningTypeGuaranteeAmount" runat="server" />
<input type="text" id="GuaranteeAmountCollectionWay" runat="server" />
<input type="text" id="BusinessRoyaltyRatio" runat="server" />
<input type="text" id="BusinessRoyaltyRaiseAmount" runat="server" />
<input type="hidden" id="TreatyPlaningTypeBusinessRoyaltyRaiseAmount" runat="server" />
<input type="text" id="ContractTotalPrice" runat="server" />
<input type="text" id="LastContractTotalPrice" runat="server" />
<input type="text" id="ContractDepositPrice" runat="server" />
<input type="text" id="ContractDepositDis" runat="server" />
<input type="text" id="ChargingMode" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="IsContinuityChargingName" runat="server" />
<input type="hidden" id="IsContinuityCharging" runat="server" />
<input type="text" id="PaymentMethod" runat="server" />
<input type="text" id="IsModelContract" runat="server" />
<input type="text" id="ModelContractSource" runat="server" />
<input type="text" id="ModelUpdateContent" runat="server" />
<input type="text" id="ContractDescribe" runat="server" />
<input type="text" id="ContractDis" runat="server" />
<input type="text" id="Remark" runat="server" />
<input type="text" id="ContractNumber" runat="server" />
<input type="text" id="ContractPaperNumber" runat="server" />
<input type="text" id="AdjunctNumber" runat="server" />
<input type="text" id="DutyDepNameAndUserName" runat="server" />
<input type="hidden" id="DutyDepCode" runat="server" />
<input type="hidden" id="DutyUserCode" runat="server" />
<input type="text" id="SignUpTime" runat="server" />
<input type="text" id="SignUpAddress" runat="server" />
<input type="text" id="ContractChangeType" runat="server" />
<input type="text" id="ContractTerminationType" runat="server" />
<input type="text" id="RentOutReason" runat="server" />
<input type="text" id="ContractChangeExplain" runat="server" />
<uc:BussListWorkFlow ID="WorkFlowManage" runat="server" />
<uc:BussApproved ID="CheckLevelInfo" runat="server" />
<input type="submit" id="BtnReadOver" runat="server" value="BtnReadOver" OnServerClick="BtnReadOver_ServerClick" />
<input type="submit" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" OnServerClick="BtnCheckNoPass_ServerClick" />
<input type="submit" id="btnJump" runat="server" value="btnJump" OnServerClick="btnJump_ServerClick" />
<input type="submit" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" OnServerClick="BtnReturnPrevious_ServerClick" />
<input type="submit" id="BtnCheckPass" runat="server" value="BtnCheckPass" OnServerClick="BtnCheckPass_ServerClick" />
<input type="submit" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" OnServerClick="BtnSaveStartWorkFlow_ServerClick" />
<input type="submit" id="BtnSaveAndClose" runat="server" value="BtnSaveAndClose" OnServerClick="BtnSaveAndClose_ServerClick" />
<input type="submit" id="BtnSave" runat="server" value="BtnSave" OnServerClick="BtnSave_ServerClick" />
<input type="button" id="BtnPrint" runat="server" value="BtnPrint" />
<input type="hidden" id="BussId" runat="server" />
<input type="hidden" id="OpType" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="ID" runat="server" />
<input type="hidden" id="ContID" runat="server" />
<input type="hidden" id="ContractID" runat="server" />
<input type="hidden" id="RentalContractID" runat="server" />
<input type="hidden" id="RoomResult" runat="server" />
<input type="hidden" id="SettingResult" runat="server" />
<input type="hidden" id="OtherTableResult" runat="server" />
<input type="hidden" id="AuditStatus" runat="server" />
</form>
</body>
</html>
