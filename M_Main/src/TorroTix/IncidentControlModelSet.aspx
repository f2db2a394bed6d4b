<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.TorroTix.IncidentControlModelSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="hidden" id="HiInfoSource_Reply" runat="server" />
<input type="text" id="TypeName_Accep" runat="server" />
<input type="hidden" id="TypeCode_Accep" runat="server" />
<input type="text" id="PubilcTypeName_Accep" runat="server" />
<input type="hidden" id="PubilcTypeCode_Accep" runat="server" />
<select id="IsSelPeople_Accep" runat="server"></select>
<select id="EmployeeStatus_Accep" runat="server"></select>
<select id="Condition_Accep" runat="server"></select>
<input type="text" id="Num_Accep" runat="server" />
<select id="IsOrge_Assigned" runat="server"></select>
<select id="Condition_Assigned" runat="server"></select>
<input type="text" id="Num_Assigned" runat="server" />
<select id="IsReserve_Assigned" runat="server"></select>
<select id="EmployeeStatus_Assigned" runat="server"></select>
<select id="Condition2_Assigned" runat="server"></select>
<input type="text" id="Num2_Assigned" runat="server" />
<select id="IsEmployeeStar_Assigned" runat="server"></select>
<select id="IsUploadImg_Handle" runat="server"></select>
<select id="IsConfirm_Handle" runat="server"></select>
<select id="Source_Reply" runat="server"></select>
<select id="Position_Reply" runat="server"></select>
<select id="InfoSource_Reply" runat="server"></select>
<input type="checkbox" id="checkbox_1" runat="server" />
<input type="checkbox" id="checkbox_2" runat="server" />
<input type="checkbox" id="checkbox_3" runat="server" />
<input type="checkbox" id="checkbox_4" runat="server" />
<input type="checkbox" id="checkbox_5" runat="server" />
<input type="checkbox" id="checkbox_6" runat="server" />
<input type="checkbox" id="checkbox_7" runat="server" />
<input type="checkbox" id="checkbox_8" runat="server" />
<input type="checkbox" id="checkbox_9" runat="server" />
<input type="text" id="Minute" runat="server" />
<input type="button" id="BtnSave" runat="server" value="BtnSave" />
</form>
</body>
</html>
