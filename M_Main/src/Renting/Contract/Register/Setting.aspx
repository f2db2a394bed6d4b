<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Register.Setting" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="RoomIDs" runat="server" />
<input type="text" id="BeginDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="DueDate" runat="server" />
<input type="text" id="ChargeCalculationName" runat="server" />
<input type="hidden" id="ChargeCalculation" runat="server" />
<input type="text" id="CalculationMethodName" runat="server" />
<input type="hidden" id="CalculationMethod" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="ContPrice" runat="server" />
<input type="text" id="ChargeNumber" runat="server" />
<input type="text" id="GuaranteeAmount" runat="server" />
<input type="text" id="BusinessRoyaltyRatio" runat="server" />
<input type="text" id="ContractDelinAmountStandard" runat="server" />
<input type="text" id="ContractDelinBeginDay" runat="server" />
<input type="text" id="ContractDelinBeginMonth" runat="server" />
<input type="text" id="ContractDelinBeginMonth1" runat="server" />
<input type="hidden" id="RoomResult" runat="server" />
</form>
</body>
</html>
