<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.MassifSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<img id="imageFullScreen" runat="server" alt="" />
<input type="hidden" id="Num" runat="server" />
<input type="hidden" id="MassifNum" runat="server" />
<input type="hidden" id="MassifArea" runat="server" />
<input type="hidden" id="SiteArea" runat="server" />
<input type="hidden" id="BuildingName" runat="server" />
<input type="hidden" id="BuildingArea" runat="server" />
<input type="hidden" id="StructureArea" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="hiNum" runat="server" />
<input type="hidden" id="ID" runat="server" />
</form>
</body>
</html>
