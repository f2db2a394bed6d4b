/*
 * Handles listing and deleting of outbound subject settings. Operate first reads every optional
 * value from row 0 of Data. The OpType switch then either pages view_UFVoucher_OutSet_Filter into
 * EasyUI grid JSON or deletes the rows whose IIDs arrive as JSON in AllData. Delete results come
 * back as a status and a message joined by '|', and any other OpType returns an empty string.
 */
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace Libraries
{
    /// <summary>
    /// NC 接口科目设置
    /// </summary>
    public class NCOutSet : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnValue = "";
            EasyUiTree ClassJson = new EasyUiTree();
            DataSet ds = new DataSet();
            string SqlTable;
            DataRow dr = Data.Rows[0];
            StringBuilder Strsql = new StringBuilder();

            #region 变量赋值
            // Each value is taken only if its column exists; absent columns leave an empty string.
            int pageCount, recordCount;
            string Where_IID = "";
            if (Data.Columns.Contains("IID"))
            {
                Where_IID = dr["IID"].ToString();
            }
            string Where_CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                Where_CommID = dr["CommID"].ToString();
            }

            // CommID and CorpCostID are converted to numbers once here. Search below treats a
            // value of 0 as no filter for that field.
            int Where_CommID_int = AppGlobal.StrToInt(Where_CommID.ToString());

            string Where_CorpCostID = "";
            if (Data.Columns.Contains("CorpCostID"))
            {
                Where_CorpCostID = dr["CorpCostID"].ToString();
            }

            long Where_CorpCostID_long = AppGlobal.StrToLong(Where_CorpCostID.ToString());
            string Where_CostCode = "";
            if (Data.Columns.Contains("CostCode"))
            {
                Where_CostCode = dr["CostCode"].ToString();
            }

            string Where_VouchSetType = "";
            if (Data.Columns.Contains("VouchSetType"))
            {
                Where_VouchSetType = dr["VouchSetType"].ToString();
            }

            string Where_SubjCode = "";
            if (Data.Columns.Contains("SubjCode"))
            {
                Where_SubjCode = dr["SubjCode"].ToString();
            }
            string Where_SubjName = "";
            if (Data.Columns.Contains("SubjName"))
            {
                Where_SubjName = dr["SubjName"].ToString();
            }

            #endregion
            switch (OpType)
            {
                case "search":
                    ////查询
                    Strsql.Append("  and OrganCode = '" + Bp.LoginOrganComm + "' ");
                    // The organ condition is always added; a community condition is added only for
                    // a non-zero CommID.
                    if (Where_CommID_int != 0)
                    {
                        Strsql.Append(" and isnull(CommID,0) = " + Where_CommID_int.ToString() + " ");
                    }

                    // A non-zero CorpCostID is an exact match and takes precedence. CostCode is
                    // used only when CorpCostID comes out as 0.
                    if (Where_CorpCostID_long != 0)
                    {
                        Strsql.Append(" and isnull(CorpCostID,0) = " + Where_CorpCostID_long.ToString() + " ");
                    }
                    else
                    {
                        if (Where_CostCode != "")
                        {
                            // CostCode is a prefix match with quotes doubled and no ToWildcard
                            // step. For example, CostCode 01 gives CostCode like '01%'.
                            Strsql.Append(" and CostCode like '" + Where_CostCode.Replace("'", "''") + "%' ");
                        }
                    }

                    if (Where_SubjCode.Trim() != "")
                    {
                        Strsql.Append(" And SubjCode like '%" + AppGlobal.ToWildcard(Where_SubjCode.Trim()) + "%' ");
                    }
                    if (Where_SubjName.Trim() != "")
                    {
                        Strsql.Append(" And SubjName like '%" + AppGlobal.ToWildcard(Where_SubjName.Trim()) + "%' ");
                    }

                    SqlTable = "view_UFVoucher_OutSet_Filter";
                    // page and rows are required here as in the NCBase lists; rows are ordered and
                    // keyed by IID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Strsql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, SqlTable, "IID");//传递页数和行数，获得返回值
                    ReturnValue = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "delete":
                    ////删除指定
                    string IDs = dr["AllData"].ToString();
                    // AllData carries JSON that JSONHelper turns into a DataTable. Each resulting
                    // row must have an IID column.
                    DataTable AllData = JSONHelper.JsonToDataTable(IDs);
                    if (AllData.Rows.Count > 0)
                    {
                        try
                        {
                            if (AllData.Rows.Count > 0)
                            {
                                bool flag = true;
                                // Rows are deleted one call at a time. An exception from any call
                                // ends the loop and returns the failure message, and this method
                                // does not restore rows already deleted.
                                foreach (DataRow item in AllData.Rows)
                                {
                                    string Where_IID_1 = item["IID"].ToString();
                                    //更新数据
                                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).UFVoucher_OutSet_Base_Delete(
                                        AppGlobal.StrToLong(Where_IID_1));
                                    flag = true;
                                }
                                if (flag)
                                {
                                    // Success is reported once for the whole batch, not per row.
                                    ReturnValue = "true|删除成功";
                                }
                            }
                            else
                            {
                                ReturnValue = "false|没有要删除的数据!";
                            }

                        }
                        catch { ReturnValue = "false|删除失败!"; }
                    }
                    else
                    {
                        // An empty parsed table returns a failure message rather than an empty
                        // string.
                        ReturnValue = "false|没有要删除的数据!";
                    }

                    break;
                default:
                    break;
            }
            return ReturnValue;
        }
    }

}
