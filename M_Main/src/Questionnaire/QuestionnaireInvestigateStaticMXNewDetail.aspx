<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigateStaticMXNewDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="QPTitle" runat="server" />
<input type="hidden" id="MobilePhone" runat="server" />
</form>
</body>
</html>
