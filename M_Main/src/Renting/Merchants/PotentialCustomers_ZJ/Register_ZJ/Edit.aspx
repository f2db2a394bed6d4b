<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.Register_ZJ.Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="UnitType" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="PaperNameID" runat="server" />
<input type="text" id="PaperCode" runat="server" />
<input type="text" id="DistributorLevel_ZJ" runat="server" />
<input type="hidden" id="BusinessBrand_ZJ" runat="server" />
<input type="hidden" id="BrandAgentLevel_ZJ" runat="server" />
<input type="hidden" id="MainCarType_ZJ" runat="server" />
<input type="hidden" id="MainBussinessAddress_ZJ" runat="server" />
<input type="hidden" id="OtherBussinessAddress_ZJ" runat="server" />
<input type="text" id="SalesNumbersCount_ZJ" runat="server" />
<input type="text" id="ServiceNumbersCount_ZJ" runat="server" />
<input type="text" id="IsOnContract_ZJ" runat="server" />
<input type="text" id="RegisteredCapital_ZJ" runat="server" />
<input type="text" id="OwnershipStructure_ZJ" runat="server" />
<input type="text" id="LegalRepr" runat="server" />
<input type="text" id="LegalReprTel" runat="server" />
<input type="text" id="ActualChargePeople_ZJ" runat="server" />
<input type="text" id="ActualChargePeopleTel_ZJ" runat="server" />
<input type="text" id="ConnectPeople" runat="server" />
<input type="text" id="ConnectPeopleTel" runat="server" />
<input type="text" id="PostCode" runat="server" />
<input type="text" id="EMail" runat="server" />
<input type="text" id="CreditLine_ZJ" runat="server" />
<input type="text" id="EmployeeNumbers_ZJ" runat="server" />
<input type="text" id="DiversifiedBusinessScope_ZJ" runat="server" />
<input type="text" id="SecondDistributors_ZJ" runat="server" />
<input type="text" id="AddUserName" runat="server" />
<input type="text" id="AddTime" runat="server" />
<input type="hidden" id="FollowUpUserCode" runat="server" />
<input type="text" id="AssignUserName" runat="server" />
<input type="text" id="AssignTime" runat="server" />
<input type="text" id="AssignRemark" runat="server" />
</form>
</body>
</html>
