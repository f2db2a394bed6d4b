<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.SendCarBrowse" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButton ID="rbSel1" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:RadioButton ID="rbSel2" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:RadioButton ID="rbSel3" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:DataGrid ID="DGrid" runat="server" OnItemCommand="DGrid_ItemCommand" OnItemDataBound="DGrid_ItemDataBound"></asp:DataGrid>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<input type="button" id="btnAdd" runat="server" value="btnAdd" />
<input type="text" id="UseMark" runat="server" />
<input type="text" id="UserName" runat="server" />
<input type="text" id="OrganName" runat="server" />
<input type="button" id="btnSelDep" runat="server" value="btnSelDep" />
<input type="text" id="CheckStartDate" runat="server" />
<input type="text" id="CheckEndDate" runat="server" />
<uc:OperatTitle ID="mOperatTitle" runat="server" />
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<select id="CompleteName" runat="server"></select>
<input type="text" id="WorkDays" runat="server" />
<input type="text" id="UseDepart" runat="server" />
<input type="text" id="UseCarMan" runat="server" />
<input type="text" id="Place" runat="server" />
<input type="text" id="StartDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="OprUser" runat="server" />
<input type="text" id="CarNum" runat="server" />
<input type="text" id="SWorkDays" runat="server" />
<input type="text" id="EWorkDays" runat="server" />
</form>
</body>
</html>
