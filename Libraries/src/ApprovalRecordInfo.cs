/*
 * Handles list, save and delete requests for approval records, reading optional filter and key
 * values from the first row of the incoming table and dispatching on OpType. GetList builds a SQL
 * where-fragment from the filters and passes it, with paging values, to the approval-record
 * business object. It stores the same fragment in Bp.LoginExcelSQL and returns the grid JSON.
 * Insert adds or updates depending on whether the row carries an ID, and deletes removes the
 * record and then its files; an unknown OpType returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace Libraries
{
    public class ApprovalRecordInfo: PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            int PageCount, RecordCount;
            // Only the first row is read, so an empty table throws here before any OpType is
            // checked.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            #region 获取参数列表
            string sID = string.Empty;
            string sCommId = string.Empty;
            StringBuilder strSearch = new StringBuilder();

            string sApprovalRecordName = string.Empty;
            string sOrganCode = string.Empty;
            string sChargeStandard = string.Empty;
            string sChargeStandardType = string.Empty;

            // Every column is optional; a missing one leaves its value empty, and the GetList
            // filters below skip empty values.
            if (Data.Columns.Contains("CommIds"))
            { sCommId = dr["CommIds"].ToString(); }
            if (Data.Columns.Contains("ID"))
            { sID = dr["ID"].ToString(); }

            if (Data.Columns.Contains("ApprovalRecordName"))
            { sApprovalRecordName = dr["ApprovalRecordName"].ToString(); }
           
            if (Data.Columns.Contains("ChargeStandard"))
            { sChargeStandard = dr["ChargeStandard"].ToString(); }

            if (Data.Columns.Contains("ChargeStandardType"))
            { sChargeStandardType = dr["ChargeStandardType"].ToString(); }
            #endregion
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    #region 搜索条件整理
                    // Soft-deleted rows are excluded, and a null IsDelete counts as not deleted.
                    strSearch.Append(" and isnull(A.IsDelete,0)!=1");
                    // When StrToInt yields 0 for CommIds, no project filter is added, so every
                    // project the organ filter allows is listed.
                    if (AppGlobal.StrToInt(sCommId) != 0)
                    {
                        strSearch.Append(" and A.CommID = " + AppGlobal.StrToInt(sCommId).ToString());
                    }
                    // Organ code "01" sees every organ; any other code, for example "0203",
                    // appends " and A.OrganCode = '0203'".
                    if (Bp.LoginOrganCode != "01")
                    { strSearch.Append(" and A.OrganCode = '" + Bp.LoginOrganCode + "'"); }
                    if (!String.IsNullOrEmpty(sApprovalRecordName.Trim()))
                    { strSearch.Append(" And A.ApprovalRecordName like '%" + AppGlobal.ChkStr(sApprovalRecordName.ToString().Trim()) + "%'"); }
                    if (!String.IsNullOrEmpty(sChargeStandard.Trim()))
                    { strSearch.Append(" And A.ChargeStandard = '" + AppGlobal.ChkStr(sChargeStandard.ToString().Trim()) + "'"); }
                    if (!String.IsNullOrEmpty(sChargeStandardType.Trim()))
                    { strSearch.Append(" And A.ChargeStandardType = '" + AppGlobal.ChkStr(sChargeStandardType.ToString().Trim()) + "'");}
                    #endregion
                    // The row must carry page and rows columns, or these lookups throw; records
                    // are ordered by ID.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ApprovalRecordInfo().GetList(out PageCount, out RecordCount, strSearch.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ID", 1);
                    //记录查询的SQL 用于导出
                    Bp.LoginExcelSQL = strSearch.ToString();
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Insert":
                    // Insert returns the count reported by Add or Update, and any positive count
                    // becomes "true".
                    strResult = Insert(dr) > 0 ? "true" : "false";
                    break;
                case "deletes": //删除
                    try
                    {
                        // The record is deleted before its files; if the file delete throws after
                        // the record delete succeeded, the answer is still "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ApprovalRecordInfo().Delete(sID);
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ApprovalRecordFile().DeleteByApprovalRecordInfoID(sID);
                        strResult = "true";
                    }
                    catch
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
            int i = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_ApprovalRecordInfo model = new ELBELIA.Model.HSPR.Tb_HSPR_ApprovalRecordInfo();
            // The instance created on the line above is replaced by the one ToModel builds from
            // the row.
            model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_ApprovalRecordInfo>.ToModel(Row);
            // An empty ID marks a new record, which gets a fresh Guid plus the login organ and
            // project; a non-empty ID is updated with the posted values as they stand.
            if (string.IsNullOrEmpty(model.ID))
            {
                model.ID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    // The count from Add becomes the result, and any exception turns it into 0,
                    // which Operate reports as "false".
                    i = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ApprovalRecordInfo().Add(model);
                }
                catch (Exception)
                { i = 0; }
            }
            else
            {
                try
                {
                    i = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ApprovalRecordInfo().Update(model);
                }
                catch (Exception)
                { i = 0; }
            }
            return i;
        }
    }
}
