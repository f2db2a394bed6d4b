/*
 * Shows the form for one introduction stage record, in add or edit mode. On first load the page
 * sets the default add mode and fills the ArchitectureType dropdown. It then lets the OPType and
 * Id request values override the mode and key, and hands both to InitData. In search mode,
 * InitData loads the record by Id into the form controls and switches the hidden mode to
 * IntroductionStageUpdata, so the mode travels with the page to the client. Any other mode leaves
 * the form blank.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Dapper;
using Libraries;

namespace M_Main.IntroductionManage
{
    public partial class IntroductionStageManage : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始操作模式
                hiOPType.Value = "IntroductionStageAdd";
                // The hidden OrganCode is filled from the login's organisation code, and the
                // record load does not touch it.
                this.OrganCode.Value = LoginOrganCode;

                #region 物业用途、建筑类型（数据字典）
                // Only the ArchitectureType select gets options here, taken from the PropertyUses
                // dictionary.
                AppGlobal.FillDictionary(ref ArchitectureType, true, "PropertyUses", LoginSQLConnStr);
                #endregion

                // Request[...] looks in the query string, form, cookies and server variables. A
                // missing key keeps the default, but an empty value still replaces it.
                if (Request["OPType"] != null) { hiOPType.Value = Request["OPType"].ToString(); }
                if (Request["Id"] != null) { this.Id.Value = Request["Id"].ToString(); }

                // Both arguments are read back from the hidden controls, so InitData sees either
                // the request values or the defaults.
                InitData(this.Id.Value, hiOPType.Value.ToString());
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and only IntroductionStageSearch does any work.
        /// Any other string falls to the default and changes nothing. The mode becomes
        /// IntroductionStageUpdata only after InitRecord returns without throwing.
        /// </summary>
        private void InitData(string strID, string strOPType)
        {
            switch (strOPType)
            {
                case "IntroductionStageAdd":
                    //初始页面URL参数
                    break;
                case "IntroductionStageSearch":
                    //初始化记录
                    InitRecord(strID);
                    hiOPType.Value = "IntroductionStageUpdata";
                    break;
                default:
                    break;
            }
        }

        private void InitRecord(string strID)
        {
            try
            {
                using (var conn = new SqlConnection(LoginSQLConnStr))
                {
                    var dataReader = conn.ExecuteReader("SELECT * FROM view_HSPR_IntroductionStage_Filter WHERE Id = @Id", new { Id = strID });
                    var dataSet = dataReader.ToDataSet();

                    if (dataSet.Tables.Count > 0)
                    {
                        using (var t = dataSet.Tables[0])
                        {
                            if (t.Rows.Count > 0)
                            {
                                // Every column named below must exist in the view, because
                                // DataRow's indexer throws on an unknown column name. A NULL value
                                // converts to an empty string.
                                DataRow dr = t.Rows[0];

                                this.Id.Value = dr["Id"].ToString();
                                this.CommName.Value = dr["CommName"].ToString();
                                this.IntroductionId.Value = dr["IntroductionId"].ToString();
                                this.RegionName.Value = dr["RegionName"].ToString();
                                this.RegionCode.Value = dr["RegionCode"].ToString();
                                this.StageName.Value = dr["StageName"].ToString();
                                this.SalesName.Value = dr["SalesName"].ToString();
                                // The three dropdown-backed values go into the hidden Attribute,
                                // ArchitectureType and Standard DataID inputs, not into the
                                // selects themselves.
                                this.AttributeDataID.Value = dr["Attribute"].ToString();
                                this.ArchitectureTypeDataID.Value = dr["ArchitectureType"].ToString();
                                this.StandardDataID.Value = dr["Standard"].ToString();
                                this.BuildingNumber.Value = dr["BuildingNumber"].ToString();
                                this.HouseholdNumber.Value = dr["HouseholdNumber"].ToString();
                                // If these columns hold DateTime values, ToString renders them in
                                // the server's current culture format rather than a fixed pattern.
                                this.StartDate.Value = dr["StartDate"].ToString();
                                this.EstimateDate.Value = dr["EstimateDate"].ToString();
                                this.ActualDate.Value = dr["ActualDate"].ToString();
                                this.IsOperation.Value = dr["IsOperation"].ToString();
                                this.OperationDate.Value = dr["OperationDate"].ToString();
                                this.CommID.Value = dr["CommID"].ToString();
                                this.Address.Value = dr["Address"].ToString();
                                this.ArchitectureArea.Value = dr["ArchitectureArea"].ToString();
                                this.ArchitectureAreaUp.Value = dr["ArchitectureAreaUp"].ToString();
                                this.ArchitectureAreaDown.Value = dr["ArchitectureAreaDown"].ToString();
                                this.PlanArea.Value = dr["PlanArea"].ToString();
                                this.AreaRatio.Value = dr["AreaRatio"].ToString();
                                this.Density.Value = dr["Density"].ToString();
                                this.GreenlandRatio.Value = dr["GreenlandRatio"].ToString();
                                this.ManeuverParkingUp.Value = dr["ManeuverParkingUp"].ToString();
                                this.NotManeuverParkingUp.Value = dr["NotManeuverParkingUp"].ToString();
                                this.ManeuverParkingDown.Value = dr["ManeuverParkingDown"].ToString();
                                this.NotManeuverParkingDown.Value = dr["NotManeuverParkingDown"].ToString();
                                this.PropertyRoom.Value = dr["PropertyRoom"].ToString();
                                this.PropertyManageRoom.Value = dr["PropertyManageRoom"].ToString();
                                this.CommunityCenter.Value = dr["CommunityCenter"].ToString();
                                this.CommunityPension.Value = dr["CommunityPension"].ToString();
                                this.Kindergarten.Value = dr["Kindergarten"].ToString();
                                this.PrimarySchool.Value = dr["PrimarySchool"].ToString();
                                this.MiddleSchool.Value = dr["MiddleSchool"].ToString();
                                this.Garbage.Value = dr["Garbage"].ToString();
                                this.Toilets.Value = dr["Toilets"].ToString();
                                this.CulturalActivity.Value = dr["CulturalActivity"].ToString();
                                this.ControlRoom.Value = dr["ControlRoom"].ToString();
                                this.ElectricRoom.Value = dr["ElectricRoom"].ToString();
                                this.WaterPumpRoom.Value = dr["WaterPumpRoom"].ToString();
                                this.FireControlRoom.Value = dr["FireControlRoom"].ToString();
                                this.FireControlValve.Value = dr["FireControlValve"].ToString();
                                this.CommName2.Value = dr["CommName2"].ToString();
                            }
                            t.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with only the message, so the original exception
                // type, inner exception and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
        }
    }
}
