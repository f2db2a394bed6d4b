/*
 * Business-layer operations on safety-incident acceptance records, in two parallel record shapes:
 * TbHSPRIncidentAccept and TbHSPRIncidentAcceptNew. Most methods put the record into an RDA
 * helper's Item and ask the helper for a DbParamters for one DbParamtersEnum action. They then run
 * it through DAccess, with either Excute or DataTable. The delete, delete-reason and close methods
 * instead build stored-procedure calls by hand. Every method except the two GetMaxNum variants
 * calls Dispose() once its database work is done, so the inserts can fetch a number first and
 * still reach their own Dispose().
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using DBComTables;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 安全事件受理

        /// <summary>
        /// Returns the number written into Item.IncidentID. It comes from
        /// HSPR_IncidentAccept_GetMaxNum with an empty SQL extra. With no rows or an unreadable
        /// cell that number is 0, and the insert still runs with IncidentID 0.
        /// </summary>
        public Int64 HSPR_IncidentAccept_Insert(ref TbHSPRIncidentAccept Item)
        {

            //获取最大编号
            Int64 GroupNum = HSPR_IncidentAccept_GetMaxNum(Item.CommID, "");
            // This must be set before Item is handed to the helper, so the insert statement
            // carries this id. Because Item is passed by ref, the caller's variable holds the
            // assigned id after the method returns.
            Item.IncidentID = GroupNum;
            //初始化对象参数
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DAccess.Excute(DbParamters);

            // This is the only Dispose() for the whole insert, because the numbering call before
            // it does not call Dispose() itself.
            Dispose();
            return GroupNum;
        }
        /// <summary>
        /// Follows the same sequence as the insert above, but for the New record shape. The number
        /// comes from GetMaxNumNew, and the statement comes from RDAHSPRIncidentAcceptNew.
        /// </summary>
        public Int64 HSPR_IncidentAccept_InsertNew(ref TbHSPRIncidentAcceptNew Item)
        {

            //获取最大编号
            Int64 GroupNum = HSPR_IncidentAccept_GetMaxNumNew(Item.CommID, "");
            Item.IncidentID = GroupNum;
            //初始化对象参数
            RDAHSPRIncidentAcceptNew RDAHSPRIncidentAcceptNew = new RDAHSPRIncidentAcceptNew();
            RDAHSPRIncidentAcceptNew.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAcceptNew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DAccess.Excute(DbParamters);

            Dispose();
            return GroupNum;
        }
        public Int64 HSPR_IncidentAccept_GetMaxNumNew(Int32 CommID, string strSQL)
        {
            // The method starts at 0 and only changes it if the first cell of the first row
            // parses. Any other outcome returns 0.
            Int64 lngRV = 0;
            RDAHSPRIncidentAcceptNew RDAHSPRIncidentAcceptNew = new RDAHSPRIncidentAcceptNew();
            // Only CommID and SQLEx are set on the fresh helper item. Every other field keeps the
            // default the helper gives it.
            RDAHSPRIncidentAcceptNew.Item.CommID = CommID;
            RDAHSPRIncidentAcceptNew.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAcceptNew.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    // Example: a cell holding 42 becomes "42" and then 42. A DBNull cell becomes
                    // "", which makes Convert.ToInt64 throw; the empty catch swallows that and
                    // leaves 0.
                    lngRV = Convert.ToInt64(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the DataTable is released here. Dispose() on this class is left to the caller.
            DataTable.Dispose();

            return lngRV;
        }

        /// <summary>
        /// Runs the Update statement through DAccess.DataTable and ignores the returned table. Item
        /// is passed by ref but is not changed here.
        /// </summary>
        public void HSPR_IncidentAccept_Update(ref TbHSPRIncidentAccept Item)
        {

            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        public void HSPR_IncidentAccept_UpdateNew(ref TbHSPRIncidentAcceptNew Item)
        {

            RDAHSPRIncidentAcceptNew RDAHSPRIncidentAcceptNew = new RDAHSPRIncidentAcceptNew();
            RDAHSPRIncidentAcceptNew.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAcceptNew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// Uses the same flow as Update but with the UpdateEmergencyDegree action. The helper
        /// decides which columns that statement writes.
        /// </summary>
        public void HSPR_IncidentAccept_UpdateEmergencyDegree(ref TbHSPRIncidentAccept Item)
        {

            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.UpdateEmergencyDegree);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }


        /// <summary>
        /// Calls Proc_HSPR_IncidentAccept_Delete with five values. The DeleteMan parameter is
        /// filled from strDeleteMan.
        /// </summary>
        public void HSPR_IncidentAccept_Delete(Int64 IncidentID, DateTime DeleteDate, string DeleteReasons, string strDeleteMan, String DeleteManCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_HSPR_IncidentAccept_Delete";
            DbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // The names here follow the same order as the Add calls below. Keep both in step when
            // adding or removing a parameter.
            DbParamters.ProcParamters = "@IncidentID,@DeleteDate,@DeleteReasons,@DeleteMan,@DeleteManCode";
            DbParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            DbParamters.Add("DeleteDate", DeleteDate, System.Data.SqlDbType.DateTime);
            DbParamters.Add("DeleteReasons", DeleteReasons, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("DeleteMan", strDeleteMan, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("DeleteManCode", DeleteManCode, 20);
            DAccess.Excute(DbParamters);

            Dispose();
        }
        /// <summary>
        /// Runs the IncidentEqUpdate action through DAccess.DataTable for the older record shape.
        /// </summary>
        public void HSPR_IncidentAccept_EqUpdate(ref TbHSPRIncidentAccept Item)
        {

            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.IncidentEqUpdate);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        public void HSPR_IncidentAccept_EqUpdateNew(ref TbHSPRIncidentAcceptNew Item)
        {

            RDAHSPRIncidentAcceptNew RDAHSPRIncidentAcceptNew = new RDAHSPRIncidentAcceptNew();
            RDAHSPRIncidentAcceptNew.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAcceptNew.SQLParamters(RuleDataAchieve.DbParamtersEnum.IncidentEqUpdate);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }

        /// <summary>
        /// Calls the same procedure as HSPR_IncidentAccept_Delete, but declares and sends only
        /// IncidentID, DeleteDate and DeleteReasons. No DeleteMan or DeleteManCode is passed.
        /// </summary>
        public void HSPR_IncidentAccept_DeleteReasons(Int64 IncidentID, DateTime DeleteDate, string DeleteReasons)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_HSPR_IncidentAccept_Delete";
            DbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@IncidentID,@DeleteDate,@DeleteReasons";
            DbParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            DbParamters.Add("DeleteDate", DeleteDate, System.Data.SqlDbType.DateTime);
            DbParamters.Add("DeleteReasons", DeleteReasons, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(DbParamters);

            Dispose();
        }

        /// <summary>
        /// Calls a separate procedure from the delete methods, and its parameter order differs:
        /// DeleteManCode comes second, before DeleteDate.
        /// </summary>
        public void HSPR_IncidentAccept_CloseReason(Int64 IncidentID, String DeleteManCode, DateTime DeleteDate, string DeleteReasons, string DeleteMan)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_HSPR_IncidentAccept_CloseReason";
            DbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // This order must match the Add calls below. DeleteManCode and DeleteMan use the same
            // Add overload, unlike the SqlDbType-typed values.
            DbParamters.ProcParamters = "@IncidentID,@DeleteManCode,@DeleteDate,@DeleteReasons,@DeleteMan";
            DbParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            DbParamters.Add("DeleteManCode", DeleteManCode, 20);
            DbParamters.Add("DeleteDate", DeleteDate, System.Data.SqlDbType.DateTime);
            DbParamters.Add("DeleteReasons", DeleteReasons, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("DeleteMan", DeleteMan, 20);
            DAccess.Excute(DbParamters);

            Dispose();
        }

        /// <summary>
        /// Returns the DAccess result table as it is. Dispose() runs before the return, and the
        /// caller owns the returned table.
        /// </summary>
        public DataTable HSPR_IncidentAccept_Filter(ref TbHSPRIncidentAccept Item)
        {
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }
        public DataTable HSPR_IncidentAccept_FilterNew(ref TbHSPRIncidentAcceptNew Item)
        {
            RDAHSPRIncidentAcceptNew RDAHSPRIncidentAcceptNew = new RDAHSPRIncidentAcceptNew();
            RDAHSPRIncidentAcceptNew.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAcceptNew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }
        /// <summary>
        /// Same as Filter, but with the ReWorkFilter action.
        /// </summary>
        public DataTable HSPR_IncidentAccept_ReWorkFilter(ref TbHSPRIncidentAccept Item)
        {
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.ReWorkFilter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }
        /// <summary>
        /// Same as Filter, but with the IncidentEqFilter action.
        /// </summary>
        public DataTable HSPR_IncidentAccept_EqFilter(ref TbHSPRIncidentAccept Item)
        {
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.IncidentEqFilter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        /// <summary>
        /// Same logic as GetMaxNumNew, applied to the older record shape.
        /// HSPR_IncidentAccept_Insert uses it to number new records.
        /// </summary>
        public Int64 HSPR_IncidentAccept_GetMaxNum(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item.CommID = CommID;
            RDAHSPRIncidentAccept.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    lngRV = Convert.ToInt64(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }

            DataTable.Dispose();

            return lngRV;
        }
        /// <summary>
        /// 获取安全事件编号
        /// </summary>
        /// <param name="CommID">小区</param>
        public string HSPR_IncidentAccept_GetMaxIncidentNum(Int32 CommID)
        {
            // Returns text, not a parsed number. It is "" when the query returns no rows or when
            // the first cell is empty or DBNull, because DBNull.ToString() gives "".
            string strRV = "";
            RDAHSPRIncidentAccept RDAHSPRIncidentAccept = new RDAHSPRIncidentAccept();
            RDAHSPRIncidentAccept.Item.CommID = CommID;

            // Only CommID is set, and the helper is asked for the GetMaxNumComm action, not
            // GetMaxNum.
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentAccept.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNumComm);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(DataTable.Rows[0][0].ToString()))
                {
                    strRV = DataTable.Rows[0][0].ToString();
                }
            }
            DataTable.Dispose();
            // Unlike the GetMaxNum helpers, this method calls Dispose() itself before returning.
            Dispose();
            return strRV;
        }
        #endregion
    }
}
