<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionStageManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="Id" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="FileType" runat="server" />
<input type="hidden" id="FileId" runat="server" />
<input type="hidden" id="Matter" runat="server" />
<input type="hidden" id="FileName" runat="server" />
<input type="hidden" id="FilePath" runat="server" />
<input type="hidden" id="StarDate" runat="server" />
<input type="hidden" id="EndDate" runat="server" />
<input type="hidden" id="Remarks" runat="server" />
<input type="hidden" id="StateId" runat="server" />
<input type="hidden" id="CommState" runat="server" />
<input type="hidden" id="StarDate1" runat="server" />
<input type="hidden" id="Remarks1" runat="server" />
<input type="hidden" id="ArchitectureTypeDataID" runat="server" />
<input type="hidden" id="AttributeDataID" runat="server" />
<input type="hidden" id="StandardDataID" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="IntroductionId" runat="server" />
<input type="text" id="StageName" runat="server" />
<input type="text" id="SalesName" runat="server" />
<select id="ArchitectureType" runat="server"></select>
<select id="Attribute" runat="server"></select>
<input type="text" id="BuildingNum" runat="server" />
<input type="hidden" id="BuildingNumber" runat="server" />
<select id="Standard" runat="server"></select>
<input type="text" id="HouseholdNumber" runat="server" />
<input type="text" id="StartDate" runat="server" />
<input type="text" id="EstimateDate" runat="server" />
<input type="text" id="ActualDate" runat="server" />
<select id="IsOperation" runat="server"></select>
<input type="text" id="OperationDate" runat="server" />
<input type="text" id="CommName2" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="Address" runat="server" />
<input type="text" id="ArchitectureArea" runat="server" />
<input type="text" id="ArchitectureAreaUp" runat="server" />
<input type="text" id="ArchitectureAreaDown" runat="server" />
<input type="text" id="PlanArea" runat="server" />
<input type="text" id="AreaRatio" runat="server" />
<input type="text" id="Density" runat="server" />
<input type="text" id="GreenlandRatio" runat="server" />
<input type="text" id="ManeuverParkingUp" runat="server" />
<input type="text" id="NotManeuverParkingUp" runat="server" />
<input type="text" id="ManeuverParkingDown" runat="server" />
<input type="text" id="NotManeuverParkingDown" runat="server" />
<input type="text" id="PropertyRoom" runat="server" />
<input type="text" id="PropertyManageRoom" runat="server" />
<input type="text" id="CommunityCenter" runat="server" />
<input type="text" id="CommunityPension" runat="server" />
<input type="text" id="Kindergarten" runat="server" />
<input type="text" id="PrimarySchool" runat="server" />
<input type="text" id="MiddleSchool" runat="server" />
<input type="text" id="Garbage" runat="server" />
<input type="text" id="Toilets" runat="server" />
<input type="text" id="CulturalActivity" runat="server" />
<input type="text" id="ControlRoom" runat="server" />
<input type="text" id="ElectricRoom" runat="server" />
<input type="text" id="WaterPumpRoom" runat="server" />
<input type="text" id="FireControlRoom" runat="server" />
<input type="text" id="FireControlValve" runat="server" />
<input type="text" id="QtherSupportingEquipment" runat="server" />
</form>
</body>
</html>
