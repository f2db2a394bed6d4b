<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionSendLetterManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="Id" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="FileType" runat="server" />
<input type="hidden" id="FileId" runat="server" />
<input type="hidden" id="Matter" runat="server" />
<input type="hidden" id="FileName" runat="server" />
<input type="hidden" id="FilePath" runat="server" />
<input type="hidden" id="StarDate" runat="server" />
<input type="hidden" id="EndDate" runat="server" />
<input type="hidden" id="Remarks" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="IntroductionId" runat="server" />
<input type="text" id="StageName" runat="server" />
<input type="hidden" id="StageId" runat="server" />
<input type="text" id="ProposalNumber" runat="server" />
<select id="IsReply" runat="server"></select>
<input type="text" id="AdoptNumber" runat="server" />
<input type="text" id="ReplyNumber" runat="server" />
<input type="text" id="NoReplyNumber" runat="server" />
</form>
</body>
</html>
