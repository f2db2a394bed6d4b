<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ConfiguratioManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IID" runat="server" />
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="QuestionIID" runat="server" />
<input type="hidden" id="GridData" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="AreaName" runat="server" />
<input type="hidden" id="FileListInfoAll" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="CompanyName" runat="server" />
<input type="text" id="HouseAddress" runat="server" />
<input type="text" id="EntryName" runat="server" />
<select id="DepartmentName" runat="server"></select>
<select id="Title" runat="server"></select>
<input type="text" id="CustomerName" runat="server" />
<input type="text" id="IdentificationNumber" runat="server" />
<input type="text" id="ContactNumber" runat="server" />
<select id="Sex" runat="server"></select>
<input type="text" id="Age" runat="server" />
<input type="text" id="CurrentAddress" runat="server" />
<input type="text" id="PresentAddress" runat="server" />
<input type="text" id="RegistrationTime" runat="server" />
<select id="OnlineState" runat="server"></select>
<input type="text" id="Remarks" runat="server" />
<input type="button" id="BtnSave" runat="server" value="BtnSave" />
<input type="button" id="BtnReturn" runat="server" value="BtnReturn" />
</form>
</body>
</html>
