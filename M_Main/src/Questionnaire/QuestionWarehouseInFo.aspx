<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionWarehouseInFo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="hiAnswer" runat="server" />
<input type="hidden" id="hiQTIDs" runat="server" />
<input type="hidden" id="QuestionID" runat="server" />
<input type="text" id="QWCode" runat="server" />
<select id="QuestionType" runat="server"></select>
<input type="text" id="QuestionName" runat="server" />
<input type="text" id="StandardScore" runat="server" />
<select id="QTIDs" runat="server"></select>
<select id="IsStopUsing" runat="server"></select>
<input type="text" id="point" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
</form>
</body>
</html>
