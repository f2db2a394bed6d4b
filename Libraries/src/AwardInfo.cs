/*
 * Handles list, save and delete requests for association award records, reading optional filters
 * and the AwardID key from the first row of the incoming table. GetList builds a where-fragment
 * with text, level and award-date range filters, keeps it in Bp.LoginExcelSQL and returns the
 * business object's page as grid JSON. Insert adds or updates depending on the AwardID and answers
 * with a "flag|message" string. deletes removes a single award by AwardID.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// 社会团体获奖管理
    /// </summary>
    public class AwardInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            int PageCount, RecordCount;
            // Only the first row of Data is used; an empty table throws before any operation runs.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            #region 获取参数列表
            string sAwardID = string.Empty;
            string sCommId = string.Empty;
            StringBuilder strSearch = new StringBuilder();

            string sRegionName = string.Empty;
            string sAwardDateBegin = string.Empty;
            string sAwardDateEnd = string.Empty;
            string sAwardName = string.Empty;
            string sGrantUnit = string.Empty;
            string sAwardLevel = string.Empty;

            // A missing column leaves its filter empty, and empty filters add nothing to the
            // search.
            if (Data.Columns.Contains("CommIds"))
            { sCommId = dr["CommIds"].ToString(); }
            if (Data.Columns.Contains("AwardID"))
            { sAwardID = dr["AwardID"].ToString(); }

            if (Data.Columns.Contains("RegionName"))
            { sRegionName = dr["RegionName"].ToString(); }
            if (Data.Columns.Contains("AwardDateBegin"))
            { sAwardDateBegin = dr["AwardDateBegin"].ToString(); }
            if (Data.Columns.Contains("AwardDateEnd"))
            { sAwardDateEnd = dr["AwardDateEnd"].ToString(); }
            if (Data.Columns.Contains("AwardName"))
            { sAwardName = dr["AwardName"].ToString(); }
            if (Data.Columns.Contains("GrantUnit"))
            { sGrantUnit = dr["GrantUnit"].ToString(); }
            if (Data.Columns.Contains("AwardLevel"))
            { sAwardLevel = dr["AwardLevel"].ToString(); }
            #endregion
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    #region 搜索条件整理
                    // Soft-deleted awards are excluded; a null IsDelete is treated as not deleted.
                    strSearch.Append(" and isnull(A.IsDelete,0)!=1");
                    // Only the literal "0" skips the project condition; any other CommIds text
                    // goes through StrToInt into a CommID filter.
                    if (sCommId != "0")
                    {
                        strSearch.Append(" and A.CommID = " + AppGlobal.StrToInt(sCommId).ToString());
                    }
                    // Organ code "01" lists awards of every organ; other codes are restricted to
                    // their own OrganCode.
                    if (Bp.LoginOrganCode != "01")
                    { strSearch.Append(" and A.OrganCode = '" + Bp.LoginOrganCode + "'"); }
                    if (sRegionName.Trim() != "")
                    { strSearch.Append(" And A.RegionName like '%" + AppGlobal.ChkStr(sRegionName.ToString().Trim()) + "%' "); }
                    // Begin and end bounds are both inclusive and independent, so giving only one
                    // yields an open range; each value passes through StrToDate and is quoted as
                    // text for the SQL comparison.
                    if (sAwardDateBegin.Trim() != "")
                    { strSearch.Append(" And A.AwardDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(sAwardDateBegin)).ToString() + "' "); }
                    if (sAwardDateEnd != "")
                    { strSearch.Append(" And A.AwardDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(sAwardDateEnd)).ToString() + "' "); }
                    // Name, grant unit and level filters all match substrings; each appended
                    // clause ends with a space.
                    if (sAwardName.Trim() != "")
                    { strSearch.Append(" And A.AwardName like '%" + AppGlobal.ChkStr(sAwardName.ToString().Trim()) + "%' "); }
                    if (sGrantUnit.Trim() != "")
                    { strSearch.Append(" And A.GrantUnit like '%" + AppGlobal.ChkStr(sGrantUnit.ToString().Trim()) + "%' "); }
                    if (sAwardLevel.Trim() != "")
                    { strSearch.Append(" And A.AwardLevel like '%" + AppGlobal.ChkStr(sAwardLevel.ToString().Trim()) + "%' "); }
                    #endregion
                    // page and rows must be present; the page is ordered by CreateTime.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AwardInfo().GetList(out PageCount, out RecordCount, strSearch.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CreateTime", 1);
                    //记录查询的SQL 用于导出
                    Bp.LoginExcelSQL = strSearch.ToString();
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Insert":
                    // A positive result from Insert becomes "true|保存成功", anything else
                    // "false|保存失败".
                    if (Insert(dr) > 0)
                    {
                        strResult = "true|保存成功";
                    }
                    else
                    {
                        strResult = "false|保存失败";
                    }
                    break;
                case "deletes": //删除
                    try
                    {
                        // Failures in Delete are caught and reported as "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AwardInfo().Delete(sAwardID);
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

        private int Insert(DataRow Row)
        {
            // The result starts at 1 and drops to 0 only when Add or Update throws; their return
            // values are not checked.
            int i = 1;
            ELBELIA.Model.HSPR.Tb_HSPR_AwardInfo model = new ELBELIA.Model.HSPR.Tb_HSPR_AwardInfo();
            model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_AwardInfo>.ToModel(Row);
            // An empty AwardID means a new award: a Guid key plus the login organ and project are
            // assigned before Add.
            if (string.IsNullOrEmpty(model.AwardID))
            {
                model.AwardID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AwardInfo().Add(model);
                }
                catch (Exception)
                { i = 0; }
            }
            else
            {
                // Updates save the posted model as it is, including whatever OrganCode and CommID
                // the row carried.
                try
                {
                    new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AwardInfo().Update(model);
                }
                catch (Exception)
                { i = 0; }
            }
            return i;
        }
    }
}
