/*
 * Handles list, save and delete requests for project basic information, reading optional filters
 * and the BasicsID key from the first row of the incoming table. GetList builds a where-fragment
 * for the basic-info business object, and GetListByConstUnitName pages a filtered view through
 * BaseGetData. Insert writes through SQL built by SqlBuilderHelper on the Bp.LoginSQLConnStr
 * connection and formats its answer with _resultMsgTemplate. Before saving, it updates community
 * fields from the posted province, city and county, and it refuses a new record when a matching
 * active one exists.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace Libraries
{
    public class BasicInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
           string strResult = "";
            int RecordCount, PageCount;
            // Only the first row is read, so an empty table throws before the switch.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            #region 获取参数列表
		     string sBasicsID = string.Empty;
			 string sCommId = string.Empty;
            StringBuilder strSearch = new StringBuilder();

		    string sPropertyArea = string.Empty;
		    string sAreaNumber = string.Empty;
		    if (Data.Columns.Contains("BasicsID"))
            { sBasicsID = dr["BasicsID"].ToString(); }
		    if (Data.Columns.Contains("CommIds"))
            { sCommId = dr["CommIds"].ToString(); }
		    if (Data.Columns.Contains("PropertyArea"))
            { sPropertyArea = dr["PropertyArea"].ToString(); }
		    if (Data.Columns.Contains("AreaNumber"))
            { sAreaNumber = dr["AreaNumber"].ToString(); }
            #endregion
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    #region 搜索条件整理
                      // Column names here are unqualified, unlike the aliased A. columns in the
                      // other list handlers.
                      strSearch.Append(" and isnull(IsDelete,0)!=1");
                    // Only the exact text "0" skips the CommID condition.
                    if (sCommId != "0")
                    {
                        strSearch.Append(" and CommID = " + AppGlobal.StrToInt(sCommId).ToString());
                    }
                    // Organ "01" lists every organ; other organ codes are matched exactly.
                    if (Bp.LoginOrganCode != "01")
                    { strSearch.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'"); }
                    if (sPropertyArea.Trim() != "")
                    { strSearch.Append(" And PropertyArea like '%" + AppGlobal.ChkStr(sPropertyArea.ToString().Trim()) + "%'"); }
                    if (sAreaNumber.Trim() != "")
                    { strSearch.Append(" And AreaNumber like '%" + AppGlobal.ChkStr(sAreaNumber.ToString().Trim()) + "%'"); }
                    // Style 120 makes CONVERT produce a yyyy-mm-dd prefix, so the posted value
                    // must use that form to match; doubling quotes turns O'X into O''X inside the
                    // literal.
                    if (Data.Columns.Contains("ActualEnterTime") && dr["ActualEnterTime"].ToString() != "")
                    {
                        strSearch.Append(" And CONVERT(VARCHAR(10),ActualEnterTime,120) = '" + dr["ActualEnterTime"].ToString().Replace("'", "''") + "'");
                    }
                    // The start and end bounds compare as text in the same yyyy-mm-dd form and are
                    // inclusive.
                    if (Data.Columns.Contains("ActualEnterTimeStart") && dr["ActualEnterTimeStart"].ToString() != "")
                    {
                        strSearch.Append(" And CONVERT(VARCHAR(10),ManageTime,120) >= '" + dr["ActualEnterTimeStart"].ToString().Replace("'", "''") + "'");
                    }
                    if (Data.Columns.Contains("ActualEnterTimeEnd") && dr["ActualEnterTimeEnd"].ToString() != "")
                    {
                        strSearch.Append(" And CONVERT(VARCHAR(10),ManageTime,120) <= '" + dr["ActualEnterTimeEnd"].ToString().Replace("'", "''") + "'");
                    }
                    #endregion
                    //记录查询的SQL 用于导出
                    Bp.LoginExcelSQL = strSearch.ToString();
                    //当前为物业公司账号登录操作的封装SP
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfo().GetList(Bp.LoginSQLConnStr,out RecordCount, out PageCount, strSearch.ToString(), (int.Parse(dr["page"].ToString()) == 0) ? 1 : int.Parse(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "BasicsID", 1);
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetListByConstUnitName":
                    // Without a non-empty hiSearchOrganCode the fragment stays empty, so the view
                    // is paged without an organ filter.
                    if (Data.Columns.Contains("hiSearchOrganCode"))
                    {
                        if (dr["hiSearchOrganCode"].ToString() != "")
                        {
                            strSearch.Append(" and OrganCode = '" + dr["hiSearchOrganCode"].ToString().Replace("'", "''") + "'");
                        }
                    }
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out RecordCount, out PageCount, strSearch.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ConstUnitName", 0, "View_HSPR_BasicInfoCom_Filter", "BasicsID");
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Insert":
                    // Insert returns the already formatted answer string, which is passed through
                    // unchanged.
                    strResult = Insert(dr);
                    break;
                case "deletes": //删除
                    try
                    {
                        // Any exception from Delete is reported as "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfo().Delete(sBasicsID);
                        strResult = "true";
                    }
                    catch (Exception)
                    {
                        strResult = "false";
                    }
                    break;
                default:
                    break;
            }


            return strResult;
        }
        private string Insert(DataRow dr)
        {
            int i = 0;
            string sSql = "";
            ELBELIA.Model.HSPR.Tb_HSPR_BasicInfo model = new ELBELIA.Model.HSPR.Tb_HSPR_BasicInfo();
            // FillModel copies matching row values into the new model.
            AppGlobal.FillModel(dr, model);
            //更新社区
            new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfo().UpdateCommunity(AppGlobal.StrToInt(Bp.LoginCommID), model.Province, model.City, model.County);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);//小区ID
            model.OrganCode = Bp.LoginOrganCode; //物业公司登录时生成

            // An empty BasicsID takes the insert path and a present one takes the update path;
            // both finish with one ExecuteSql call.
            if (string.IsNullOrEmpty(model.BasicsID))
            {
                sSql = "SELECT COUNT(1) FROM Tb_HSPR_BasicInfo WHERE IsDelete=0 and CommID='{0}'";
                sSql = string.Format(sSql, (model.ProjectNumber + "").Replace("'", "''"));
                // A count above zero stops the save with a failure message, and nothing is
                // inserted.
                if (int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(sSql.ToString()).ToString())>0)
                {
                    return string.Format(_resultMsgTemplate, "false", "当前项目基础信息已存在!", "");
                }
                // A new record gets a Guid key, creator, creation time and IsDelete 0 before the
                // insert SQL is built.
                model.BasicsID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;                                     //当前登录的物业机构编号
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);                      // 当前登录的小区CommID
                model.CreateMan = Bp.LoginUserName;
                model.CreateTime = System.DateTime.Now;
                model.IsDelete = 0;
                sSql = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.HSPR.Tb_HSPR_BasicInfo>(model, "Tb_HSPR_BasicInfo");
            }
            else
            {
                model.IsDelete = 0;
                // The stored CommID and OrganCode of the active record replace the login values
                // set earlier, so an update keeps the record's owner; if no active row matches,
                // the login values stay.
                sSql = "SELECT CommID,OrganCode FROM Tb_HSPR_BasicInfo WHERE IsDelete=0 and BasicsID='" + model.BasicsID.Replace("'", "''") + "'";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(sSql.ToString()).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    model.CommID = AppGlobal.StrToInt(dt.Rows[0]["CommID"].ToString());
                    model.OrganCode = dt.Rows[0]["OrganCode"].ToString();
                }
                sSql = SqlBuilderHelper.GetUpdateSql<ELBELIA.Model.HSPR.Tb_HSPR_BasicInfo>(model, "Tb_HSPR_BasicInfo", "BasicsID", "", "");
            }
            // ExecuteSql returns the affected row count, and a count of 0 is reported as a failed
            // save.
            i = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(sSql.ToString());

            return string.Format(_resultMsgTemplate, i > 0 ? "true" : "false", i==0? "保存失败!":"保存成功!", "");
        }
    }
}
