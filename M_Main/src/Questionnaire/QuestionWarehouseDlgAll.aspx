<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.QuestionWarehouseDlgAll" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="AllCheck" runat="server" />
<input type="text" id="QWCode" runat="server" />
<input type="text" id="QuestionName" runat="server" />
<input type="text" id="QuestionType" runat="server" />
</form>
</body>
</html>
