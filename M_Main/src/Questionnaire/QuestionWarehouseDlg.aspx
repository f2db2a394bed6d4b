<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionWarehouseDlg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="QTIDs" runat="server" />
<input type="hidden" id="Sort" runat="server" />
<input type="hidden" id="QPID" runat="server" />
<input type="text" id="QWCode" runat="server" />
<input type="text" id="QuestionName" runat="server" />
<select id="QuestionType" runat="server"></select>
</form>
</body>
</html>
