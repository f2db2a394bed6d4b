<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.ContractManage" %>
<%@ Register TagPrefix="uc" TagName="WebOffice" Src="~/UserControl/WebOffice.ascx" %>
<%@ Register TagPrefix="uc" TagName="WorkFlow" Src="~/UserControl/WorkFlow.ascx" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButton ID="rbSel1" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:RadioButton ID="rbSel2" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:RadioButton ID="rbSel3" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<webdiyer:AspNetPager ID="ANPCut" runat="server"></webdiyer:AspNetPager>
<input type="button" id="btnFilter" runat="server" value="btnFilter" />
<input type="button" id="btnAdd" runat="server" value="btnAdd" />
<input type="text" id="Text1" runat="server" />
<input type="button" id="BtnReadOver" runat="server" value="BtnReadOver" />
<input type="button" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" />
<input type="button" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" />
<input type="button" id="BtnCheckPass" runat="server" value="BtnCheckPass" />
<input type="button" id="BtnIsPrint" runat="server" value="BtnIsPrint" />
<input type="button" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" />
<input type="text" id="WorkFlowType" runat="server" />
<input type="button" id="FileTypeSel" runat="server" value="FileTypeSel" />
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<input type="text" id="UserName" runat="server" />
<input type="text" id="WriteDate" runat="server" />
<input type="text" id="ContractCode" runat="server" />
<input type="text" id="ContractName" runat="server" />
<input type="text" id="CompanyName" runat="server" />
<input type="text" id="ContractMoney" runat="server" />
<input type="text" id="Writer" runat="server" />
<input type="text" id="OverDate" runat="server" />
<input type="text" id="ContractDate" runat="server" />
<input type="text" id="Text2" runat="server" />
<uc:WorkFlow ID="WorkFlowManage" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
<input type="button" id="Button1" runat="server" value="Button1" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<input type="hidden" id="HiddenUserCode" runat="server" />
<input type="button" id="btnJump" runat="server" value="btnJump" />
<input type="button" id="btnRemind" runat="server" value="btnRemind" />
<asp:Repeater ID="WorkFlowRecord" runat="server"></asp:Repeater>
<asp:Label ID="TempMsg" runat="server"></asp:Label>
<table><tr id="Tr1" runat="server"><td></td></tr></table>
<div id="FileList" runat="server"></div>
<input type="button" id="BtUpFileAdjunct" runat="server" value="BtUpFileAdjunct" />
<input type="text" id="TxtDealResult" runat="server" />
<input type="button" id="BtnCompleteCheckLevel" runat="server" value="BtnCompleteCheckLevel" />
<input type="button" id="BtnDealInfo" runat="server" value="BtnDealInfo" />
<input type="text" id="LastMoney" runat="server" />
<input type="text" id="LastDate" runat="server" />
<input type="text" id="ContractLimit" runat="server" />
<input type="text" id="WorkDepart" runat="server" />
<input type="text" id="WorkStartDate" runat="server" />
<uc:WebOffice ID="WebOfficeManage" runat="server" />
</form>
</body>
</html>
