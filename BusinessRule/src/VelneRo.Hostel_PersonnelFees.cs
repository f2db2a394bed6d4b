/*
 * Hostel data-access operations for bed occupancy, the personnel organization tree, roles, people,
 * person import, login checks, fee statistics and refund receipts. Each method builds a
 * KernelDev.DataAccess.DbParamters object in one of two ways: by hand, naming a stored procedure
 * and its parameter list, or through a RuleDataAchieve RDA class that turns an item and a
 * DbParamtersEnum operation into parameters. All of them run through the shared DAccess member.
 * Public methods call this.Dispose after their statement, while private helpers that fetch the
 * next key or tree code leave that to the insert that calls them. Paged queries pass a view name,
 * sort field, key column and filter text to GetProcCutPages or GetProcCutPagesPage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables.House;
using DBComTables.Hostel;
using DBComTables.Charges;

namespace BusinessRule
{
    /// <summary>
    /// TW业务规则程序类(相关业务的规则)
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 从临时表中删除床位住宿情况
        /// </summary>
        /// <param name="CommID">学校ID</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="LiveID">LiveID</param>
        /// <param name="CustID">人员代码</param>
        /// <param name="BedID">床位ID</param>
        public void Hostel_BedLive_DelInHis(int CommID, string UserCode, long LiveID, long CustID, long BedID)
        {
            // Hand-built call: CommandText names the stored procedure and ProcParamters lists its
            // parameter names, which the Add calls below fill by the same names without the @
            // prefix.
            KernelDev.DataAccess.DbParamters sqlParam = new KernelDev.DataAccess.DbParamters();
            sqlParam.CommandText = "Proc_Hostel_BedLive_DelInHis";
            sqlParam.CommandType = CommandType.StoredProcedure;
            // The names in this list must match the procedure's parameters, and each one needs a
            // matching Add call.
            sqlParam.ProcParamters = "@CommID,@UserCode,@LiveID,@CustID,@BedID";

            sqlParam.Add("CommID", CommID, SqlDbType.Int);
            // The Add overload with an integer third argument sets a length (20 here) instead of a
            // SqlDbType, and it is used for the text parameters throughout this class.
            sqlParam.Add("UserCode", UserCode, 20);
            sqlParam.Add("LiveID", LiveID, SqlDbType.BigInt);
            sqlParam.Add("CustID", CustID, SqlDbType.BigInt);
            sqlParam.Add("BedID", BedID, SqlDbType.BigInt);
            // Excute runs the procedure without reading any result, so this method gives no sign
            // of whether a row was removed.
            DAccess.Excute(sqlParam);
            // Dispose is called once the statement has run, the same way every public method in
            // this class ends.
            this.Dispose();
        }

        /// <summary>
        /// 检查床位是否有人住宿
        /// </summary>
        /// <param name="BedID">床位ID</param>
        public int Hostel_BedLive_CheckBedIsLive(long BedID)
        {
            // Starts at 1, so a bed with no result row is reported as occupied; only a returned
            // row can change the value.
            int curIsBedLive = 1;
            KernelDev.DataAccess.DbParamters sqlParam = new KernelDev.DataAccess.DbParamters();
            sqlParam.CommandText = "Proc_Hostel_BedLive_CheckBedIsLive";
            sqlParam.CommandType = CommandType.StoredProcedure;
            sqlParam.ProcParamters = "@BedID";

            sqlParam.Add("BedID", BedID, SqlDbType.BigInt);
            // The procedure's first row has to carry an IsBedLive column; any other rows are
            // ignored.
            System.Data.DataTable dsResult = DAccess.DataTable(sqlParam);
            if (dsResult.Rows.Count > 0)
            {
                DataRow drLastRow = dsResult.Rows[0];
                // The cell is converted to text and parsed as Int16 before it widens to int, so it
                // has to hold a number such as "0" or "1"; a "0" here makes the method return 0.
                curIsBedLive = Convert.ToInt16(drLastRow["IsBedLive"].ToString());
            }
            // The table is disposed before returning, which is fine because only the int copied
            // out of it is returned.
            dsResult.Dispose();
            this.Dispose();

            return curIsBedLive;
        }


        /// <summary>
        /// Hostel_BedLiveHis分页查询返回数据集
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="Counts">条数</param>
        /// <param name="SQLEx">SQLEx查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页条数</param> 
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_BedLiveHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged query over the bed-stay history view, sorted ascending on LiveID, with LiveID
            // as the key column and the caller's filter text passed on as-is.
            System.Data.DataTable dtResult = null;
            // The view or table name that GetProcCutPages pages over; the filter in pkey is
            // applied against its columns.
            string PVIEW = "View_Hostel_BedLiveHis_Filter";//view或表名		
            string PFIELD = "*";//查询字段 
            string PORDER = "LiveID";//排序字段

            // Flag handed to GetProcCutPages as it stands; the refund paging method below passes 1
            // here instead.
            int isReplice = 0;
            string pkey = "";//关键ID	
            // The key column that the paging routine uses to identify rows, kept the same as the
            // sort field PORDER.
            string pKeyID = "LiveID";
            int isDesc = 0;//是否倒序	
            // pkey is a single space followed by SQLEx, so the filter text must be a valid
            // condition fragment by itself; for example, SQLEx " AND CommID=5" gives "  AND
            // CommID=5".
            pkey = " ";
            pkey += SQLEx;
            // Counts and pageCount come back through the out parameters set by GetProcCutPages for
            // this filter and page size, together with the rows for page PageNo.
            dtResult = GetProcCutPages(out Counts, out pageCount, PVIEW, PFIELD, PageSize, PageNo, PORDER, isReplice, pkey, pKeyID, isDesc);

            return dtResult;
        }

        /// <summary>
        /// Hostel_BedLiveHis查询记录返回数据集
        /// </summary>
        /// <param name="SQLEx">自定义</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_BedLiveHis_Filter(string SQLEx)
        {
            // The caller's filter text is passed whole to the filter procedure; the C# side adds
            // no conditions of its own.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_BedLiveHis_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";

            // The filter text is declared with length 1000, so a longer condition string has to
            // fit within that parameter size.
            DBParam.Add("SQLEx", SQLEx, 1000);
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            // The table is returned to the caller after Dispose; the caller owns it and is
            // responsible for disposing it.
            this.Dispose();
            return dtResult;
        }

        /// <summary>
        /// Hostel_FeesConSignSearch查询记录返回数据集
        /// </summary>
        /// <param name="SQLEx">自定义</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesConSignSearch_Filter(string SQLEx)
        {
            // Same pattern as the history filter above, but on the fee consignment search
            // procedure, taking one free-text condition of up to 1000 characters.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesConSignSearch_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";

            DBParam.Add("SQLEx", SQLEx, 1000);
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            this.Dispose();
            return dtResult;
        }

        /// <summary>
        /// Hostel_FeesConSign查询记录返回数据集
        /// </summary>
        /// <param name="SQLEx">自定义</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesConSign_Base_Filter(string SQLEx)
        {
            // The method name says Base_Filter, but the procedure it calls is
            // Proc_Hostel_FeesConSign_Filter, with the same single SQLEx argument.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesConSign_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";

            DBParam.Add("SQLEx", SQLEx, 1000);
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            this.Dispose();
            return dtResult;
        }

        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_PersonnelOrganize_Insert(ref TbHostelPersonnelOrganize Item, out string strOrganizeCode)
        {
            // On entry Item.OrganizeCode holds the parent node's code, and this returns the
            // largest existing child code under that parent, or "" when there is none.
            string maxTreeNodeChildnum = Club_PersonnelOrganize_GetTreeNodeMaxChildNum(Item.OrganizeCode);
            strOrganizeCode = "";
            // BulidTreeNumNext gets the current maximum child, the parent code and 4, and its
            // result becomes the code of the new node.
            strOrganizeCode = BulidTreeNumNext(maxTreeNodeChildnum, Item.OrganizeCode, 4);
            // The parent code is replaced by the generated child code before the parameters are
            // built. Because Item is passed by ref, the caller sees the new code, and it also gets
            // it through strOrganizeCode.
            Item.OrganizeCode = strOrganizeCode;

            // RDA classes take the item and build the parameters for the requested operation, so
            // the item has to be fully filled in before SQLParamters is called.
            RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize();
            RDAItem.Item = Item;
            // The Insert parameters are read from Item at this point, so they include the
            // OrganizeCode generated above.
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 修改数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_PersonnelOrganize_Update(ref TbHostelPersonnelOrganize Item)
        {
            // The whole item goes to the Update operation; which fields count as the key and which
            // get written is decided inside the RDA class.
            RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除数据方法
        /// </summary>
        /// <param name="OrganizeCode">部门编码</param>
        public void Hostel_PersonnelOrganize_Delete(string OrganizeCode)
        {
            // Delete uses only the organization code: the other fields of the Item that the RDA
            // object creates are left as they are.
            RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize();
            // The code is written onto the Item the RDA object already holds, rather than
            // assigning a new item as the insert and update methods do.
            RDAItem.Item.OrganizeCode = OrganizeCode;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询记录根据公用类的关键字返回数据集
        /// </summary>
        /// <param name="Item">公用类</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_PersonnelOrganize_Filter(ref TbHostelPersonnelOrganize Item)
        {
            // The Filter operation uses the caller's item to select rows; the result table belongs
            // to the caller.
            RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable RDAResult = DAccess.DataTable(sqlParam);
            this.Dispose();
            return RDAResult;
        }

        #region 获取某个节点下，最大后继节点

        /// <summary>
        /// 获取某节点下，最大后继节点(比如当前选择001002下最大的子节点，001002001,001002002,那么就返回002)
        /// </summary>
        private string Club_PersonnelOrganize_GetTreeNodeMaxChildNum(string OrganizeCode)
        {
            // Stays "" when the node has no children, and the insert passes that value to
            // BulidTreeNumNext as it is.
            string maxOrganizeCode = "";
            RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelOrganize();
            // Only the parent code is set before the GetTreeNodeMaxChildNum parameters are built.
            RDAItem.Item.OrganizeCode = OrganizeCode;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetTreeNodeMaxChildNum);
            System.Data.DataTable dtResult = DAccess.DataTable(sqlParam);
            //如果存在子节点，获取下级节点的最大数
            if (dtResult.Rows.Count > 0)
            {
                // The maximum comes from the first column of the first row, whatever that column
                // is named, and is passed on as text without parsing.
                maxOrganizeCode = dtResult.Rows[0][0].ToString();
            }
            // This helper disposes only the table, not this.Dispose, because the insert that
            // called it still runs its own statement through DAccess and disposes afterward.
            dtResult.Dispose();

            return maxOrganizeCode;
        }

        #endregion

        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_PersonnelRole_Insert(ref TbHostelPersonnelRole Item)
        {
            // Role insert sends the item through the RDA Insert parameters as given; unlike the
            // organization insert, no key is generated here first.
            RuleDataAchieve.Hostel.RDAHostelPersonnelRole RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelRole();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 修改数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_PersonnelRole_Update(ref TbHostelPersonnelRole Item)
        {
            RuleDataAchieve.Hostel.RDAHostelPersonnelRole RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelRole();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除数据方法
        /// </summary>
        /// <param name="PersonRoleId">角色ID</param>
        public void Hostel_PersonnelRole_Delete(Int64 PersonRoleId)
        {
            // Deletion is by PersonRoleId alone, set onto the RDA object's own Item before the
            // Delete parameters are built.
            RuleDataAchieve.Hostel.RDAHostelPersonnelRole RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelRole();
            RDAItem.Item.PersonRoleId = PersonRoleId;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询记录根据公用类的关键字返回数据集
        /// </summary>
        /// <param name="Item">公用类</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_PersonnelRole_Filter(ref TbHostelPersonnelRole Item)
        {
            // Role filter: the item's fields drive the Filter parameters, and the caller receives
            // the resulting table.
            RuleDataAchieve.Hostel.RDAHostelPersonnelRole RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnelRole();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable RDAResult = DAccess.DataTable(sqlParam);
            this.Dispose();
            return RDAResult;
        }

        #region 调用存储过程生成CustID公用的方法
        /// <summary>
        /// 通过存储过程生成CustID
        /// </summary>
        private Int64 Hostel_Personnel_GetMaxNum(int CommID, string strSQL)
        {
            // Returns 0 in three cases: the procedure returns no rows, the first cell does not
            // parse as an Int64, or its text is empty.
            Int64 maxNum = 0;
            RuleDataAchieve.Hostel.RDAHostelPersonnel RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnel();
            RDAItem.Item.CommID = CommID;
            // CommID and the extra SQL text are the only fields set; the personnel insert below
            // passes "" as the text.
            RDAItem.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            // The GetMaxNum parameters produce the number to use as the new CustID; for example, a
            // first cell holding "1025" gives 1025.
            System.Data.DataTable dtResult = DAccess.DataTable(sqlParam);
            if (dtResult.Rows.Count > 0)
            {
                // Any exception from the conversion is caught, leaving maxNum at 0 instead of
                // stopping the insert that called this.
                try
                {
                    maxNum = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch { }
            }
            // No this.Dispose here, for the same reason as the tree helper:
            // Hostel_Personnel_Insert still needs DAccess after this returns.
            dtResult.Dispose();

            return maxNum;
        }
        #endregion


        #region 人员数据方法
        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_Personnel_Insert(ref TbHSPRCustomer Item)
        {
            // The new CustID is fetched for the item's CommID before anything is written, so
            // CommID has to be set on Item by the caller.
            long CustID = Hostel_Personnel_GetMaxNum(Item.CommID, "");

            // Any CustID the caller put on Item is overwritten, and since Item is by ref the
            // caller sees the generated ID after the call.
            Item.CustID = CustID;

            // The parameters are built after CustID is assigned, so the insert carries the
            // generated ID.
            RuleDataAchieve.Hostel.RDAHostelPersonnel RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnel();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 修改数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_Personnel_Update(ref TbHSPRCustomer Item)
        {
            RuleDataAchieve.Hostel.RDAHostelPersonnel RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnel();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除数据方法
        /// </summary>
        /// <param name="CustID">人员代码</param>
        public void Hostel_Personnel_Delete(Int64 CustID)
        {
            // Person deletion is keyed by CustID alone, written onto the RDA object's own Item.
            RuleDataAchieve.Hostel.RDAHostelPersonnel RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnel();
            RDAItem.Item.CustID = CustID;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询记录根据公用类的关键字返回数据集
        /// </summary>
        /// <param name="Item">公用类</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_Personnel_Filter(ref TbHSPRCustomer Item)
        {
            // Filter by the fields of the caller's customer item, through the RDA Filter
            // parameters.
            RuleDataAchieve.Hostel.RDAHostelPersonnel RDAItem = new RuleDataAchieve.Hostel.RDAHostelPersonnel();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable RDAResult = DAccess.DataTable(sqlParam);
            this.Dispose();
            return RDAResult;
        }

        #endregion


        /// <summary>
        /// HSPR_CustomerHostel查询记录返回数据集
        /// </summary>
        /// <param name="Item">公用类</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable HSPR_Customer_Hostel_Filter(ref TbHSPRCustomer Item)
        {
            // Calls the customer hostel filter procedure directly instead of through an RDA class,
            // and uses only the SQLEx field of the item.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_HSPR_CustomerHostel_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";

            // Only Item.SQLEx is read, so every other field of Item has no effect on this query.
            DBParam.Add("SQLEx", Item.SQLEx, 1000);
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            this.Dispose();
            return dtResult;
        }

        /// <summary>
        /// HSPR_CustomerHostel分页查询返回数据集
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="Counts">条数</param>
        /// <param name="SQLEx">SQLEx查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页条数</param> 
        /// <returns>DataTable</returns>
        public System.Data.DataTable HSPR_HostelCustomer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Unlike the other paging methods, this one calls GetProcCutPagesPage and passes a
            // complete SELECT statement in pkey instead of a bare condition.
            System.Data.DataTable dtResult = null;
            string PVIEW = "view_HSPR_CustomerHostel_Filter";//view或表名		
            string PFIELD = "*";//查询字段 
            // Two sort fields, organization code first and then PassSign, are passed as one
            // comma-separated string.
            string PORDER = "OrganizeCode,PassSign";//排序字段

            int isReplice = 0;
            string pkey = "";//关键ID	
            // CustID is the key column here, although the sort order above does not use it.
            string pKeyID = "CustID";
            int isDesc = 0;//是否倒序	

            pkey = " ";
            // WHERE 1=1 lets SQLEx be empty or begin with AND; for example, " AND IsDelete=0"
            // gives "SELECT * FROM view_HSPR_CustomerHostel_Filter WHERE 1=1  AND IsDelete=0".
            pkey = "SELECT * FROM view_HSPR_CustomerHostel_Filter WHERE 1=1 " + SQLEx;

            // The statement in pkey and the view name in PVIEW both name the same view, and both
            // go to the paging routine with the sort field and key column.
            dtResult = GetProcCutPagesPage(out Counts, out pageCount, PVIEW, PFIELD, PageSize, PageNo, PORDER, isReplice, pkey, pKeyID, isDesc);

            return dtResult;
        }

        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_PersonImport_Insert(ref TbHSPRCustomer Item, string strGuid, string CustTypeName, string PaperName, string PersonRoleName, string OrganizeName)
        {
            // Stages one imported person under a batch Guid, passing display names for the type,
            // document, role and organization instead of their IDs.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_PersonnelHostel_Insert";
            DBParam.CommandType = CommandType.StoredProcedure;
            // This list of twenty names has to line up with the twenty Add calls below; a name
            // that is listed but never added, or added but never listed, would break the call.
            DBParam.ProcParamters = "@Guid,@CustID,@CommID,@CustTypeName,@CustName,@MobilePhone,@Sex,@PaperName,@PaperCode,@PassSign,@Linkman,@LinkmanTel,@Memo,@IsDelete,@Address,@PersonRoleName,@OrganizeName,@JoinDate,@IsHostel,@BindMobile";
            
            // strGuid is sent as a uniqueidentifier, so it has to be a valid Guid string; every
            // row of one import shares it, and Hostel_PersonImport_InsertReceipt later processes
            // the batch by that value.
            DBParam.Add("Guid", strGuid, SqlDbType.UniqueIdentifier);
            DBParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            DBParam.Add("CommID", Item.CommID, SqlDbType.Int);
            DBParam.Add("CustTypeName", CustTypeName, 100);
            DBParam.Add("CustName", Item.CustName, 50);
            DBParam.Add("MobilePhone", Item.MobilePhone, 500);
            DBParam.Add("Sex", Item.Sex, 10);
            DBParam.Add("PaperName", PaperName, 20);
            DBParam.Add("PaperCode", Item.PaperCode, 30);
            DBParam.Add("PassSign", Item.PassSign, 20);
            DBParam.Add("Linkman", Item.Linkman, 20);
            DBParam.Add("LinkmanTel", Item.LinkmanTel, 20);
            DBParam.Add("Memo", Item.Memo, SqlDbType.NVarChar);
            DBParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            DBParam.Add("Address", Item.Address, 1000);
            DBParam.Add("PersonRoleName", PersonRoleName, 100);
            DBParam.Add("OrganizeName", OrganizeName, 100);
            // JoinDate goes through the length overload with length 100, not as a DateTime type.
            DBParam.Add("JoinDate", Item.JoinDate, 100);
            DBParam.Add("IsHostel", Item.IsHostel, SqlDbType.Int);
            DBParam.Add("BindMobile", Item.BindMobile, 100);
            
            // Each call writes one row; a bulk import calls this once per person before calling
            // InsertReceipt once for the batch.
            DAccess.Excute(DBParam);
            this.Dispose();
        }
        
        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Guid">导入批次Guid</param>
        public void Hostel_PersonImport_InsertReceipt(string Guid)
        {
            // Second step of an import: after the rows are staged under one Guid, this procedure
            // is called with only that Guid to handle the batch.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_PersonnelHostel_InsertReceipt";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@Guid";

            // Guid is typed as uniqueidentifier here as well, so it must be the same value used
            // for the staged rows.
            DBParam.Add("Guid", Guid, SqlDbType.UniqueIdentifier);


            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// Pages over the import view, sorted and keyed on CustID; the filter is appended after a
        /// leading space, as in the other GetProcCutPages callers.
        /// </summary>
        public System.Data.DataTable HSPR_HostelImportCustomer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dtResult = null;
            string PVIEW = "view_HSPR_CustomerHostelImport_Filter";//view或表名		
            string PFIELD = "*";//查询字段 
            // CustID serves as both the sort field and the key column.
            string PORDER = "CustID";//排序字段

            int isReplice = 0;
            string pkey = "";//关键ID	
            string pKeyID = "CustID";
            int isDesc = 0;//是否倒序	

            pkey = " ";
            // For example, SQLEx " AND CommID=3" becomes "  AND CommID=3" before it is handed to
            // the paging routine.
            pkey += SQLEx;

            dtResult = GetProcCutPages(out Counts, out pageCount, PVIEW, PFIELD, PageSize, PageNo, PORDER, isReplice, pkey, pKeyID, isDesc);

            return dtResult;
        }

        /// <summary>
        /// 检查登录密码
        /// </summary>
        public bool HSPR_Customer_CheckPassSign(int CommID, long CustID, string PassSign)
        {
            // The result depends only on whether the check procedure returns any row; the content
            // of the rows is never read.
            bool ret = false;

            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_CheckPassSign";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@PassSign";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("PassSign", PassSign, 30);
            // CommID, CustID and PassSign go to the procedure together, with PassSign limited to
            // length 30.
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            // One or more rows gives true and an empty table gives false; for example, one
            // matching row returns true.
            if (dtResult.Rows.Count > 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            // Both the table and this object are disposed before the bool is returned.
            dtResult.Dispose();
            this.Dispose();

            return ret;
        }


        /// <summary>
        /// 统计表删除主表
        /// </summary>
        public void Hostel_FeesStatist_DeleteMain(int CommID, string UserCode)
        {
            // Takes only CommID and the operator code, with no date range, unlike the three
            // statistics procedures below.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_DeleteMain";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@UserCode";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 统计数据执行
        /// </summary>
        public void Hostel_FeesStatist_InsUpdate(int CommID, string UserCode, string StartDate, string EndDate)
        {
            // The date bounds are passed as strings but typed as DateTime, so they must be text
            // that can be converted to a date.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_InsUpdate";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("UserCode", UserCode, 20);
            // StartDate and EndDate are both DateTime parameters; the range they form is used
            // inside the procedure.
            DBParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DBParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(DBParam);
            this.Dispose();
        }
        
        /// <summary>
        /// 统计表更新
        /// </summary>
        public void Hostel_FeesStatist_UpdateStatist(int CommID, string UserCode, string StartDate, string EndDate)
        {
            // Takes the same four arguments as InsUpdate but calls the UpdateStatist procedure.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_UpdateStatist";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("UserCode", UserCode, 20);
            DBParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DBParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 初始化余额
        /// </summary>
        public void Hostel_FeesStatist_InsInit(int CommID, string UserCode, string StartDate, string EndDate)
        {
            // Same four-argument shape again, sent to the InsInit procedure, whose summary says it
            // initializes balances.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_InsInit";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("UserCode", UserCode, 20);
            DBParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DBParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// Hostel_FeesStatist查询记录返回数据集
        /// </summary>
        /// <param name="SQLEx">自定义</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesStatist_Filter(string SQLEx)
        {
            // Free-text filter over the fee statistics records, passed whole to the procedure with
            // length 1000.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";

            DBParam.Add("SQLEx", SQLEx, 1000);
            System.Data.DataTable dtResult = DAccess.DataTable(DBParam);
            this.Dispose();
            return dtResult;
        }

        /// <summary>
        /// Hostel_FeesStatist分页查询返回数据集
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="Counts">条数</param>
        /// <param name="SQLEx">SQLEx查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页条数</param> 
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged query over the fee statistics view, sorted and keyed on StatID in ascending
            // order.
            System.Data.DataTable dtResult = null;
            string PVIEW = "view_Hostel_FeesStatist_Filter";//view或表名		
            string PFIELD = "*";//查询字段 
            // StatID is both the sort field and, below, the key column.
            string PORDER = "StatID";//排序字段

            int isReplice = 0;
            string pkey = "";//关键ID	
            string pKeyID = "StatID";
            int isDesc = 0;//是否倒序	

            pkey = " ";
            pkey += SQLEx;

            // The filter is appended after a leading space, as in the other GetProcCutPages
            // callers.
            dtResult = GetProcCutPages(out Counts, out pageCount, PVIEW, PFIELD, PageSize, PageNo, PORDER, isReplice, pkey, pKeyID, isDesc);

            return dtResult;
        }

        /// <summary>
        /// 统计数据执行
        /// </summary>
        public void Hostel_FeesStatist_InsUpdateStep(int CommID, string UserCode, string StartDate, string EndDate, int Step)
        {
            // A variant of InsUpdate with an extra Step argument, so the statistics work can be
            // run one step at a time.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesStatist_InsUpdateStep";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@Step";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("UserCode", UserCode, 20);
            DBParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DBParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Step is sent as an int and not checked on the C# side; which values it accepts is
            // decided by the procedure.
            DBParam.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(DBParam);
            this.Dispose();
        }


        /// <summary>
        /// 插入数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public Int64 Hostel_FeesRefund_Base_Insert(ref TbHSPRFeesHostelRefund Item)
        {
            // The next receipt ID is fetched for the item's CommID before the insert, so CommID
            // has to be set by the caller.
            Int64 maxChgId = Hostel_FeesRefund_GetMaxNum(Item.CommID, "");
            // The generated value replaces Item.ReceID, and it is also returned so the caller can
            // use it right away.
            Item.ReceID = maxChgId;

            // The RDA object is built after ReceID is set, so the Insert parameters carry the
            // generated ID.
            RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund RDAItem = new RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(sqlParam);
            this.Dispose();
            // Returns the same value that was written, or 0 if the helper could not produce a
            // number.
            return maxChgId;
        }

        /// <summary>
        /// 修改数据方法
        /// </summary>
        /// <param name="Item">公用类</param>
        public void Hostel_FeesRefund_Base_Update(ref TbHSPRFeesHostelRefund Item)
        {
            // Refund update: the whole item goes to the RDA Update operation, which decides the
            // key used.
            RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund RDAItem = new RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询记录根据公用类的关键字返回数据集
        /// </summary>
        /// <param name="Item">公用类</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesRefund_Base_Filter(ref TbHSPRFeesHostelRefund Item)
        {
            // Refund filter: the caller's item drives the RDA Filter parameters.
            RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund RDAItem = new RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund();
            RDAItem.Item = Item;
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable RDAResult = DAccess.DataTable(sqlParam);
            this.Dispose();
            return RDAResult;
        }

        #region 调用存储过程生成ReceID公用的方法
        /// <summary>
        /// 通过存储过程生成ReceID
        /// </summary>
        private Int64 Hostel_FeesRefund_GetMaxNum(int CommID, string strSQL)
        {
            // Returns 0 when there is no row or when the first cell cannot be converted to Int64,
            // following the same pattern as the personnel helper.
            Int64 maxNum = 0;
            RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund RDAItem = new RuleDataAchieve.Charges.RDAHSPRFeesHostelRefund();
            RDAItem.Item.CommID = CommID;
            RDAItem.Item.SQLEx = strSQL;
            // Only CommID and an empty SQLEx from the caller are set before the GetMaxNum
            // parameters are built.
            KernelDev.DataAccess.DbParamters sqlParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            System.Data.DataTable dtResult = DAccess.DataTable(sqlParam);
            // The row count is checked first, so an empty result skips the conversion and keeps 0.
            if (dtResult.Rows.Count > 0)
            {
                try
                {
                    // Text that does not parse throws and is caught below, which leaves maxNum at
                    // 0.
                    maxNum = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch { }
            }
            dtResult.Dispose();

            return maxNum;
        }
        #endregion

        /// <summary>
        /// Hostel_FeesRefund分页查询返回数据集
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="Counts">条数</param>
        /// <param name="SQLEx">SQLEx查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页条数</param> 
        /// <returns>DataTable</returns>
        public System.Data.DataTable Hostel_FeesRefund_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged query over the refund view, sorted and keyed on ReceID.
            System.Data.DataTable dtResult = null;
            string PVIEW = "view_Hostel_FeesRefund_Filter";//view或表名		
            string PFIELD = "*";//查询字段 
            string PORDER = "ReceID";//排序字段

            // The refund listing passes 1 for this flag, while every other paging method in this
            // class passes 0.
            int isReplice = 1;
            string pkey = "";//关键ID	
            string pKeyID = "ReceID";
            int isDesc = 0;//是否倒序	
            // pkey is built the same way as before: one space, then the caller's condition text.
            pkey = " ";
            pkey += SQLEx;
            dtResult = GetProcCutPages(out Counts, out pageCount, PVIEW, PFIELD, PageSize, PageNo, PORDER, isReplice, pkey, pKeyID, isDesc);

            return dtResult;
        }

        /// <summary>
        /// 通过存储过程插入
        /// </summary>
        /// <returns>ReceID</returns>
        public long Hostel_FeesRefund_InsertAuto(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal PerSurplus, decimal SurplusAmount, decimal PrecAmount, decimal PaidAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, long BillTypeID, int IsSurplus, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            // Stays 0 unless the procedure's @ReceID output parameter supplies a value.
            long ReceID = 0;
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefund_InsertAuto";
            DBParam.CommandType = CommandType.StoredProcedure;
            // Twenty-five inputs, including five free-text fields of up to 4000 characters;
            // @ReceID is not in this list because it is registered separately as an output.
            DBParam.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@BillTypeID,@IsSurplus,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DBParam.Add("BillsSign", BillsSign, 20);
            DBParam.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            DBParam.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            DBParam.Add("UserCode", UserCode, 20);
            DBParam.Add("ChargeMode", ChargeMode, 20);
            DBParam.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            DBParam.Add("ReceMemo", ReceMemo, 500);
            DBParam.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            DBParam.Add("SurplusAmount", SurplusAmount, SqlDbType.Decimal);
            DBParam.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            DBParam.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            DBParam.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            DBParam.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            DBParam.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DBParam.Add("InvoiceBill", InvoiceBill, 20);
            DBParam.Add("InvoiceUnit", InvoiceUnit, 100);
            DBParam.Add("IsSurplus", IsSurplus, SqlDbType.SmallInt);
            DBParam.Add("SQLEx1", SQLEx1, 4000);
            DBParam.Add("SQLEx2", SQLEx2, 4000);
            DBParam.Add("SQLEx3", SQLEx3, 4000);
            DBParam.Add("SQLEx4", SQLEx4, 4000);
            DBParam.Add("SQLEx5", SQLEx5, 4000);
            
            // This method uses a staged call where the others use Excute: PrepareCall takes the
            // parameters, the output is registered, DataTable() runs the call, and GetInt64 reads
            // the output.
            DAccess.PrepareCall(DBParam);
            // @ReceID is registered as a BigInt output after PrepareCall and before the call runs,
            // so its value can be read back.
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);

            // The call runs here; the output value is only available after this line, so the read
            // below has to follow it.
            System.Data.DataTable dtResult = DAccess.DataTable();
            // The output is looked up by the name ReceID, without the @ used when it was
            // registered.
            ReceID = DAccess.GetInt64("ReceID");
            
            // Dispose is called after the output has been read into the local, so the returned ID
            // is not affected.
            this.Dispose();
            return ReceID;
        }

        /// <summary>
        /// 强制状态修改
        /// </summary>
        public void Hostel_FeesRefund_Confirm(long ReceID, string UserCode)
        {
            // Sends the receipt ID and the operator code to the confirm procedure, whose summary
            // describes a forced status change.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefund_Confirm";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@ReceID,@UserCode";

            DBParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            DBParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 通过存储过程删除
        /// </summary>
        public void Hostel_FeesRefund_Delete(long ReceID, string UserCode)
        {
            // Deletion goes through a procedure that receives the operator code along with the
            // receipt ID.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefund_Delete";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@ReceID,@UserCode";

            DBParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            DBParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 设置打印次数
        /// </summary>
        public void Hostel_FeesRefund_UpdateTimes(long ReceID)
        {
            // Only the receipt ID is sent; the print count is handled inside the procedure.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefund_UpdateTimes";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@ReceID";

            DBParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 更新报表
        /// </summary>
        public void Hostel_FeesRefund_UpdateReport(long ReceID, string Rowdata, string CommandData)
        {
            // Stores two report payloads for a receipt, both sent as NText so their length is not
            // capped by a declared size.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefund_UpdateReport";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@ReceID,@Rowdata,@CommandData";

            DBParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            // Rowdata and CommandData are typed as NText instead of through the length overload
            // that the short text fields use.
            DBParam.Add("Rowdata", Rowdata, SqlDbType.NText);
            DBParam.Add("CommandData", CommandData, SqlDbType.NText);
            DAccess.Excute(DBParam);
            this.Dispose();
        }

        /// <summary>
        /// 退款查询记录插入或更新
        /// </summary>
        public void Hostel_FeesRefundSearch_InsUpdate(int CommID, string SearchUserCode, long RecdID)
        {
            // Records the search user against a receipt; per the summary, the procedure inserts or
            // updates the record.
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            DBParam.CommandText = "Proc_Hostel_FeesRefundSearch_InsUpdate";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@SearchUserCode,@RecdID";

            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("SearchUserCode", SearchUserCode, 20);
            // The parameter name is RecdID, not ReceID, and it has to match the procedure's
            // parameter name exactly.
            DBParam.Add("RecdID", RecdID, SqlDbType.BigInt);
            DAccess.Excute(DBParam);
            this.Dispose();
        }
    }
}
