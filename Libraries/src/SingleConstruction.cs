/*
 * Runs list, save and delete operations for single construction records, using the first row of
 * the given table as input and returning text. Operate picks the branch from the operation name
 * and calls the business layer class for that work. It stores RenoID in a field before branching,
 * and Insert reads that field when it creates a record, so Insert depends on Operate running
 * first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace Libraries
{
    /// <summary>
    /// 单项施工
    /// </summary>
    public class SingleConstruction : PubInfo
    {
        /// <summary>
        /// Kept between calls on the same instance, so a later row without a RenoID column reuses
        /// the previous value.
        /// </summary>
        private string RenoID = string.Empty;

        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="OpType">操作类型：GetList,Insert,deletes</param>
        /// <param name="Data">数据集</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Only the first row is read, and an empty table fails here.
            DataRow dr = Data.Rows[0];
            string resStr = "";
            DataSet ds = new DataSet();
            //筛选条件
            StringBuilder strCon = new StringBuilder();
            int total = 0;
            int pageindex = 0;
            
            string SingleConstructionID = string.Empty;
            if (Data.Columns.Contains("SingleConstructionID"))
            {
                SingleConstructionID = dr["SingleConstructionID"].ToString();
            }
            if (Data.Columns.Contains("RenoID"))
            {
                RenoID = dr["RenoID"].ToString();
            }
            switch (OpType)
            {
            
                case "GetList":

                    // Rows whose IsDelete is 1 are left out, and a null IsDelete counts as 0.
                    strCon.Append(" and isnull(IsDelete,0)!=1");
                    if (!string.IsNullOrEmpty(RenoID))
                    {
                        // Single quotes are doubled so the value stays inside the literal, for
                        // example O'Neil becomes O''Neil.
                        strCon.Append(" and RenoID = '" + RenoID.Replace("'", "''") + "'");
                    }
                    // The row must hold page and rows values that convert to integers.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_SingleConstruction().GetList(ref total, ref pageindex, strCon.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SingleConstructionID", 1);
                    resStr = JSONHelper.ToEasyUiGrid(ds);
                    Bp.LoginExcelSQL = strCon.ToString();
                    break;

                case "Insert":
                    // Save failures return 0, which is reported as "false".
                    if (this.Insert(dr)>0)
                    {
                        resStr = "true";
                    }
                    else {
                        resStr = "false";
                    }
                    break;

                // Matching is case-sensitive, and an unmatched name returns an empty string.
                case "deletes":
                    try
                    {
                        // If the row has no SingleConstructionID column, an empty ID is passed.
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_SingleConstruction().Delete(SingleConstructionID);
                        resStr = "true";
                    }
                    catch (Exception)
                    {

                        resStr = "false";
                    }
                    break;
            }
            return resStr;
        }
        /// <summary>
        /// 添加
        /// </summary>
        private int Insert(DataRow Row)
        {
            int result = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_SingleConstruction model = new ELBELIA.Model.HSPR.Tb_HSPR_SingleConstruction();
            model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_SingleConstruction>.ToModel(Row);
            // An empty ID means a new record with a generated GUID and the current login's
            // organization and community. Otherwise the row's own values are used for an update.
            if (string.IsNullOrEmpty(model.SingleConstructionID))
            {
                model.SingleConstructionID = Guid.NewGuid().ToString();
                model.RenoID = RenoID;
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    result = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_SingleConstruction().Add(model);
                }
                catch
                {
                    result = 0;
                }
                
            }
            else
            {
                try
                {
                    result = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_SingleConstruction().Update(model);
                }
                catch
                {
                    result = 0;
                }
            }
            return result;
        }
    }
}
