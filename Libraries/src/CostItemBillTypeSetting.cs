/*
 * Handles two operations on cost-item bill-type settings, chosen by OpType, with parameters read
 * from the first row of Data. "SetCostItemBillTypeSetting" inserts one setting record for each row
 * of a JSON list. Each record carries the bill type, the report ID, the login community, the user
 * and the current time. It returns "true" or "false". "search" builds a filter clause from
 * optional cost IDs, bill type and report ID, then returns a page from a view as EasyUI grid JSON.
 * Any other OpType returns an empty string.
 */
namespace Libraries
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Web;

    public class CostItemBillTypeSetting : PubInfo
    {
        /// <summary>
        /// 操作方法
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string dataResult = "";
            EasyUiTree easyuiTree = new EasyUiTree();
            System.Data.DataSet mySet = new DataSet();
            string strViewName;

            // Data must have at least one row, because this index runs before any try block and
            // would throw on an empty table.
            DataRow mydr = Data.Rows[0];
            StringBuilder strB = new StringBuilder();
            int intPageCount = 0; //分页数
            int intRecordCount = 0; //数据总数
            string BillTypeID = "";
            string UseRepID = "";

            switch (OpType)
            {
                case "SetCostItemBillTypeSetting":
                    try
                    {
                        string billtype = "";
                        string selData = "";
                        if (Data.Columns.Contains("RepBill"))
                        {
                            billtype = mydr["RepBill"].ToString();
                            // RepBill is expected as "billTypeID|useRepID". If there is no '|',
                            // the [1] index throws and the catch returns "false".
                            BillTypeID = billtype.Split('|')[0].ToString();
                            UseRepID = billtype.Split('|')[1].ToString();
                        }
                        if (Data.Columns.Contains("SelData"))
                        {
                            selData = mydr["SelData"].ToString();
                        }

                        // If any of the three values is empty, nothing is inserted, but the result
                        // is still "true".
                        if (selData != "" && BillTypeID != "" && UseRepID != "")
                        {
                            // Each JSON row needs a CostID column. Inserts run one by one with no
                            // transaction opened here, so rows inserted before a failure stay in
                            // place even though "false" is returned.
                            DataTable selData_dt = JSONHelper.JsonToDataTable(selData);
                            foreach (DataRow selData_dr in selData_dt.Rows)
                            {
                                DBComTables.TELTEVIA.TbHSPRCostItemBillSetting tmpBase = new DBComTables.TELTEVIA.TbHSPRCostItemBillSetting();
                                tmpBase.BillTypeID = AppGlobal.StrToLong(BillTypeID.ToString());
                                tmpBase.CostID = AppGlobal.StrToLong(selData_dr["CostID"].ToString());
                                tmpBase.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                tmpBase.ChangeDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                tmpBase.UserCode = Bp.LoginUserCode;
                                tmpBase.UseRepID = AppGlobal.StrToLong(UseRepID.ToString());
                                BusinessRule.VelneRo tmpRule
                                   = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                                tmpRule.HSPR_CostItemBillSetting_Insert(ref tmpBase);
                            }
                        }
                        dataResult = "true";
                    }
                    catch
                    {
                        dataResult = "false";
                    }
                    break;
                case "search":
                    #region 查询
                    //搜索条件
                    string CostIDs = "";
                    if (Data.Columns.Contains("CostID"))
                    {
                        CostIDs = mydr["CostID"].ToString();
                    }
                    if (Data.Columns.Contains("BillType"))
                    {
                        BillTypeID = mydr["BillType"].ToString();
                    }
                    if (Data.Columns.Contains("UseRepID"))
                    {
                        UseRepID = mydr["UseRepID"].ToString();
                    }
                    // The clause begins with "and", so it extends a base condition. The
                    // deleted-record and login-community filters are always applied.
                    strB.Append("  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ");
                    if (CostIDs.ToString() != "")
                    {
                        // ToIdList converts each entry to a number before it is concatenated, so "
                        // 12, 7" becomes "12,7".
                        strB.Append(" And  CostID in( " + ToIdList(CostIDs.ToString()) + ")");
                    }
                    long lBillTypeID = AppGlobal.StrToLong(BillTypeID.ToString());
                    // A bill type that converts to 0, including an empty one, adds no filter.
                    if (lBillTypeID != 0)
                    {
                        strB.Append(" And BillTypeID  = " + lBillTypeID.ToString() + " ");
                    }
                    long lUseRepID = AppGlobal.StrToLong(UseRepID.ToString());
                    // This test is on the raw string, not the converted value. Any non-empty
                    // UseRepID adds a filter with whatever number it converted to.
                    if (UseRepID != "")
                    {
                        strB.Append(" And UseRepID  = " + lUseRepID.ToString() + " ");
                    }
             
                    //调用程序
                    strViewName = "view_HSPR_CostItemBillSetting_Filter";
                    // The page and rows columns are required here, since Convert.ToInt32 throws on
                    // missing or non-numeric input. The page and record counts returned through
                    // out are not used afterwards.
                    mySet = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount,
                        strB.ToString(),
                        Convert.ToInt32(mydr["page"]), Convert.ToInt32(mydr["rows"].ToString()),
                        "CostCode",
                        0,
                        strViewName, "CostCode");

                    dataResult = (JSONHelper.ToEasyUiGrid(mySet));
                    #endregion
                    break;
                default:
                    break;
            }
            return dataResult;
        }

        /// <summary>
        /// 将逗号分隔的编号转换为数字列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // Trims each comma-separated entry and converts it through StrToLong, then rejoins the
            // results with commas for the IN list.
            return string.Join(",", ids.Split(',').Select(id => AppGlobal.StrToLong(id.Trim()).ToString()).ToArray());
        }
    }
}
