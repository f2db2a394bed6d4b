<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnairePublishInFo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="hiAnswer" runat="server" />
<input type="hidden" id="hioperation" runat="server" />
<input type="hidden" id="hioperationtype" runat="server" />
<input type="hidden" id="QPID" runat="server" />
<input type="text" id="QPTitle" runat="server" />
<input type="hidden" id="hiQPType" runat="server" />
<select id="QPType" runat="server"></select>
<select id="QuestionType" runat="server"></select>
<input type="text" id="CustTypeName" runat="server" />
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="UnitType" runat="server" />
<input type="text" id="QPSlanguage" runat="server" />
<input type="text" id="QPElanguage" runat="server" />
<input type="text" id="QPStarTime" runat="server" />
<input type="hidden" id="hiQPStarTime" runat="server" />
<input type="text" id="QPEndTime" runat="server" />
<input type="hidden" id="hiQPEndTime" runat="server" />
<input type="hidden" id="hiQPMaxQuestionNum" runat="server" />
<input type="text" id="QPMaxQuestionNum" runat="server" />
<input type="hidden" id="hiQPQuestionNum" runat="server" />
<input type="text" id="QPQuestionNum" runat="server" />
<input type="hidden" id="hiQPStandardScore" runat="server" />
<input type="text" id="QPStandardScore" runat="server" />
<select id="IsPublish" runat="server"></select>
<input type="text" id="PublishMan" runat="server" />
<input type="text" id="publishTime" runat="server" />
<input type="hidden" id="hipublishTime" runat="server" />
<input type="text" id="Remarks" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
</form>
</body>
</html>
