<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Programming.RentControlTable.Detail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="BuildArea" runat="server" />
<input type="text" id="RentRoomState" runat="server" />
<input type="text" id="TreatyPlaningType" runat="server" />
<input type="text" id="ContractPeriod" runat="server" />
<input type="text" id="ChargeCalculationName" runat="server" />
<input type="text" id="CalculationMethodName" runat="server" />
<input type="text" id="ChargeStandard" runat="server" />
<input type="text" id="GuaranteeAmount" runat="server" />
<input type="text" id="GuaranteeAmountCollectionWay" runat="server" />
<input type="text" id="BusinessRoyaltyRatio" runat="server" />
<input type="text" id="BusinessRoyaltyRaiseAmount" runat="server" />
<input type="text" id="ChargingMode" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="TenantryCustName" runat="server" />
<input type="text" id="SigningType" runat="server" />
<input type="text" id="ContractSign" runat="server" />
<input type="text" id="TenantryConnectpeople" runat="server" />
<input type="text" id="TenantryConnectTel" runat="server" />
<input type="text" id="ContractBeginTime" runat="server" />
<input type="text" id="ContractEndTime" runat="server" />
<input type="text" id="ContractTotalPrice" runat="server" />
<input type="text" id="ContractDepositPrice" runat="server" />
<input type="text" id="PaidAmount" runat="server" />
<input type="text" id="DebtsAmount" runat="server" />
</form>
</body>
</html>
