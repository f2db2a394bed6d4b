<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.OAPublicWork.BorrowerMoneyManage" %>
<%@ Register TagPrefix="uc" TagName="WebOffice" Src="~/UserControl/WebOffice.ascx" %>
<%@ Register TagPrefix="uc" TagName="WorkFlow" Src="~/UserControl/WorkFlow.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="BtnReadOver" runat="server" value="BtnReadOver" />
<input type="button" id="BtnReturnPrevious" runat="server" value="BtnReturnPrevious" />
<input type="button" id="BtnCheckNoPass" runat="server" value="BtnCheckNoPass" />
<input type="button" id="BtnCheckPass" runat="server" value="BtnCheckPass" />
<input type="button" id="BtnIsPrint" runat="server" value="BtnIsPrint" />
<input type="button" id="BtnSaveStartWorkFlow" runat="server" value="BtnSaveStartWorkFlow" />
<input type="text" id="WorkFlowType" runat="server" />
<input type="button" id="FileTypeSel" runat="server" value="FileTypeSel" />
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<input type="text" id="AskForDate" runat="server" />
<input type="text" id="BorrowerMoney" runat="server" />
<input type="text" id="HowUse" runat="server" />
<asp:Label ID="MoneyChar" runat="server"></asp:Label>
<asp:RadioButton ID="rbSel1" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:RadioButton ID="rbSel2" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:RadioButton ID="rbSel3" GroupName="rbSel" runat="server"></asp:RadioButton>
<asp:RadioButton ID="rbSel4" GroupName="rbSel" runat="server"></asp:RadioButton>
<input type="text" id="UserName" runat="server" />
<input type="text" id="Mark" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
<input type="button" id="btnRet" runat="server" value="btnRet" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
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
<uc:WorkFlow ID="WorkFlowManage" runat="server" />
<uc:WebOffice ID="WebOfficeManage" runat="server" />
<select id="IsCheckOver" runat="server"></select>
<input type="text" id="WorkStartDate" runat="server" />
<input type="text" id="Title" runat="server" />
<input type="text" id="UseDepart" runat="server" />
<input type="text" id="UseUser" runat="server" />
</form>
</body>
</html>
