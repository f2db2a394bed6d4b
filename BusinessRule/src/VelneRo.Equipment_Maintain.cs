/*
 * Reads and writes equipment data (calibration details, device links, maintenance settings, plans
 * and handling records, handling-to-receipt links, device memos, check items and accessories)
 * through the shared DAccess object. Most create, update, delete and filter calls put a Tb… item
 * into the matching RDA object, which builds the DbParamters for the chosen DbParamtersEnum
 * operation, and then run them through DAccess.DataTable. A few methods build stored-procedure
 * parameters by hand instead. Inserts for settings, plans, handling records, check items and
 * accessories first fetch a key from a private GetMaxNum query and write it into the item. Each
 * public method except the CutPage ones calls this.Dispose after its query, while the GetMaxNum
 * helpers dispose only their DataTable, so an insert runs its key lookup and its insert before one
 * final Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;
using RuleDataAchieve;
using RuleDataAchieve.Equipment;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 删除所有校准记录
        /// </summary>
        public void Equipment_Evian_AllDelete(int CommID, string UserCode, string ChangeUserName, string ChangeReason)
        {
            // These parameters are built by hand rather than through an RDA object, because this
            // call passes an audit trail (user code, user name, reason) along with the community
            // ID instead of a single record.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_AllDelete";
            paramters.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the names in the same order as the Add calls below. If a
            // parameter is added or removed, the string and the Add calls have to change together.
            paramters.ProcParamters = "@CommID,@UserCode,@ChangeUserName,@ChangeReason";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            // The string parameters take a plain number (20, 20, 200) as the third argument, where
            // the integer parameter takes an SqlDbType. The caller's strings are passed unchanged.
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("ChangeUserName", ChangeUserName, 20);
            paramters.Add("ChangeReason", ChangeReason, 200);
            // Excute is used instead of DataTable because nothing is read back. The method returns
            // nothing, so the caller cannot see how many rows were removed.
            DAccess.Excute(paramters);
            this.Dispose();

        }
        #region 设备校准
        /// <summary>
        /// 插入并返回插入的ID
        /// </summary>
        public  Int64  Equipment_EvianDetail_Insert(ref TbEquipmentEvianDetail Item)
        {
            // Stays 0 when the insert query returns no rows, so a return of 0 means no key came
            // back.
            Int64 EvianID = 0;
           
            // Unlike the settings, plan and handling inserts, no key is set on the item before
            // inserting. The key comes back from the insert query itself.
            RDAEquipmentEvianDetail v_RDA = new RDAEquipmentEvianDetail();
            v_RDA.Item  = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            // DataTable is used instead of Excute because the insert for this RDA yields a result
            // set, and its first cell is read as the new key.
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // The first column of the first row is converted through its string form. For
                // example, a cell holding 1024 gives "1024" and then 1024L. There is no catch
                // here, so a cell that is not an integer string (DBNull gives "") throws a
                // FormatException to the caller.
                EvianID = Convert.ToInt64(dt.Rows[0][0].ToString());

            }
            // Dispose runs after the key has been read out of dt, so the returned value does not
            // depend on the instance afterwards.
            this.Dispose();
            return EvianID;
        }
        /// <summary>
        /// Updates a calibration detail through the RDA Update statement. Item is taken by ref, but
        /// this method never reassigns it.
        /// </summary>
        public void Equipment_EvianDetail_Update(ref TbEquipmentEvianDetail Item)
        {
            RDAEquipmentEvianDetail v_RDA = new RDAEquipmentEvianDetail();
            v_RDA.Item  = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            // The returned table is not read. Only the side effect of the update matters here.
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// Both IDs are needed to identify the row, so the delete is keyed on the pair (EvianID,
        /// EvianDetailID), not on the detail ID alone.
        /// </summary>
        public void Equipment_EvianDetail_Delete(long EvianID,long EvianDetailID)
        {
            // A new RDA object is relied on to have a non-null Item, since only the two key fields
            // are written into it before the Delete parameters are built.
            RDAEquipmentEvianDetail v_RDA = new RDAEquipmentEvianDetail();
            v_RDA.Item.EvianID = EvianID;
            v_RDA.Item.EvianDetailID = EvianDetailID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_EvianDetail_Filter(ref TbEquipmentEvianDetail Item)
        {
           
            // Filters by whatever fields the caller has set on Item. The RDA Filter operation
            // decides which of them become conditions.
            RDAEquipmentEvianDetail v_RDA = new RDAEquipmentEvianDetail();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Returns one page of calibration detail rows. SQLEx is appended verbatim as the where
        /// fragment, and the total row count and page count come back through the out parameters.
        /// </summary>
        public DataTable Equipment_EvianDetail_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Paging reads from this view, not from the base table, so any column the caller
            // filters on in SQLEx must exist in the view.
            string strTableName = "view_Equipment_EvianDetail_Filter";
            string Columns = "*";
            string OrderfldName = "EvianDetailID";
            // OrderType is passed through unchanged. Every CutPage method here passes 1, except
            // the handling-receipt one, which passes 0.
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "EvianDetailID";
            int AccNum = 0 ;
            // The where string is a single space followed by SQLEx. For example, SQLEx " and
            // CommID=5" gives "  and CommID=5", and an empty SQLEx gives " ".
            strWhere = " ";
            
            strWhere += SQLEx;
            // GetProcCutPages fills Counts first and pageCount second, the reverse of this
            // method's own out order, and takes PageSize before PageNo. Keep this mapping when
            // editing the call.
            dt = GetProcCutPages(out Counts,  out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        /// <summary>
        /// 当前这期设备是否已经校准过（判断当前时间,当前这期是否已经校准过）
        /// </summary>
        public bool Equipment_Evian_IsPeiodCheck(int CommID, long EvianID, int ActualEvianType)
        {
            // Defaults to true, so the method also answers true when the procedure returns no rows
            // at all.
            bool v_bln = true;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianDetail_PeiodCheck";
            paramters.CommandType  = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@EvianID,@ActualEvianType";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("EvianID", EvianID, SqlDbType.BigInt);
            paramters.Add("ActualEvianType", ActualEvianType, System.Data.SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paramters);
            // Only the first cell of the first row is read. Any other rows or columns the
            // procedure returns are ignored.
            if (dt.Rows.Count > 0)
            {
               // A plain string comparison. A cell of 1 gives "1" and true, while 0, DBNull (""),
               // "True" or "1.0" all give false.
               if (dt.Rows[0][0].ToString()=="1")
               {
                   v_bln = true;
               }
               else
               {
                   v_bln = false;
               }

            }
            // Dispose runs after the flag has been taken from dt, so the result does not depend on
            // the instance afterwards.
            this.Dispose();
            return v_bln;
        }
        /// <summary>
        /// Same paging pattern as Equipment_EvianDetail_CutPage, but it reads
        /// view_Equipment_EvianDetailSearch_Filter. Its out values follow the same Counts-first
        /// mapping into GetProcCutPages.
        /// </summary>
        public DataTable Equipment_EvianDetailSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_EvianDetailSearch_Filter";
            string Columns = "*";
            string OrderfldName = "EvianDetailID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "EvianDetailID";
            int AccNum = 0;
            strWhere = " ";

            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);

            return dt;

        }

        /// <summary>
        /// 设备校验查询
        /// </summary>
        public DataTable Equipment_EvianDetailSearch_Filter( string SQLEx)
        {
            // Hands the caller's condition text to a stored procedure as a single NVarChar
            // parameter. Any filtering or joining happens inside
            // Proc_Equipment_EvianDetailSearch_Filter.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianDetailSearch_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            // No length is given, only SqlDbType.NVarChar. The full SQLEx string is passed as the
            // value.
            paramters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
           
            DataTable dt = DAccess.DataTable(paramters);
           
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 设备校验临时表查询
        /// </summary>
        public DataTable Equipment_EvianDetailTempSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // This paged query reads the temporary-table search view. It otherwise matches the
            // other calibration paging methods, including the leading space before SQLEx.
            string strTableName = "view_Equipment_EvianDetailTempSearch_Filter";
            string Columns = "*";
            string OrderfldName = "EvianDetailID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "EvianDetailID";
            int AccNum = 0;
            strWhere = " ";

            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);

            return dt;

        }

        /// <summary>
        /// 设备校验临时表查询
        /// </summary>
        public DataTable Equipment_EvianDetailTempSearch_Filter(string SQLEx)
        {
            // Same shape as Equipment_EvianDetailSearch_Filter but calls the temporary-table
            // procedure. The result is returned without any processing.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianDetailTempSearch_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            paramters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
     
            DataTable dt = DAccess.DataTable(paramters);
         
            this.Dispose();
            return dt;
        }
        #endregion

        #region 设备连接表
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_DeviceContJoin_Insert(ref TbEquipmentDeviceContJoin Item)
        {
            // The insert relies on the key already carried in Item, or on one the RDA statement
            // supplies. No GetMaxNum lookup is done for device link rows.
            RDAEquipmentDeviceContJoin v_RDA = new RDAEquipmentDeviceContJoin();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_DeviceContJoin_Update(ref TbEquipmentDeviceContJoin Item)
        {
            RDAEquipmentDeviceContJoin v_RDA = new RDAEquipmentDeviceContJoin();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            // The result table is discarded, as in the other update methods.
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_DeviceContJoin_Delete(long ContJoinID)
        {
            RDAEquipmentDeviceContJoin v_RDA = new RDAEquipmentDeviceContJoin();
            // Only ContJoinID is set on the fresh RDA item, so the Delete statement is keyed on
            // that ID alone.
            v_RDA.Item.ContJoinID = ContJoinID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_DeviceContJoin_Filter(ref TbEquipmentDeviceContJoin Item)
        {
            // Returns rows matching the fields set on Item, as built by the RDA Filter operation.
            RDAEquipmentDeviceContJoin v_RDA = new RDAEquipmentDeviceContJoin();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Pages over view_Equipment_DeviceContJoin_Filter, ordered and grouped by ContJoinID, with
        /// SQLEx appended after a space.
        /// </summary>
        public DataTable Equipment_DeviceContJoin_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_DeviceContJoin_Filter";
            string Columns = "*";
            string OrderfldName = "ContJoinID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "ContJoinID";
            int AccNum = 0;
            strWhere = " ";

            strWhere += SQLEx;
            // Counts and pageCount are filled through GetProcCutPages' first and second out slots
            // respectively.
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);

            return dt;

        }
        #endregion

        #region 设备保养设定
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_MaintainSet_Insert(ref TbEquipmentMaintainSet Item)
        {
            //获取主键IID
            Int64 MappingCode = Equipment_MaintainSet_GetMaxNum( Item.CommID,"");
            // The key from Equipment_MaintainSet_GetMaxNum, scoped by the item's CommID, is
            // written into the caller's item. Because Item is passed by ref, the caller sees the
            // assigned SetIID after the method returns. If the lookup yields no rows or a
            // non-numeric cell, SetIID becomes 0.
            Item.SetIID = MappingCode;
            RDAEquipmentMaintainSet v_RDA = new RDAEquipmentMaintainSet();
            // The key must be set on Item before this assignment, because the Insert parameters
            // are built from v_RDA.Item.
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            // This is the only Dispose in the insert. Equipment_MaintainSet_GetMaxNum above
            // disposes just its own DataTable, so the instance is still usable for the insert
            // query.
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_MaintainSet_Update(ref TbEquipmentMaintainSet Item)
        {
            RDAEquipmentMaintainSet v_RDA = new RDAEquipmentMaintainSet();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_MaintainSet_Delete( Int64 SetIID)
        {
            RDAEquipmentMaintainSet v_RDA = new RDAEquipmentMaintainSet();
            // The delete is keyed on SetIID alone. The community ID is not set on the item here.
            v_RDA.Item.SetIID = SetIID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_MaintainSet_Filter(ref TbEquipmentMaintainSet Item)
        {
            RDAEquipmentMaintainSet v_RDA = new RDAEquipmentMaintainSet();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取最大SetIID
        /// </summary>
        private Int64 Equipment_MaintainSet_GetMaxNum(int CommID,String strSQL)
        {
            // Stays 0 when the query returns no rows or the first cell cannot be converted, so
            // callers get 0 as the key in both cases.
            Int64 v_lng = 0 ;
            RDAEquipmentMaintainSet v_RDA = new RDAEquipmentMaintainSet();
            // CommID and SQLEx are the only fields set, so the GetMaxNum statement is built from
            // the community ID and an extra condition. Insert passes "" for that condition.
            v_RDA.Item.CommID = CommID;
            v_RDA.Item.SQLEx = strSQL;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // A conversion failure (for example, a DBNull cell becoming "") is caught and
                // leaves v_lng at 0 instead of failing the insert that called this.
                try
                {
                    v_lng = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
               
            }
            // Only the DataTable is disposed, not the instance. This lets the calling insert
            // continue on the same instance.
            dt.Dispose();
            return v_lng;
        }
        /// <summary>
        /// Pages over view_Equipment_MaintainSet_Filter, sorted and grouped by SetIID, using the
        /// same space-plus-SQLEx where string.
        /// </summary>
        public DataTable Equipment_MaintainSet_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_MaintainSet_Filter";
            string Columns = "*";
            string OrderfldName = "SetIID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "SetIID";
            int AccNum = 0 ;
            strWhere = " ";
           
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        #endregion

        #region 设备保养计划
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_MaintainPlan_Insert(ref TbEquipmentMaintainPlan Item)
        {
            // PlanID comes from Equipment_MaintainPlan_GetMaxNum for this CommID, so the key has
            // to be fetched before the RDA object is filled. A lookup that yields nothing gives
            // PlanID 0.
            Int64 Code = Equipment_MaintainPlan_GetMaxNum(Item.CommID, "");
            Item.PlanID = Code;
            RDAEquipmentMaintainPlan v_RDA = new RDAEquipmentMaintainPlan();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_MaintainPlan_Update(ref TbEquipmentMaintainPlan Item)
        {
            RDAEquipmentMaintainPlan v_RDA = new RDAEquipmentMaintainPlan();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_MaintainPlan_Delete( Int64 PlanID)
        {
            RDAEquipmentMaintainPlan v_RDA = new RDAEquipmentMaintainPlan();
            // Only PlanID is set on the fresh RDA item, so the delete targets that single plan.
            v_RDA.Item.PlanID  = PlanID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_MaintainPlan_Filter(ref TbEquipmentMaintainPlan Item)
        {
            RDAEquipmentMaintainPlan v_RDA = new RDAEquipmentMaintainPlan();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Runs Proc_Equipment_MaintainPlan_LastDate_Filter with the caller's SQLEx as its only
        /// NVarChar parameter, and returns the procedure's result table as is.
        /// </summary>
        public DataTable Equipment_MaintainPlan_LastDate_Filter( String SQLEx)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_MaintainPlan_LastDate_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            paramters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 获取最大PlanID
        /// </summary>
        private Int64 Equipment_MaintainPlan_GetMaxNum(int CommID, String strSQL)
        {
            // Returns 0 when the query yields no rows or an unconvertible first cell, just like
            // the settings key lookup.
            Int64 v_lng = 0;
            RDAEquipmentMaintainPlan v_RDA = new RDAEquipmentMaintainPlan();
            v_RDA.Item.CommID = CommID;
            v_RDA.Item.SQLEx = strSQL;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // The catch is empty, so a failed conversion leaves the default 0 and is not
                // reported.
                try
                {
                    v_lng = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }

            }
            // Disposes the DataTable only, so Equipment_MaintainPlan_Insert can go on to its
            // insert on this instance.
            dt.Dispose();
            return v_lng;
        }
        /// <summary>
        /// Pages over view_Equipment_MaintainPlan_Filter ordered and grouped by PlanID. Counts and
        /// pageCount are filled in reverse order relative to this signature.
        /// </summary>
        public DataTable Equipment_MaintainPlan_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_MaintainPlan_Filter";
            string Columns = "*";
            string OrderfldName = "PlanID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "PlanID";
            int AccNum = 0 ;
            strWhere = " ";
           
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        #endregion

        #region 设备保养处理维修
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_MaintainHandle_Insert(ref TbEquipmentMaintainHandle Item)
        {
            // HandleID is taken from Equipment_MaintainHandle_GetMaxNum for the item's CommID
            // before the RDA object is filled. A lookup returning no rows or a bad value gives 0.
            Int64 givenID = Equipment_MaintainHandle_GetMaxNum(Item.CommID, "");
            Item.HandleID = givenID;
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_MaintainHandle_Update(ref TbEquipmentMaintainHandle Item)
        {
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_MaintainHandle_UpdateHandle(ref TbEquipmentMaintainHandle Item)
        {
            // Uses the same RDA and item type as Equipment_MaintainHandle_Update, but a different
            // statement.
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            v_RDA.Item = Item;
            // DbParamtersEnum.UpdateDown selects a different statement from the same RDA than the
            // plain Update above. Callers choose between the two methods by which statement they
            // need.
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.UpdateDown);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_MaintainHandle_Delete( Int64 HandleID)
        {
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            // Only HandleID is set on the fresh RDA item, so the delete is keyed on that ID.
            v_RDA.Item.HandleID  = HandleID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
            /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_MaintainHandle_Filter(ref TbEquipmentMaintainHandle Item)
        {
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 获取最大HandleID
        /// </summary>
        private Int64 Equipment_MaintainHandle_GetMaxNum(int CommID, String strSQL)
        {
            // Returns 0 on no rows or on a failed conversion, which then becomes the HandleID in
            // Equipment_MaintainHandle_Insert.
            Int64 v_lng = 0;
            RDAEquipmentMaintainHandle v_RDA = new RDAEquipmentMaintainHandle();
            v_RDA.Item.CommID = CommID;
            v_RDA.Item.SQLEx = strSQL;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell goes through ToString and then Convert.ToInt64. For example,
                    // 37 becomes "37" and then 37L. Any exception is swallowed by the empty catch.
                    v_lng = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }

            }
            dt.Dispose();
            return v_lng;
        }
      

        #region 保养设备过程关联单据统计 
        /// <summary>
        /// 保养处理单(俱乐部) 与单据关联表
        /// </summary>
        public void Equipment_MaintainHandle_Club_Receipt_Insert(ref TbEquipmentMaintainHandleClubReceipt Item)
        {
            // Unlike the handling insert, this one sets no key beforehand. IID is whatever the
            // caller put in Item, or whatever the RDA statement supplies.
            RDAEquipmentMaintainHandleClubReceipt v_RDA = new RDAEquipmentMaintainHandleClubReceipt();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        public void Equipment_MaintainHandle_Club_Receipt_Update(ref TbEquipmentMaintainHandleClubReceipt Item)
        {
            RDAEquipmentMaintainHandleClubReceipt v_RDA = new RDAEquipmentMaintainHandleClubReceipt();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// Removes one handling-receipt link by IID. The handling record itself is not touched by
        /// this call.
        /// </summary>
        public void Equipment_MaintainHandle_Club_Receipt_Delete( Int64 IID)
        {
            RDAEquipmentMaintainHandleClubReceipt v_RDA = new RDAEquipmentMaintainHandleClubReceipt();
            v_RDA.Item.IID  = IID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// Returns link rows matching the fields set on Item, via the RDA Filter operation.
        /// </summary>
        public DataTable Equipment_MaintainHandle_Club_Receipt_Filter(ref TbEquipmentMaintainHandleClubReceipt Item)
        {
            RDAEquipmentMaintainHandleClubReceipt v_RDA = new RDAEquipmentMaintainHandleClubReceipt();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Pages over view_Equipment_MaintainHandle_Club_Receipt_Filter, ordered and grouped by
        /// IID, with SQLEx appended after a space.
        /// </summary>
        public DataTable Equipment_MaintainHandle_Club_Receipt_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_MaintainHandle_Club_Receipt_Filter";
            string Columns = "*";
            string OrderfldName = "IID";
            // This paged query passes 0 as the order type, while every other CutPage method in
            // this class passes 1.
            int OrderType = 0;
            string strWhere = "";
            string strGroup = "IID";
            int AccNum = 0 ;
            strWhere = " ";
           
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        #endregion

        #endregion

        #region 设备台账备忘录
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_DeviceMemorabilia_Insert(ref TbEquipmentDeviceMemorabilia Item)
        {
            // No key lookup precedes this insert, so MemoIID comes from Item or from the RDA
            // statement.
            RDAEquipmentDeviceMemorabilia v_RDA = new RDAEquipmentDeviceMemorabilia();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_DeviceMemorabilia_Update(ref TbEquipmentDeviceMemorabilia Item)
        {
            RDAEquipmentDeviceMemorabilia v_RDA = new RDAEquipmentDeviceMemorabilia();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_DeviceMemorabilia_Delete( Int64 MemoIID)
        {
            RDAEquipmentDeviceMemorabilia v_RDA = new RDAEquipmentDeviceMemorabilia();
            // Only MemoIID is set on the fresh RDA item, so the delete is keyed on that ID.
            v_RDA.Item.MemoIID  = MemoIID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_DeviceMemorabilia_Filter(ref TbEquipmentDeviceMemorabilia Item)
        {
            RDAEquipmentDeviceMemorabilia v_RDA = new RDAEquipmentDeviceMemorabilia();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Pages over view_Equipment_DeviceMemorabilia_Filter, sorted and grouped by MemoIID, with
        /// the caller's SQLEx appended after a space.
        /// </summary>
        public DataTable Equipment_DeviceMemorabilia_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string strTableName = "view_Equipment_DeviceMemorabilia_Filter";
            string Columns = "*";
            string OrderfldName = "MemoIID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "MemoIID";
            int AccNum = 0 ;
            strWhere = " ";
           
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        #endregion
        #region 设备点检项目加入 Tb_Equipment_CorpCheckItems
        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_CorpCheckItems_Insert(ref TbEquipmentCorpCheckItems Item)
        {
            // The key lookup takes no community ID, only an empty extra condition. CheckID is
            // therefore drawn from one sequence across all rows, not per community.
            Int64 v_sinID = Equipment_CorpCheckItems_GetMaxNum("");
            // Because Item is passed by ref, the caller sees the assigned CheckID. It is 0 when
            // the lookup returned no rows or an unconvertible value.
            Item.CheckID = v_sinID;
            RDAEquipmentCorpCheckItems v_RDA = new RDAEquipmentCorpCheckItems();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_CorpCheckItems_Update(ref TbEquipmentCorpCheckItems Item)
        {
            RDAEquipmentCorpCheckItems v_RDA = new RDAEquipmentCorpCheckItems();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_CorpCheckItems_Delete( Int64 CheckID)
        {
            RDAEquipmentCorpCheckItems v_RDA = new RDAEquipmentCorpCheckItems();
            // Only CheckID is set on the fresh RDA item, so a delete removes that single check
            // item.
            v_RDA.Item.CheckID  = CheckID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_CorpCheckItems_Filter(ref TbEquipmentCorpCheckItems Item)
        {
            RDAEquipmentCorpCheckItems v_RDA = new RDAEquipmentCorpCheckItems();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取最大值
        /// </summary>
        private Int64 Equipment_CorpCheckItems_GetMaxNum(String strSQL)
        {
            // Returns 0 for an empty result or a failed conversion.
            Int64 v_lng = 0;
            RDAEquipmentCorpCheckItems v_RDA = new RDAEquipmentCorpCheckItems();
            // Only SQLEx is set. CommID is left at whatever the new item defaults to, unlike the
            // settings, plan and handling lookups.
            v_RDA.Item.SQLEx  = strSQL;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    v_lng = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
               
            }
            // Only the DataTable is disposed. The calling insert still runs its own query on this
            // instance afterwards.
            dt.Dispose();
            return v_lng;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable Equipment_CorpCheckItems_CutPage(out int pageCount, out int Counts,  string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // The check-item paging reads the base table Tb_Equipment_CorpCheckItems directly.
            // Every other CutPage here reads a view, so SQLEx may refer only to this table's own
            // columns.
            string strTableName = "Tb_Equipment_CorpCheckItems";
            string Columns = "*";
            string OrderfldName = "CheckID";
            int OrderType = 1;
            string strWhere = "";
            string strGroup = "CheckID";
            int AccNum = 0 ;
            strWhere = " ";
           
            strWhere += SQLEx;
            // Same call shape as the other paging methods: Counts and pageCount come back through
            // GetProcCutPages' first and second out slots.
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, Columns, PageSize, PageNo, OrderfldName, OrderType, strWhere, strGroup, AccNum);
         
            return dt;
           
        }
        #endregion
        #region 点检附件设定 Tb_Equipment_CorpAccessories

        /// <summary>
        /// 插入
        /// </summary>
        public void Equipment_CorpAccessories_Insert(ref TbEquipmentCorpAccessories Item)
        {
            // AccessoriesID is fetched from Equipment_CorpAccessories_GetMaxNum with only an empty
            // condition and no community ID, then written into the caller's item before the insert
            // parameters are built.
            Int64 v_sinID = Equipment_CorpAccessories_GetMaxNum("");
            Item.AccessoriesID = v_sinID;
            RDAEquipmentCorpAccessories v_RDA = new RDAEquipmentCorpAccessories();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Equipment_CorpAccessories_Update(ref TbEquipmentCorpAccessories Item)
        {
            RDAEquipmentCorpAccessories v_RDA = new RDAEquipmentCorpAccessories();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Equipment_CorpAccessories_Delete( Int64 AccessoriesID)
        {
            RDAEquipmentCorpAccessories v_RDA = new RDAEquipmentCorpAccessories();
            // Only AccessoriesID is set on the fresh RDA item, so the delete is keyed on that ID.
            v_RDA.Item.AccessoriesID  = AccessoriesID;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Equipment_CorpAccessories_Filter(ref TbEquipmentCorpAccessories Item)
        {
            // Returns accessory rows matching the fields set on Item, then releases the instance
            // through Dispose.
            RDAEquipmentCorpAccessories v_RDA = new RDAEquipmentCorpAccessories();
            v_RDA.Item = Item;
            DbParamters paramters = v_RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }

        #endregion
    }
}
