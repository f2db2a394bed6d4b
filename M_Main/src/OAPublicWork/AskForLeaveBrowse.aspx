<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.AskForLeaveBrowse" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="btnAdd" runat="server" value="btnAdd" />
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<input type="button" id="btnSelDep" runat="server" value="btnSelDep" />
<select id="CompleteName" runat="server"></select>
<input type="text" id="AskForLeaveUser" runat="server" />
<input type="text" id="CheckEndDate" runat="server" />
<input type="text" id="CheckStartDate" runat="server" />
<asp:DataGrid ID="DGrid" runat="server" OnItemCommand="DGrid_ItemCommand" OnItemDataBound="DGrid_ItemDataBound"></asp:DataGrid>
<input type="text" id="EDays" runat="server" />
<input type="text" id="EWorkDays" runat="server" />
<asp:DropDownList ID="NatureList" runat="server"></asp:DropDownList>
<uc:OperatTitle ID="mOperatTitle" runat="server" />
<input type="text" id="OrganName" runat="server" />
<asp:RadioButton ID="rbSel1" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:RadioButton ID="rbSel2" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<asp:RadioButton ID="rbSel3" GroupName="rbSel" runat="server" AutoPostBack="true"></asp:RadioButton>
<input type="text" id="SDays" runat="server" />
<input type="text" id="SWorkDays" runat="server" />
<input type="text" id="UserName" runat="server" />
<input type="text" id="UseDepart" runat="server" />
<input type="text" id="WhatThing" runat="server" />
<input type="text" id="WorkDays" runat="server" />
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="text" id="Writer" runat="server" />
<input type="text" id="WorkDepart" runat="server" />
</form>
</body>
</html>
