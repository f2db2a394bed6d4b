<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnaireInvestigateSeachBrower" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiSelInvesigateType" runat="server" />
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="hiCommNames" runat="server" />
<input type="hidden" id="hiQITQuestionType" runat="server" />
<select id="QuestionaireType" runat="server"></select>
<select id="IsParkCust" runat="server"></select>
<input type="text" id="MobilePhone" runat="server" />
</form>
</body>
</html>
