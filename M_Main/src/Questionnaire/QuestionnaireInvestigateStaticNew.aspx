<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigateStaticNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<input type="text" id="QPStarTime" runat="server" />
<input type="text" id="QPEndTime" runat="server" />
</form>
</body>
</html>
