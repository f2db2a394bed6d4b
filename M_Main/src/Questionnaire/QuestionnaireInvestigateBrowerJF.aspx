<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigateBrowerJF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiSelInvesigateType" runat="server" />
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="hiCommNames" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<input type="text" id="JFTimeStart" runat="server" />
<input type="text" id="JFTimeEnd" runat="server" />
<input type="text" id="QITTimeStart" runat="server" />
<input type="text" id="QITTimEnd" runat="server" />
</form>
</body>
</html>
