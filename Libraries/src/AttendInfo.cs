/*
 * Handles list, save and delete requests for association post records, taking optional filters and
 * the AttendID key from the first row of the incoming table. GetList turns the filters into a
 * where-fragment for the attend business object, keeps the fragment in Bp.LoginExcelSQL and
 * returns grid JSON. Insert chooses add or update from the AttendID and reports a "flag|message"
 * string. deletes removes one record by AttendID.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// 社会团体任职管理
    /// </summary>
    public class AttendInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            int PageCount, RecordCount;
            // Only the first row is read; an empty table throws before the switch runs.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            #region 获取参数列表
            string sAttendID = string.Empty;
            string sCommId = string.Empty;
            StringBuilder strSearch = new StringBuilder();

            string sRegionName = string.Empty;
            string sAssociationName = string.Empty;
            string sAssociationLevel = string.Empty;
            string sJobStatus = string.Empty;

            // Missing columns leave their values empty, and empty values add no filter in GetList.
            if (Data.Columns.Contains("CommIds"))
            { sCommId = dr["CommIds"].ToString(); }
            if (Data.Columns.Contains("AttendID"))
            { sAttendID = dr["AttendID"].ToString(); }

            if (Data.Columns.Contains("RegionName"))
            { sRegionName = dr["RegionName"].ToString(); }
            if (Data.Columns.Contains("AssociationName"))
            { sAssociationName = dr["AssociationName"].ToString(); }
            if (Data.Columns.Contains("AssociationLevel"))
            { sAssociationLevel = dr["AssociationLevel"].ToString(); }
            if (Data.Columns.Contains("JobStatus"))
            { sJobStatus = dr["JobStatus"].ToString(); }
            #endregion
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    #region 搜索条件整理
                    // Rows with IsDelete set to 1 are hidden; null counts as 0.
                    strSearch.Append(" and isnull(A.IsDelete,0)!=1");
                    // Only the exact text "0" skips the project filter; an empty or missing
                    // CommIds still appends a CommID condition built by StrToInt.
                    if (sCommId != "0")
                    {
                        strSearch.Append(" and A.CommID = " + AppGlobal.StrToInt(sCommId).ToString());
                    }
                    // Login organ "01" lists every organ; any other organ code is matched exactly.
                    if (Bp.LoginOrganCode != "01")
                    { strSearch.Append(" and A.OrganCode = '" + Bp.LoginOrganCode + "'"); }
                    // All four text filters, including AssociationLevel and JobStatus, match a
                    // substring with LIKE; whitespace-only values are skipped after Trim.
                    if (sRegionName.Trim() != "")
                    { strSearch.Append(" And A.RegionName like '%" + AppGlobal.ChkStr(sRegionName.ToString().Trim()) + "%'"); }
                    if (sAssociationName.Trim() != "")
                    { strSearch.Append(" And A.AssociationName like '%" + AppGlobal.ChkStr(sAssociationName.ToString().Trim()) + "%'"); }
                    if (sAssociationLevel.Trim() != "")
                    { strSearch.Append(" And A.AssociationLevel like '%" + AppGlobal.ChkStr(sAssociationLevel.ToString().Trim()) + "%'"); }
                    if (sJobStatus.Trim() != "")
                    { strSearch.Append(" And A.JobStatus like '%" + AppGlobal.ChkStr(sJobStatus.ToString().Trim()) + "%'"); }
                    #endregion
                    // page and rows must exist in the row; results are ordered by CreateTime.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AttendInfo().GetList(out PageCount, out RecordCount, strSearch.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CreateTime", 1);
                    //记录查询的SQL 用于导出
                    Bp.LoginExcelSQL = strSearch.ToString();
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Insert":
                    // The answer carries a flag and a message separated by "|", for example
                    // "true|保存成功".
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
                        // Any exception from Delete is reported as "false" rather than rethrown.
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AttendInfo().Delete(sAttendID);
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
            // i starts at 1 and only an exception sets it to 0, so whatever Add or Update return
            // is not used in the result.
            int i = 1;
            ELBELIA.Model.HSPR.Tb_HSPR_AttendInfo model = new ELBELIA.Model.HSPR.Tb_HSPR_AttendInfo();
            model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_AttendInfo>.ToModel(Row);
            // An empty AttendID means a new record: it gets a Guid key and the login organ and
            // project before Add.
            if (string.IsNullOrEmpty(model.AttendID))
            {
                model.AttendID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AttendInfo().Add(model);
                }
                catch (Exception)
                { i = 0; }
            }
            else
            {
                // Updates keep the OrganCode and CommID that came in the row, since neither is
                // overwritten on this path.
                try
                {
                    new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_AttendInfo().Update(model);
                }
                catch (Exception)
                { i = 0; }
            }
            return i;
        }
    }
}
