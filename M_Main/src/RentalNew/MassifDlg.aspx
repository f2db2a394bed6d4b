<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.MassifDlg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="BuildingName" runat="server" />
<input type="hidden" id="hiNum" runat="server" />
<input type="hidden" id="hiStructureArea" runat="server" />
<input type="hidden" id="hitype" runat="server" />
<input type="hidden" id="ID" runat="server" />
<input type="text" id="Num" runat="server" />
<input type="text" id="MassifNum" runat="server" />
<input type="text" id="MassifArea" runat="server" />
<input type="text" id="SiteArea" runat="server" />
<asp:DropDownList ID="BuildSNum" runat="server"></asp:DropDownList>
<input type="text" id="BuildingArea" runat="server" />
<input type="text" id="StructureArea" runat="server" />
<input type="hidden" id="OpType" runat="server" />
</form>
</body>
</html>
