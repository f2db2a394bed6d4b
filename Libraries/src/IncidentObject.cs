/*
 * Runs a paged search for fault objects; search is the only OpType handled, and any other returns
 * an empty string. The row's RegionalID becomes the required location filter, and optional region
 * place, region name and object name add prefix matches. The query runs over a derived table that
 * joins the object view with the object and regional tables.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.BLL.Sys;
using BusinessRule;
using Common;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using System;
using System.Data;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// Public fault-object handler for the PubInfo Operate dispatch.
    /// </summary>
    public class IncidentObject : PubInfo
    {
        /// <summary>
        /// 故障对象管理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Community and connection come from this new BasePage, not from the Bp member used by
            // the other handlers.
            BasePage bp = new BasePage();
            String Result = string.Empty;
            EasyUiTree em = new EasyUiTree();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder SB = new StringBuilder();
            string LocationID = string.Empty;
            string RegionalPlace = string.Empty;
            string RegionalName = string.Empty;
            string ObjectName = string.Empty;

            if (Data.Columns.Contains("RegionalID"))
            {
                // The RegionalID column is stored as LocationID and compared with LocationID in
                // the filter.
                LocationID = dr["RegionalID"].ToString();
            }
            if (Data.Columns.Contains("RegionalPlace"))
            {
                RegionalPlace = dr["RegionalPlace"].ToString();
            }
            if (Data.Columns.Contains("RegionalName"))
            {
                RegionalName = dr["RegionalName"].ToString();
            }
            if (Data.Columns.Contains("ObjectName"))
            {
                ObjectName = dr["ObjectName"].ToString();
            }
            TbHSPRIncidentObject Model = new TbHSPRIncidentObject();

            // The model is mapped from the row but is not used by search.
            Model = BaseModel<TbHSPRIncidentObject>.ToModel(Data.Rows[0]);
            Model.CommID = AppGlobal.StrToInt(bp.LoginCommID);

            switch (OpType)
            {

                case "search":

                    // Isnull counts NULL delete flags as not deleted, which keeps rows whose left
                    // joins found no match.
                    SB.Append(string.Format(" and Isnull(ObjectIsDelete,0) = 0 and Isnull(RegionalIsDelete,0) = 0 and Isnull(LocationIsDelete,0) = 0 And LocationID='{0}'  ", LocationID.Replace("'", "''")));
                    
                    if (RegionalPlace.Trim() != "")
                    {
                        // Prefix match: the value must start the field, e.g. "A" matches "A12" but
                        // not "BA".
                        SB.Append(" and RegionalPlace like '" + RegionalPlace.Replace("'", "''") + "%' ");
                    }
                    if (RegionalName.Trim() != "")
                    {
                        SB.Append(" and RegionalName like '" + RegionalName.Replace("'", "''") + "%' ");
                    }
                    if (ObjectName.Trim() != "")
                    {
                        SB.Append(" and ObjectName like '" + ObjectName.Replace("'", "''") + "%' ");
                    }

                    // The derived table, aliased D, adds CommID, RegionalIsDelete and RegionalName
                    // so that the where clause can refer to them.
                    string FILTER = " (SELECT E.*, B.CommID, C.IsDelete AS RegionalIsDelete, C.RegionalName FROM view_HSPR_IncidentObject_Filter AS E" +
                                                            "  LEFT JOIN Tb_HSPR_IncidentObject AS B ON E.ObjectID = B.ObjectID" +
                                                            "  LEFT JOIN dbo.Tb_HSPR_IncidentRegional AS C ON E.RegionalID = C.RegionalID) AS D ";

                    // page and rows must be present; results are keyed and sorted by ObjectID with
                    // flag 1.
                    ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, SB.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ObjectID", 1, FILTER, "ObjectID");

                    Result = JSONHelper.ToEasyUiGrid(ds);
                    break;

            }
            return Result;
        }
    }
}
