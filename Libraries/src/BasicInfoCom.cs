/*
 * Handles list, view-list, save and delete requests for association basic information, reading
 * optional key and unit-name filters from the first row of the incoming table. GetList always
 * limits the search to the login project and pages the result as grid JSON. GetViewList fetches
 * all matches without paging. Insert adds or updates depending on whether BasicsID is empty, and
 * deletes removes one record by BasicsID.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace Libraries
{
    public class BasicInfoCom : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
           string strResult = "";
            int PageCount, RecordCount;
            // Only the first row is read; an empty table throws before any OpType is checked.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            #region 获取参数列表
            string sBasicsID = string.Empty;
            StringBuilder strSearch = new StringBuilder();

            string sConstUnitName = string.Empty;
            if (Data.Columns.Contains("BasicsID"))
            { sBasicsID = dr["BasicsID"].ToString(); }

            if (Data.Columns.Contains("ConstUnitName"))
            { sConstUnitName = dr["ConstUnitName"].ToString(); }
            #endregion
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    #region 搜索条件整理
                    strSearch.Append(" and isnull(IsDelete,0)!=1");
                    // GetList always limits rows to the login project, whatever the posted values.
                    strSearch.Append(" and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString());
                    // A non-empty BasicsID filters on BasID by exact match, and ConstUnitName is
                    // also matched exactly rather than with LIKE.
                    if (!String.IsNullOrEmpty(sBasicsID.Trim()))
                    { strSearch.Append(" And BasID  = '" + AppGlobal.ChkStr(sBasicsID.ToString().Trim()) + "' "); }
                    if (!String.IsNullOrEmpty(sConstUnitName.Trim()))
                    { strSearch.Append(" And ConstUnitName ='" + AppGlobal.ChkStr(sConstUnitName.ToString().Trim()) + "' "); }
                    #endregion
                    // page and rows must be present; results are ordered by BasicsID.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfoCom().GetList(out PageCount, out RecordCount, strSearch.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BasicsID", 1);
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetViewList":
                    // hiConstUnitName is read only when hiSearchOrganCode exists, and then it must
                    // exist too, or the lookup throws.
                    if (Data.Columns.Contains("hiSearchOrganCode")) 
                    {
                        if (dr["hiSearchOrganCode"].ToString() != "")
                        {
                            strSearch.Append(" and OrganCode = '" + dr["hiSearchOrganCode"].ToString().Replace("'", "''") + "'");
                        }
                        if (dr["hiConstUnitName"].ToString() != "")
                        {
                            strSearch.Append(" and ConstUnitName like '%" + dr["hiConstUnitName"].ToString().Replace("'", "''") + "%'");
                        }
                    }
                    // The view list is not paged; the first table becomes JSON through
                    // DataTableToEasyUiJson.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfoCom().GetViewList(strSearch.ToString());
                    strResult = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                    break;
                case "Insert":
                    // A positive count from Insert becomes "true"; zero or a caught exception
                    // becomes "false".
                    strResult = Insert(dr) > 0?"true":"false";
                    break;
                case "deletes": //删除
                    try
                    {
                        // Any exception from Delete is caught and answered with "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfoCom().Delete(sBasicsID);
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

        /// <summary>
        /// 保存社会团体基础信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private int Insert(DataRow Row)
        {
            int i=0;
            ELBELIA.Model.HSPR.Tb_HSPR_BasicInfoCom model = new ELBELIA.Model.HSPR.Tb_HSPR_BasicInfoCom();
            // ToModel builds the model from the row and replaces the instance created above.
            model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_BasicInfoCom>.ToModel(Row);
            // A new record gets a Guid key and the login project; OrganCode is not set on this
            // path.
            if (string.IsNullOrEmpty(model.BasicsID))
            {
                model.BasicsID = Guid.NewGuid().ToString();
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    // Exceptions from Add or Update become 0 rather than propagating.
                    i = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfoCom().Add(model);
                }
                catch (Exception)
                { i=0; }
            }
            else
            {
                try
                {
                    i = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfoCom().Update(model);
                }
                catch (Exception)
                { i=0; }
            }
            return i;
        }
    }
}
