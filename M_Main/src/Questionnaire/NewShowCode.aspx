<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Questionnaire.NewShowCode" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="QPID" runat="server" />
<input type="hidden" id="QuestionType" runat="server" />
</form>
</body>
</html>
