<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigatefrmJF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="type" runat="server" />
</form>
</body>
</html>
