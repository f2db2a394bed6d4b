<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ.List" %>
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
<input type="hidden" id="CustTypeID2" runat="server" />
<input type="text" id="DistributorLevel_ZJ2" runat="server" />
<input type="hidden" id="FollowUpStageID2" runat="server" />
<input type="hidden" id="CustTypeID3" runat="server" />
<input type="text" id="DistributorLevel_ZJ3" runat="server" />
<input type="text" id="Year3" runat="server" />
<input type="text" id="Month3" runat="server" />
<input type="hidden" id="CustTypeID4" runat="server" />
<input type="text" id="DistributorLevel_ZJ4" runat="server" />
<input type="text" id="Year4" runat="server" />
<input type="text" id="Month4" runat="server" />
<input type="hidden" id="CustTypeID5" runat="server" />
<input type="text" id="DistributorLevel_ZJ5" runat="server" />
<input type="text" id="Year5" runat="server" />
<input type="text" id="Month5" runat="server" />
<input type="hidden" id="CustTypeID6" runat="server" />
<input type="text" id="DistributorLevel_ZJ6" runat="server" />
</form>
</body>
</html>
