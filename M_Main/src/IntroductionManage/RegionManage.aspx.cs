/*
 * Shows the form for one region, in add or edit mode. First load sets the add mode and the
 * organisation code, lets the OPType and RegionID request values override the mode and key, and
 * passes both to InitData. The RegionSearch mode loads the region by code and switches the hidden
 * mode to RegionUpdata.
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
namespace M_Main.IntroductionManage
{
    public partial class RegionManage : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始操作模式
                hiOPType.Value = "RegionAdd";
                this.Code.Value = LoginOrganCode;


                // A missing key keeps the default, but an empty value still replaces it.
                if (Request["OPType"] != null) { hiOPType.Value = Request["OPType"].ToString(); }
                if (Request["RegionID"] != null) { this.RegionID.Value = Request["RegionID"].ToString(); }

                InitData(this.RegionID.Value, hiOPType.Value.ToString());
            }
        }

        private void InitData(string strRegionID, string strOPType)
        {
            switch (strOPType)
            {
                case "RegionAdd":
                    //初始页面URL参数
                    break;
                // The mode changes to RegionUpdata only after InitRecord returns without throwing.
                case "RegionSearch":
                    //初始化记录
                    InitRecord(strRegionID);
                    hiOPType.Value = "RegionUpdata";
                    break;
                default:
                    break;
            }
        }

        private void InitRecord(string strRegionID)
        {
            try
            {
                using (var conn = new SqlConnection(LoginSQLConnStr))
                {
                    var dataReader = conn.ExecuteReader("SELECT * FROM view_Sys_Region_Filter WHERE RegionCode = @RegionCode", new { RegionCode = strRegionID });
                    var dataSet = dataReader.ToDataSet();

                    if (dataSet.Tables.Count > 0)
                    {
                        using (var t = dataSet.Tables[0])
                        {
                            if (t.Rows.Count > 0)
                            {
                                DataRow dr = t.Rows[0];

                                this.RegionID.Value = dr["RegionCode"].ToString();
                                this.RegionName.Value = dr["RegionName"].ToString();
                                this.OrganName.Value = dr["OrganName"].ToString();
                                this.OrganCode.Value = dr["OrganCode"].ToString();
                            }
                            t.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }
}
