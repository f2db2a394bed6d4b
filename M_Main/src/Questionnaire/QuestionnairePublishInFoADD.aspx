<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionnairePublishInFoADD" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="hiAnswer" runat="server" />
<input type="hidden" id="operationtype" runat="server" />
<input type="hidden" id="QPID" runat="server" />
<input type="hidden" id="QTIDs" runat="server" />
<input type="hidden" id="hi_StateNames1" runat="server" />
<input type="hidden" id="hi_StateNames2" runat="server" />
<input type="hidden" id="hi_StateNames3" runat="server" />
<input type="hidden" id="hi_StateNames4" runat="server" />
<input type="hidden" id="hi_StateNames5" runat="server" />
<input type="hidden" id="hi_StateNames6" runat="server" />
<input type="hidden" id="hi_StateNames7" runat="server" />
<input type="hidden" id="hi_StateNames8" runat="server" />
<input type="hidden" id="hi_StateNames9" runat="server" />
<input type="hidden" id="hi_StateNames10" runat="server" />
<input type="hidden" id="QuestionID" runat="server" />
<input type="hidden" id="QWCode" runat="server" />
<input type="hidden" id="QPQWID" runat="server" />
<input type="text" id="selQWCode" runat="server" />
<select id="QPQWQuestionSelType" runat="server"></select>
<input type="text" id="QPQWName" runat="server" />
<select id="IsMustAnswer" runat="server"></select>
<input type="text" id="QPQWpoint" runat="server" />
<select id="QPQWQuestionType" runat="server"></select>
<input type="text" id="QPQWNum" runat="server" />
<input type="text" id="QPQWStandardScore" runat="server" />
<input type="text" id="StateNames1" runat="server" />
<input type="text" id="StateNames2" runat="server" />
<input type="text" id="StateNames3" runat="server" />
<input type="text" id="StateNames4" runat="server" />
<input type="text" id="StateNames5" runat="server" />
<input type="text" id="StateNames6" runat="server" />
<input type="text" id="StateNames7" runat="server" />
<input type="text" id="StateNames8" runat="server" />
<input type="text" id="StateNames9" runat="server" />
<input type="text" id="StateNames10" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
</form>
</body>
</html>
