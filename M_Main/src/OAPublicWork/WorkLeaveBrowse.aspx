<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.WorkLeaveBrowse" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="hidden" id="StoreroomCode" runat="server" />
<input type="text" id="FeesStateDate" runat="server" />
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<input type="button" id="btnAdd" runat="server" value="btnAdd" />
<input type="text" id="OutDate" runat="server" />
<input type="text" id="OutStartDate" runat="server" />
<input type="text" id="OutEndDate" runat="server" />
<input type="text" id="OutThing" runat="server" />
<select id="IsReturn" runat="server"></select>
<uc:OperatTitle ID="mOperatTitle" runat="server" />
</form>
</body>
</html>
