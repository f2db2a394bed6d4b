<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.sys.RoomBrowse" %>
<%@ Register TagPrefix="uc" TagName="OperatMenu" Src="~/UserControl/OperatMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="OperatSecMenu" Src="~/UserControl/OperatSecMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="OperatTitle" Src="~/UserControl/OperatTitle.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<asp:DataGrid ID="DGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true">
<Columns>
<asp:BoundColumn DataField="RoomID" HeaderText="RoomID"></asp:BoundColumn>
<asp:BoundColumn DataField="RoomSign" HeaderText="RoomSign" SortExpression="RoomSign"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="LB_Edit" runat="server" CommandName="Edit">Edit</asp:LinkButton> <asp:LinkButton ID="LB_Delete" runat="server" CommandName="Delete">Delete</asp:LinkButton> <asp:Label ID="lbl" runat="server"></asp:Label></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<input type="button" id="btnAdd" runat="server" value="btnAdd" />
<asp:DropDownList ID="BuildSNum" runat="server" AutoPostBack="true"></asp:DropDownList>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="hidden" id="PageIndex" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="hiSearchSql" runat="server" />
<uc:OperatTitle ID="mOperatTitle" runat="server" />
<input type="hidden" id="hiSearchData" runat="server" />
<input type="button" id="btnPrint" runat="server" value="btnPrint" />
<input type="hidden" id="PrintParms" runat="server" />
<asp:DropDownList ID="DrIsSplitUnite" runat="server" AutoPostBack="true"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="有效">有效</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="RoomState" runat="server"></asp:DropDownList>
<input type="hidden" id="TableSign" runat="server" />
<uc:OperatSecMenu ID="mOperatSecMenu" runat="server" />
<asp:CheckBox ID="IsTree" runat="server" AutoPostBack="true"></asp:CheckBox>
<uc:OperatMenu ID="mOperatMenu" runat="server" />
</form>
</body>
</html>
