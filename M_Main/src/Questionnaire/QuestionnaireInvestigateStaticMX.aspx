<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigateStaticMX" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="QPTitle" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<input type="text" id="CustName" runat="server" />
<input type="text" id="MobilePhone" runat="server" />
</form>
</body>
</html>
