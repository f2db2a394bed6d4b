/*
 * Wraps database work for several property-fee areas behind one method each: refund searches by
 * department, contract pay fees, fee offsets, a receipts statistics table, move-in and dismantling
 * records, qualification attachments, meter boxes, payment configuration and daily fee records.
 * Most methods either fill a DbParamters by hand with a procedure name, an @-name list and
 * matching Add calls, or hand an entity to an RDA object whose SQLParamters builds the command for
 * a DbParamtersEnum action. The command then goes to DAccess.Excute when nothing is read back, or
 * to DAccess.DataTable when rows come back, and the method usually calls this.Dispose afterwards.
 * Paging methods only set a view name and a filter string and delegate to GetProcCutPages or
 * GetProcCutPagesPage. The contract pay-fee and daily fee inserts first ask a GetMaxNum method for
 * an ID and write it into the entity before inserting.
 */
using System;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using DBComTables;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using DBComTables.House;
using RuleDataAchieve.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 更新费用计算
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">员工编号</param>
        /// <param name="FeeDueDate1">费用应收期间1</param>
        /// <param name="FeeDueDate2">费用应收期间2</param>
        /// <param name="CutEndDate">催款截止日期</param>
        /// <param name="CostID">费用科目</param>
        /// <param name="FeesDateType">计算日期类型</param>
        /// <param name="iCount">计数</param>

        #region 到期应退费用查询

        public void HSPR_FeesDueRefundDepartmentSeach_UpdateChargeFees(int CommID,
                                    string UserCode,
                                    System.DateTime FeeDueDate1,
                                    System.DateTime FeeDueDate2,
                                    System.DateTime CutEndDate,
                                    Int64 CostID,
                                    int FeesDateType,
                                    int iCount)
        {
            // Builds the procedure call by hand. ProcParamters lists the @-names in the same order
            // as the Add calls below, so a parameter added or removed must change in both places.
            // Each Add takes either an SqlDbType or a plain number as its third argument.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdateChargeFees";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@CostID,@FeesDateType,@iCount";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode goes through the Add overload that takes a number instead of an SqlDbType,
            // with 20 as that number. The four sibling update methods below use the same value.
            NoteParamters.Add("UserCode", UserCode, 20);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            NoteParamters.Add("CostID", CostID, SqlDbType.BigInt);
            NoteParamters.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            NoteParamters.Add("iCount", iCount, SqlDbType.Int);
            // Excute runs the procedure without reading any rows, so the only effect of this
            // method is whatever the procedure changes in the database.
            DAccess.Excute(NoteParamters);
            // Dispose runs only after Excute returns. If Excute throws, this line is skipped and
            // the exception reaches the caller.
            this.Dispose();
        }

        /// <summary>
        /// 更新费用计算房间的基本费用
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">员工编号</param>
        /// <param name="FeeDueDate1">费用应收期间1</param>
        /// <param name="FeeDueDate2">费用应收期间2</param>
        /// <param name="CutEndDate">催款截止日期</param>
        /// <param name="CostID">费用科目</param>
        /// <param name="FeesDateType">计算日期类型</param>
        /// <param name="iCount">计数</param>
        public void HSPR_FeesDueRefundDepartmentSeach_UpdatePrecFees(int CommID,
                                    string UserCode,
                                    System.DateTime FeeDueDate1,
                                    System.DateTime FeeDueDate2,
                                    System.DateTime CutEndDate,
                                    Int64 CostID,
                                    int FeesDateType,
                                    int iCount)
        {
            // Same eight parameters, names and types as the charge-fee update above; only the
            // procedure name differs. A caller can therefore pass one set of values to each of
            // these update methods.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdatePrecFees";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@CostID,@FeesDateType,@iCount";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("UserCode", UserCode, 20);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            NoteParamters.Add("CostID", CostID, SqlDbType.BigInt);
            NoteParamters.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            NoteParamters.Add("iCount", iCount, SqlDbType.Int);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 更新费用计算房间的代收费用
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">员工编号</param>
        /// <param name="FeeDueDate1">费用应收期间1</param>
        /// <param name="FeeDueDate2">费用应收期间2</param>
        /// <param name="CutEndDate">催款截止日期</param>
        /// <param name="CostID">费用科目</param>
        /// <param name="FeesDateType">计算日期类型</param>
        /// <param name="iCount">计数</param>
        public void HSPR_FeesDueRefundDepartmentSeach_UpdateExpenseFees(int CommID,
                                    string UserCode,
                                    System.DateTime FeeDueDate1,
                                    System.DateTime FeeDueDate2,
                                    System.DateTime CutEndDate,
                                    Int64 CostID,
                                    int FeesDateType,
                                    int iCount)
        {
            // Identical parameter block to the two methods above, so the @-name list and the Add
            // order must stay aligned here as well when the procedure's signature changes.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdateExpenseFees";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@CostID,@FeesDateType,@iCount";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("UserCode", UserCode, 20);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            NoteParamters.Add("CostID", CostID, SqlDbType.BigInt);
            NoteParamters.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            NoteParamters.Add("iCount", iCount, SqlDbType.Int);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 更新费用计算中的应退费用
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">员工编号</param>
        /// <param name="FeeDueDate1">费用应收期间1</param>
        /// <param name="FeeDueDate2">费用应收期间2</param>
        /// <param name="CutEndDate">催款截止日期</param>
        /// <param name="CostID">费用科目</param>
        /// <param name="FeesDateType">计算日期类型</param>
        /// <param name="iCount">计数</param> 
        public void HSPR_FeesDueRefundDepartmentSeach_UpdateRefundFees(int CommID,
                                    string UserCode,
                                    System.DateTime FeeDueDate1,
                                    System.DateTime FeeDueDate2,
                                    System.DateTime CutEndDate,
                                    Int64 CostID,
                                    int FeesDateType,
                                    int iCount)
        {
            // The fourth method in the group with the same eight parameters; only the procedure
            // named in CommandText distinguishes it.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdateRefundFees";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@CostID,@FeesDateType,@iCount";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("UserCode", UserCode, 20);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            NoteParamters.Add("CostID", CostID, SqlDbType.BigInt);
            NoteParamters.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            NoteParamters.Add("iCount", iCount, SqlDbType.Int);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 更新费用计算中的实退费用
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">员工编号</param>
        /// <param name="FeeDueDate1">费用应收期间1</param>
        /// <param name="FeeDueDate2">费用应收期间2</param>
        /// <param name="iCount">计数</param>
        public void HSPR_FeesDueRefundDepartmentSeach_UpdateDueRefundFees(int CommID,
                                    string UserCode,
                                    System.DateTime FeeDueDate1,
                                    System.DateTime FeeDueDate2,
                                    int iCount)
        {
            // This procedure takes five values, not eight: CutEndDate, CostID and FeesDateType are
            // not sent. The list string and the Add calls both have five entries in the same
            // order.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdateDueRefundFees";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@iCount";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("UserCode", UserCode, 20);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("iCount", iCount, SqlDbType.Int);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// Returns whatever rows the filter procedure produces for the SQLEx text. SQLEx is sent as
        /// one NVarChar parameter with no length given, unlike the 4000 used by the audit filter
        /// further down.
        /// </summary>
        public DataTable HSPR_FeesDueRefundDepartmentSeach_Filter(string SQLEx)
        {
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_Filter";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@SQLEx";
            NoteParamters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            // The table is held in a local so that Dispose can run before the method returns it.
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }
        #endregion

        /// <summary>
        /// 费用退费查询,生成单条Sql
        /// </summary>
        /// <param name="CommID">小区编码</param>
        /// <param name="FeeDueDate1">费用应收日期起</param>
        /// <param name="FeeDueDate2">费用应收日期止</param>
        /// <param name="CutEndDate">催款截止日</param>
        /// <param name="FeesDateType">催款日期方式</param>
        /// <param name="CostType">费用类型</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">RoomID</param>
        public void HSPR_FeesDueRefundSeach_CreOne(int CommID,
           System.DateTime FeeDueDate1, System.DateTime FeeDueDate2,
           System.DateTime CutEndDate, int FeesDateType, int CostType,
            Int64 CustID, Int64 RoomID)
        {
            // Unlike the department-search updates, this call sends no UserCode and no CostID. It
            // carries CostType plus one customer and one room, both as BigInt, alongside the same
            // date and date-type values.
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueRefundSeach_CreOne";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@CostType,@CustID,@RoomID";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            NoteParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            NoteParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            NoteParamters.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            NoteParamters.Add("CostType", CostType, SqlDbType.Int);
            NoteParamters.Add("CustID", CustID, SqlDbType.BigInt);
            NoteParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // Nothing is read back, so any rows the procedure creates have to be fetched through a
            // separate filter or search call.
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        #region 收费接口

        /// <summary>
        /// 营业部给收费接口的方法
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_ContractPayFees_Base_Insert(ref TbHSPRContractPayFees Item)
        {
            // Asks the private max-number helper for this community with an empty extra condition.
            // That helper yields 0 when its query returns no row, or a first cell that does not
            // parse as an Int64.
            long tempID = this.HSPR_ContractPayFees_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's entity ends up holding the FeesID that the
            // insert used.
            Item.FeesID = tempID;  
            RDAHSPRContractPayFees rdaContractPayFees = new RDAHSPRContractPayFees();
            rdaContractPayFees.Item = Item;
            // The RDA object builds the insert command from the entity's fields.
            // DbParamtersEnum.Insert selects which of its commands is built.
            DbParamters NoteParamters = rdaContractPayFees.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            // The private helper does not call this.Dispose itself. The only Dispose in this
            // two-step sequence is therefore this one, after both the ID query and the insert have
            // run.
            this.Dispose();
        }

        /// <summary>
        /// 根据实体类中内容更新实体指定对应数据
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_ContractPayFees_Base_Update(ref TbHSPRContractPayFees Item)
        {
            RDAHSPRContractPayFees rdaContractPayFees = new RDAHSPRContractPayFees();
            rdaContractPayFees.Item = Item;
            // The update is built from every field the caller set on Item. Item is passed by ref,
            // but this method does not reassign it.
            DbParamters NoteParamters = rdaContractPayFees.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        /// <param name="FeesID">ID</param>
        public void HSPR_ContractPayFees_Base_Delete(Int64 FeesID)
        {
            RDAHSPRContractPayFees rdaContractPayFees = new RDAHSPRContractPayFees();
            // A fresh RDA object is used and only FeesID is set on the Item it already holds; the
            // other fields keep whatever that new object starts with. This line needs the
            // constructor to have created Item, or it throws NullReferenceException.
            rdaContractPayFees.Item.FeesID = FeesID;
            DbParamters NoteParamters = rdaContractPayFees.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据条件筛选数据并返回DataTable
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns>返回一个DataTable</returns>
        public DataTable HSPR_ContractPayFees_Base_Filter(ref TbHSPRContractPayFees Item)
        {
            RDAHSPRContractPayFees rdaContractPayFees = new RDAHSPRContractPayFees();
            rdaContractPayFees.Item = Item;
            // DbParamtersEnum.Filter makes the RDA build a query whose conditions come from the
            // fields set on Item. The resulting rows are returned to the caller unchanged.
            DbParamters NoteParamters = rdaContractPayFees.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 得到最大FeesID值
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">查询条件</param>
        /// <returns>返回最大值</returns>
        private Int64 HSPR_ContractPayFees_GetMaxNum(Int32 CommID, string strSQL)
        {
            // Starts at 0 and stays 0 unless the first cell of the first row converts to a 64-bit
            // integer.
            Int64 intMaxID = 0;
            RDAHSPRContractPayFees rdaContractPayFees = new RDAHSPRContractPayFees();
            rdaContractPayFees.Item.CommID = CommID;
            // Only CommID and SQLEx are set on the new entity. The insert above passes an empty
            // string for strSQL, so only the community narrows the query there.
            rdaContractPayFees.Item.SQLEx = strSQL;
            DbParamters NoteParamters = rdaContractPayFees.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            // With no rows the conversion is skipped entirely and 0 is returned.
            if (myDataTable.Rows.Count > 0)
            {
                try
                {
                    // Reads the first column of the first row as text and converts it; for
                    // example, "1024" becomes 1024. Text that is not a whole number, or a value
                    // beyond the Int64 range, throws, and the empty catch leaves intMaxID at 0.
                    intMaxID = Convert.ToInt64(myDataTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            // Only the table is disposed here. this.Dispose is left to the public method that
            // called this helper, so that method's own insert still runs first.
            myDataTable.Dispose();
            return intMaxID;
        }

        /// <summary>
        /// Returns the first column of the first row from the sort procedure for one contract, or 0
        /// when the procedure returns no rows.
        /// </summary>
        public Int32 HSPR_Contract_GetContSort(Int64 ContID)
        {
            Int32 iContSort = 0;
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_Contract_GetContSort";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@ContID";
            NoteParamters.Add("ContID", ContID, SqlDbType.BigInt);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            if (myDataTable.Rows.Count > 0)
            {
                DataRow dr = myDataTable.Rows[0];                
                // Convert.ToInt16 parses the text as a 16-bit value before it is widened to Int32.
                // A value such as 40000 throws OverflowException and non-numeric text throws
                // FormatException. There is no catch here, so those exceptions reach the caller
                // and the two Dispose calls below are skipped.
                iContSort = Convert.ToInt16(dr[0].ToString());                
            }
            myDataTable.Dispose();
            this.Dispose();
            return iContSort;
        }



        /// <summary>
        /// Pages the contract pay-fee view. Unlike the other paging methods, it passes a full
        /// SELECT statement as the filter and calls a different paging helper.
        /// </summary>
        public DataTable HSPR_ContractPayFees_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                int PageNo, int PageSize)
        {
            DataTable myDataTable = null;
            string ViewName = "view_HSPR_ContractPayFees_Filter";
            string FieldName = "*";
            string KeepFields = "CustID,FeesID";
            int IsOrder = 0;
            string Where = "";
            string sDistinct = "FeesID";
            int FunctionType = 0;


            Where = " ";
            // Where becomes a complete SELECT over the view with WHERE 1=1, so SQLEx must start
            // with a connector such as AND. For example, SQLEx " AND CustID=7" gives "SELECT *
            // FROM view_HSPR_ContractPayFees_Filter WHERE 1=1  AND CustID=7".
            Where = "SELECT * FROM view_HSPR_ContractPayFees_Filter WHERE 1=1 " + SQLEx;
            // This goes to GetProcCutPagesPage, not GetProcCutPages. Counts fills the helper's
            // first out slot and pageCount its second, the reverse of the order in this method's
            // own signature.
            myDataTable = this.GetProcCutPagesPage(out Counts, out pageCount, ViewName, FieldName,
                                                    PageSize, PageNo, KeepFields,
                                                        IsOrder, Where, sDistinct, FunctionType);
            return myDataTable;
        }
        #endregion

        #region 空调收费
        /// <summary>
        /// 插入数据到实体里
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_FeesOffSet_Insert(ref TbHSPRFeesOffSet Item)
        {
            RDAHSPRFeesOffSet rdaFeesOffSet = new RDAHSPRFeesOffSet();
            rdaFeesOffSet.Item = Item;
            // Builds the offset record's insert from the caller's entity through the offset RDA
            // object, selected by DbParamtersEnum.Insert.
            DbParamters NoteParamters = rdaFeesOffSet.SQLParamters(DbParamtersEnum.Insert);
            DataTable exeDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 根据实体类中内容更新实体指定对应数据
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_FeesOffSet_Update(ref TbHSPRFeesOffSet Item)
        {
            RDAHSPRFeesOffSet rdaFeesOffSet = new RDAHSPRFeesOffSet();
            rdaFeesOffSet.Item = Item;
            // The update is built from all fields the caller set on Item, the same way as the
            // insert above.
            DbParamters NoteParamters = rdaFeesOffSet.SQLParamters(DbParamtersEnum.Update);
            DataTable exeDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据IID删除数据
        /// </summary>
        /// <param name="IID">IID</param>
        public void HSPR_FeesOffSet_Delete(Int64 IID)
        {
            RDAHSPRFeesOffSet rdaFeesOffSet = new RDAHSPRFeesOffSet();
            // Only IID is set on the new RDA object's Item, so the delete is driven by that key
            // alone; other fields keep their initial values.
            rdaFeesOffSet.Item.IID = IID;
            DbParamters NoteParamters = rdaFeesOffSet.SQLParamters(DbParamtersEnum.Delete);
            DataTable exeDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据条件筛选数据并返回DataTable
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns>返回一个DataTable</returns>
        public DataTable HSPR_FeesOffSet_Filter(ref TbHSPRFeesOffSet Item)
        {
            RDAHSPRFeesOffSet rdaFeesOffSet = new RDAHSPRFeesOffSet();
            rdaFeesOffSet.Item = Item;
            // Filter and ListFilter below both start from the same entity; only the
            // DbParamtersEnum value differs, and it picks which query the RDA builds.
            DbParamters NoteParamters = rdaFeesOffSet.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        public DataTable HSPR_FeesOffSet_ListFilter(ref TbHSPRFeesOffSet Item)
        {
            RDAHSPRFeesOffSet rdaFeesOffSet = new RDAHSPRFeesOffSet();
            rdaFeesOffSet.Item = Item;
            // ListFilter asks the RDA for its list query rather than the plain filter. The rows
            // come back in the same way and are returned unchanged.
            DbParamters NoteParamters = rdaFeesOffSet.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        public DataTable HSPR_FeesOffSet_CutPage(out int pageCount, out int Counts, string SQLEx,int PageNo, int PageSize)
        {
            DataTable myDataTable = null;
            string ViewName = "view_HSPR_FeesOffSet_Filter";
            string FieldName = "*";
            string KeepFields = "CommID";
            int IsOrder = 0;
            string Where = "";
            string sDistinct = "IID";
            int FunctionType = 0;
            // SQLEx is appended to a single space and handed over as it stands, so any condition
            // syntax the paging helper needs must already be in SQLEx. IID is passed as sDistinct
            // and CommID as KeepFields.
            Where = " ";
            Where += SQLEx;
            // Counts goes into the helper's first out slot and pageCount into the second, matching
            // the helper's order rather than this method's parameter order.
            myDataTable = this.GetProcCutPages(out Counts, out pageCount,
                                               ViewName, FieldName, PageSize, PageNo,
                                               KeepFields, IsOrder, Where, sDistinct, FunctionType);
            return myDataTable;
        }
        #endregion

        #region 销售收费统计表
        public DataTable HSPR_FeesReceiptsAll_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myDataTable = null;
            string ViewName = "view_HSPR_FeesReceiptsAll_Filter";
            string FieldName = "*";
            string KeepFields = "BillsDate";
            // IsOrder is 1 here, while every other paging method in this class passes 0. BillsDate
            // is given as KeepFields, and both values reach the paging helper unchanged.
            int IsOrder = 1;
            string Where = "";
            string sDistinct = "IID";
            int FunctionType = 0;

            Where = " ";
            // As in the offset paging method, the filter is a space followed by SQLEx, with no
            // further text added here.
            Where += SQLEx;
            myDataTable = this.GetProcCutPages(out Counts, out pageCount,
                                               ViewName, FieldName, PageSize, PageNo,
                                               KeepFields, IsOrder, Where, sDistinct, FunctionType);
            return myDataTable;
        }

        public void HSPR_FeesReceiptsAll_InsUpdate(int CommID, DateTime BeginDate, DateTime EndDate)
        {
            DbParamters NoteParamters = new DbParamters();
            // Sends only a community and a date range as typed parameters. The procedure does its
            // insert-or-update work on the server, and nothing is read back.
            NoteParamters.CommandText = "Proc_HSPR_FeesReceiptsAll_InsUpdate";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@BeginDate,@EndDate";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            NoteParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }
        #endregion


        #region 房屋入伙

        #region 主表
        /// <summary>
        /// 分页显示

        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_EstateCognizance_CutPage(out int pageCount, out int Counts, string SQLEx,
                                         int PageNo, int PageSize)
        {
            DataTable myDataTable = null;
            string ViewName = "view_HSPR_EstateCognizance_Filter";
            string FieldName = "*";
            // RoomID is used both as KeepFields and as sDistinct for this view. The filter string
            // is again just a space followed by SQLEx.
            string KeepFields = "RoomID";
            int IsOrder = 0;
            string Where = "";
            string sDistinct = "RoomID";
            int FunctionType = 0;


            Where = " ";
            Where += SQLEx;
            myDataTable = this.GetProcCutPages(out Counts, out pageCount,
                                                    ViewName, FieldName, PageSize, PageNo, KeepFields,
                                                    IsOrder, Where, sDistinct, FunctionType);
            return myDataTable;
        }

        /// <summary>
        /// 批量操作时调用的存储
        /// </summary>
        /// <param name="Sql">查询条件</param>
        /// <param name="OpType">操作类型</param>
        /// <param name="Flag">标识</param>
        /// <param name="IdList">id列表</param>
        /// <param name="OperationUser">操作人</param>
        /// <param name="CognizanceDate">操作日期</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="RecordState">单据状态</param>
        public void HSPR_EstateCognizance_SaveAllRecords(string Sql, string OpType, string Flag, string IdList, string OperationUser, string CognizanceDate, int CommID, string RecordState)
        {
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_EstateCognizance_SaveAll";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            // The name list starts with a space and runs Sql, CommID, OpType, Flag, IdList,
            // OperationUser, CognizanceDate, RecordState, which is the same order as the Add calls
            // that follow.
            NoteParamters.ProcParamters = " @Sql,@CommID,@OpType,@Flag,@IdList,@OperationUser,@CognizanceDate,@RecordState";
            // Sql and IdList both go through the numeric overload with 3999, the largest figure
            // used in this method. Shorter fields such as OpType and Flag use 50.
            NoteParamters.Add("Sql", Sql, 3999);
            // CommID is an int but goes through the same numeric overload as the string fields,
            // with 100 as its number, instead of SqlDbType.Int as used elsewhere in this class.
            NoteParamters.Add("CommID", CommID, 100);
            NoteParamters.Add("OpType", OpType, 50);
            NoteParamters.Add("Flag", Flag, 50);
            NoteParamters.Add("IdList", IdList, 3999);
            NoteParamters.Add("OperationUser", OperationUser, 100);
            // CognizanceDate is taken as a string, not a DateTime, so its text format is whatever
            // the caller supplies.
            NoteParamters.Add("CognizanceDate", CognizanceDate, 100);
            NoteParamters.Add("RecordState", RecordState, 50);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        #endregion 主表

        #region 拆机单

        /// <summary>
        /// 根据实体类中内容插入数据到实体
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_Dismantling_Insert(ref TbHSPRDismantling Item)
        {
            RDAHSPRDismantling rdaDismantling = new RDAHSPRDismantling();
            rdaDismantling.Item = Item;
            // Nothing here assigns DismantlingID before the insert, unlike the contract pay-fee
            // insert. The command is built from the entity exactly as the caller filled it.
            DbParamters NoteParamters = rdaDismantling.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 根据实体类中内容更新实体指定对应数据
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_Dismantling_Update(ref TbHSPRDismantling Item)
        {
            RDAHSPRDismantling rdaDismantling = new RDAHSPRDismantling();
            rdaDismantling.Item = Item;
            DbParamters NoteParamters = rdaDismantling.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        /// <param name="DismantlingID">ID</param>
        public void HSPR_Dismantling_Delete(Int64 DismantlingID)
        {
            RDAHSPRDismantling rdaDismantling = new RDAHSPRDismantling();
            // Only DismantlingID is set on the fresh object's Item before the delete command is
            // built.
            rdaDismantling.Item.DismantlingID = DismantlingID;
            DbParamters NoteParamters = rdaDismantling.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据条件筛选数据并返回DataTable
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns>返回一个DataTable</returns>
        public DataTable HSPR_Dismantling_Filter(ref TbHSPRDismantling Item)
        {
            RDAHSPRDismantling rdaDismantling = new RDAHSPRDismantling();
            rdaDismantling.Item = Item;
            // Returns the rows matching the fields set on Item. Item is passed by ref but is not
            // reassigned here.
            DbParamters NoteParamters = rdaDismantling.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        public DataTable HSPR_Dismantling_CutPage(out int pageCount, out int Counts, string SQLEx,
                                        int PageNo, int PageSize)
        {
            DataTable myDataTable = null;
            string ViewName = "view_HSPR_Dismantling_Filter";
            string FieldName = "*";
            // DismantlingID is used both as KeepFields and as sDistinct. SQLEx follows a single
            // space, as in the other paging methods.
            string KeepFields = "DismantlingID";
            int IsOrder = 0;
            string Where = "";
            string sDistinct = "DismantlingID";
            int FunctionType = 0;


            Where = " ";
            Where += SQLEx;
            myDataTable = this.GetProcCutPages(out Counts, out pageCount,
                                                    ViewName, FieldName, PageSize, PageNo, KeepFields,
                                                    IsOrder, Where, sDistinct, FunctionType);
            return myDataTable;
        }

        #endregion

        #region 子表

        /// <summary>
        /// Lists detail rows for one dismantling record within one community. Both keys are sent as
        /// typed integers, and the rows are returned unchanged.
        /// </summary>
        public DataTable HSPR_DismantlingDetail_ListBatch(int CommID, Int64 DismantlingID) 
        {
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_HousingDismantlingDetail_ListBatch";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@CommID,@DismantlingID";
            NoteParamters.Add("CommID", CommID, SqlDbType.Int);
            NoteParamters.Add("DismantlingID", DismantlingID, SqlDbType.BigInt);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 明细表插入数据
        /// </summary>
        /// <param name="DismantlingID">拆机单ID</param>
        /// <param name="ProjID">验房项目ID</param>
        /// <param name="RectContent">整改内容</param>
        /// <param name="Memo">备注</param>
        public void HSPR_DismantlingDetail_InsUpdate(Int64 DismantlingID, Int64 ProjID, string RectContent, string Memo)
        {
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_DismantlingDetail_InsUpdate";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@DismantlingID,@ProjID,@RectContent,@Memo";
            NoteParamters.Add("DismantlingID", DismantlingID, SqlDbType.BigInt);
            NoteParamters.Add("ProjID", ProjID, SqlDbType.BigInt);
            // RectContent and Memo use 100 as their number in the numeric overload. DismantlingID
            // and ProjID are sent as BigInt.
            NoteParamters.Add("RectContent", RectContent, 100);
            NoteParamters.Add("Memo", Memo, 100);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }
        #endregion

        #endregion

        #region 业主资格审查附件

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_QualificationAdjunct_Base_Insert(TbHSPRQualificationAdjunct Item)
        {
            // Item is taken by value rather than by ref as in the sibling methods; nothing in this
            // method writes back to it.
            RDAHSPRQualificationAdjunct rdaQualificationAdjunct = new RDAHSPRQualificationAdjunct();
            rdaQualificationAdjunct.Item = Item;
            DbParamters NoteParamters = rdaQualificationAdjunct.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_QualificationAdjunct_Base_Update(ref TbHSPRQualificationAdjunct Item)
        {
            RDAHSPRQualificationAdjunct rdaQualificationAdjunct = new RDAHSPRQualificationAdjunct();
            rdaQualificationAdjunct.Item = Item;
            DbParamters NoteParamters = rdaQualificationAdjunct.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="AdjunctCode">ID</param>
        public void HSPR_QualificationAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAHSPRQualificationAdjunct rdaQualificationAdjunct = new RDAHSPRQualificationAdjunct();
            // The attachment key is a string here, so AdjunctCode is the only field set before the
            // delete command is built.
            rdaQualificationAdjunct.Item.AdjunctCode = AdjunctCode;
            DbParamters NoteParamters = rdaQualificationAdjunct.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 根据条件删除主表所有的数据
        /// </summary>
        /// <param name="QualificationID">条件</param>
        public void HSPR_QualificationAdjunct_Base_DeleteMain(string QualificationID)
        {
            RDAHSPRQualificationAdjunct rdaQualificationAdjunct = new RDAHSPRQualificationAdjunct();
            // Sets only QualificationID and selects DbParamtersEnum.DeleteMain. The RDA therefore
            // builds its command from the parent ID rather than from an AdjunctCode.
            rdaQualificationAdjunct.Item.QualificationID = QualificationID;
            DbParamters NoteParamters = rdaQualificationAdjunct.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_QualificationAdjunct_Base_Filter(ref TbHSPRQualificationAdjunct Item)
        {
            RDAHSPRQualificationAdjunct rdaQualificationAdjunct = new RDAHSPRQualificationAdjunct();
            rdaQualificationAdjunct.Item = Item;
            // Rows are chosen by the fields set on Item and returned to the caller.
            DbParamters NoteParamters = rdaQualificationAdjunct.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }



        #endregion 业主资格审查附件

        #region 收费稽核
        /// <summary>
        /// Passes the caller's SQLEx text straight to the audit filter procedure as its only
        /// parameter.
        /// </summary>
        public DataTable HSPR_FeesDueNoSearch_Filter(string SQLEx)
        {
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_FeesDueNoSearch_Filter";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@SQLEx";
            // SQLEx goes through the numeric overload with 4000, while the refund-search filter
            // above uses SqlDbType.NVarChar with no number.
            NoteParamters.Add("SQLEx", SQLEx, 4000);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }
        #endregion 收费稽核

        #region 抄表箱

        /// <summary>
        /// 创建基本信息
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_MeterBox_Base_Insert(ref TBHSPRMeterBox Item)
        {
            RDAHSPRMeterBox rdaMeterBox = new RDAHSPRMeterBox();
            rdaMeterBox.Item = Item;
            // Builds the meter-box insert from the caller's entity; no ID is fetched first.
            DbParamters NoteParamters = rdaMeterBox.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 修改基本信息
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_MeterBox_Base_Update(ref TBHSPRMeterBox Item)
        {
            RDAHSPRMeterBox rdaMeterBox = new RDAHSPRMeterBox();
            rdaMeterBox.Item = Item;
            // Full update built from every field on Item, unlike UpdateEQPath below, which
            // supplies only two fields.
            DbParamters NoteParamters = rdaMeterBox.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 抄表箱更新设备路径的数据
        /// </summary>
        /// <param name="Strmid">抄表箱ID</param>
        /// <param name="strEapath">路径</param>
        public void HSPR_MeterBox_Base_UpdateEQPath(string Strmid, string strEapath)
        {
            RDAHSPRMeterBox rdaMeterBox = new RDAHSPRMeterBox();
            rdaMeterBox.Item.MeterBoxID = Strmid;
            // Sets just the box ID and the equipment path. DbParamtersEnum.UpdateEQPath picks a
            // narrower command than the full Update above, so no other field of the box is
            // supplied.
            rdaMeterBox.Item.MeterBoxEQCodesPath = strEapath;
            DbParamters NoteParamters = rdaMeterBox.SQLParamters(DbParamtersEnum.UpdateEQPath);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 删除基本信息
        /// </summary>
        /// <param name="MeterBoxID">ID</param>
        public void HSPR_MeterBox_Base_Delete(string MeterBoxID)
        {
            RDAHSPRMeterBox rdaMeterBox = new RDAHSPRMeterBox();
            // MeterBoxID is a string on the entity and the only field set before the delete
            // command is built.
            rdaMeterBox.Item.MeterBoxID = MeterBoxID;
            DbParamters NoteParamters = rdaMeterBox.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 过滤基本信息
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns>返回过滤出来的结果集</returns>
        public DataTable HSPR_MeterBox_Base_Filter(ref TBHSPRMeterBox Item)
        {
            RDAHSPRMeterBox rdaMeterBox = new RDAHSPRMeterBox();
            rdaMeterBox.Item = Item;
            DbParamters NoteParamters = rdaMeterBox.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// Reports whether the check procedure finds nothing for this meter box: true means no rows
        /// came back.
        /// </summary>
        public bool HSPR_MeterBox_Base_CheckMB(string strMeterBoxID)
        {
            // Starts at true and turns false as soon as the procedure returns at least one row.
            // The rows' content is never read, so one row and fifty rows both give false.
            bool blnReturn = true;
            DbParamters NoteParamters = new DbParamters();
            NoteParamters.CommandText = "Proc_HSPR_CustomerMeter_CheckMB";
            NoteParamters.CommandType = CommandType.StoredProcedure;
            NoteParamters.ProcParamters = "@MeterBoxID";
            // The ID arrives as a string but the parameter is typed UniqueIdentifier, so callers
            // pass GUID text here. The other meter-box methods instead set MeterBoxID as a plain
            // string on the entity.
            NoteParamters.Add("MeterBoxID", strMeterBoxID, SqlDbType.UniqueIdentifier);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            if (myDataTable.Rows.Count > 0)
            {
                blnReturn =  false;
            } 
            // The table is disposed once its row count has been read, and this.Dispose follows
            // before the result is returned.
            myDataTable.Dispose();
            this.Dispose();
            return blnReturn;
        }
        #endregion 抄表箱

        #region 房款收取模式
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_PaymentConfig_Base_Insert(ref TbPaymentConfig Item)
        {
            RDAHSPRPaymentConfig rdaPaymentConfig = new RDAHSPRPaymentConfig();
            rdaPaymentConfig.Item = Item;
            // Builds the payment-configuration insert from the caller's entity; nothing here sets
            // its Id first.
            DbParamters NoteParamters = rdaPaymentConfig.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_PaymentConfig_Base_Update(ref TbPaymentConfig Item)
        {
            RDAHSPRPaymentConfig rdaPaymentConfig = new RDAHSPRPaymentConfig();
            rdaPaymentConfig.Item = Item;
            // Update built from all fields the caller set on Item.
            DbParamters NoteParamters = rdaPaymentConfig.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="Id">ID</param>
        public void HSPR_PaymentConfig_Base_Delete(Int32 Id)
        {
            RDAHSPRPaymentConfig rdaPaymentConfig = new RDAHSPRPaymentConfig();
            // The key here is an Int32 Id, and it is the only field set on the new object's Item
            // before the delete command is built.
            rdaPaymentConfig.Item.Id = Id;
            DbParamters NoteParamters = rdaPaymentConfig.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(NoteParamters);
            this.Dispose();
        }

        /// <summary>
        /// 根据实体里的条件进行筛选
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns>筛选后的结果集</returns>
        public DataTable HSPR_PaymentConfig_Base_Filter(ref TbPaymentConfig Item)
        {
            RDAHSPRPaymentConfig rdaPaymentConfig = new RDAHSPRPaymentConfig();
            rdaPaymentConfig.Item = Item;
            // Rows matching the fields on Item are returned. Item is passed by ref but is not
            // reassigned.
            DbParamters NoteParamters = rdaPaymentConfig.SQLParamters(DbParamtersEnum.Filter);
            DataTable myDataTable = DAccess.DataTable(NoteParamters);
            this.Dispose();
            return myDataTable;
        }
        #endregion 房款收取模式

        /// <summary>
        /// 房间每日消耗Base
        ///  创建一个房间每日消耗基本信息记录
        /// </summary>
        /// <param name="Item">房间每日消耗实体</param>
        public void HSPR_FeesDaily_Base_Insert(ref TbHSPRFeesDaily Item)
        {
            // Same ID step as the contract pay-fee insert, but through HSPR_FeesDaily_GetMaxNum
            // with this community and an empty condition. The result is written to DailyID before
            // the entity is handed to the RDA object.
            Int64 tempID = this.HSPR_FeesDaily_GetMaxNum(Item.CommID, "");
            // Item is a ref parameter, so the caller's entity keeps the DailyID used for this
            // insert.
            Item.DailyID = tempID;

            RDAHSPRFeesDaily rdaFeesDaily = new RDAHSPRFeesDaily();
            rdaFeesDaily.Item = Item;
            DbParamters NoteParamters = rdaFeesDaily.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(NoteParamters);
            // Dispose comes after both the ID lookup and the insert, as in the contract pay-fee
            // insert.
            this.Dispose();
        }
    }
}
