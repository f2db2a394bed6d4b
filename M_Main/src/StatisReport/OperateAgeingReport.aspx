<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.StatisReport.OperateAgeingReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="hBuildSNum" runat="server" />
<input type="hidden" id="hYearPeriod" runat="server" />
<input type="hidden" id="CommIDs" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<textarea id="CostNames" runat="server"></textarea>
<input type="text" id="FeesStartDate" runat="server" />
<input type="text" id="FeesEndDate" runat="server" />
<input type="text" id="FeesCutDate" runat="server" />
<input type="checkbox" id="CkIsDetail" runat="server" />
</form>
</body>
</html>
