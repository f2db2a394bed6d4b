<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.PotentialCustomers_ZJ.Search_ZJ.FollowUp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID1" runat="server" />
<input type="text" id="DistributorLevel_ZJ1" runat="server" />
<input type="hidden" id="FollowUpStageID1" runat="server" />
<input type="hidden" id="CustTypeID2" runat="server" />
<input type="text" id="DistributorLevel_ZJ2" runat="server" />
<input type="text" id="Year2" runat="server" />
<input type="text" id="Month2" runat="server" />
<input type="hidden" id="CustTypeID3" runat="server" />
<input type="text" id="DistributorLevel_ZJ3" runat="server" />
<input type="text" id="Year3" runat="server" />
<input type="text" id="Month3" runat="server" />
<input type="hidden" id="CustTypeID4" runat="server" />
<input type="text" id="DistributorLevel_ZJ4" runat="server" />
<input type="hidden" id="CustTypeID5" runat="server" />
<input type="text" id="DistributorLevel_ZJ5" runat="server" />
<input type="text" id="Year5" runat="server" />
<input type="text" id="Month5" runat="server" />
</form>
</body>
</html>
