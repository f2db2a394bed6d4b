<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.Search_ZJ.Customers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="DistributorLevel_ZJ" runat="server" />
<input type="hidden" id="BusinessBrand_ZJ" runat="server" />
<input type="hidden" id="BrandAgentLevel_ZJ" runat="server" />
<input type="hidden" id="MainCarType_ZJ" runat="server" />
<input type="hidden" id="MainBussinessAddress_ZJ" runat="server" />
<input type="hidden" id="FollowUpStageID" runat="server" />
<input type="text" id="IsOnContract_ZJ" runat="server" />
</form>
</body>
</html>
