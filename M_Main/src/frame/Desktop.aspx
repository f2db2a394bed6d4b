<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.frame.DesktopNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CorpId" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="OrganName" runat="server" />
<input type="hidden" id="ChargesSubject" runat="server" />
<input type="hidden" id="CommIds" runat="server" />
<input type="hidden" id="QmArry" runat="server" />
<input type="hidden" id="QmArryCount" runat="server" />
<input type="hidden" id="QmArry1" runat="server" />
<input type="hidden" id="QmArry2" runat="server" />
<input type="hidden" id="QmArry3" runat="server" />
<input type="hidden" id="QmArry4" runat="server" />
<input type="hidden" id="QmArry5" runat="server" />
<input type="hidden" id="QmArry6" runat="server" />
<input type="hidden" id="QmArry7" runat="server" />
<input type="hidden" id="QmArry8" runat="server" />
<input type="hidden" id="QmTotalCount" runat="server" />
<div id="role_011" runat="server" visible="false"></div>
<div id="role_012" runat="server" visible="false"></div>
<asp:Label ID="manage_area" runat="server"></asp:Label>
<asp:Label ID="manage_pro" runat="server"></asp:Label>
<asp:Label ID="house_pro" runat="server"></asp:Label>
<asp:Label ID="public_pro" runat="server"></asp:Label>
<asp:Label ID="build_area" runat="server"></asp:Label>
<asp:Label ID="jacket_area" runat="server"></asp:Label>
<asp:Label ID="build_sum" runat="server"></asp:Label>
<asp:Label ID="room_sum" runat="server"></asp:Label>
<asp:Label ID="park_sum" runat="server"></asp:Label>
<asp:Label ID="Customer_sum" runat="server"></asp:Label>
<div id="role_013" runat="server" visible="false"></div>
<div id="role_014" runat="server" visible="false"></div>
<div id="role_015" runat="server" visible="false"></div>
<asp:Label ID="PersonNum" runat="server"></asp:Label>
<asp:Label ID="PersonState" runat="server"></asp:Label>
<asp:Label ID="Vacancies" runat="server"></asp:Label>
<asp:Label ID="ContractNum" runat="server"></asp:Label>
<asp:Label ID="ContractExpire" runat="server"></asp:Label>
<asp:Label ID="CertificateNum" runat="server"></asp:Label>
<asp:Label ID="Certificate" runat="server"></asp:Label>
<asp:Label ID="EntryNum" runat="server"></asp:Label>
<asp:Label ID="WorkDimissionNum" runat="server"></asp:Label>
<asp:Label ID="Quit" runat="server"></asp:Label>
<div id="role_016" runat="server" visible="false"></div>
<div id="role_017" runat="server" visible="false"></div>
</form>
</body>
</html>
