/*
 * Exposes lease-management database work as methods on the partial VelneRo class: termination,
 * renewal and change agreements, contract audit and date updates, vacant-room statistics, the
 * lease fee search, and rent adjustments with their detail rows. Entity-based insert, update,
 * delete and filter calls hand an entity to an RDA* data-access object, whose SQLParamters builds
 * a DbParamters for the chosen DbParamtersEnum operation. DAccess then runs that with Excute, or
 * with DataTable for reads. The other methods build DbParamters by hand for a named stored
 * procedure. Paged lists all go through GetProcCutPages with a view name, sort column and key
 * column. Every public method that uses DAccess calls Dispose() after that call.
 */
using System;
using System.Data;
using DBComTables;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    #region 商业规则解释层
    public partial class VelneRo
    {
        /// <summary>
        /// 【租赁管理】【租赁合同变更协议】查询分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable HSPR_LeaseContractChange_CutPage(
            out int pageCount, 
            out int Counts,    					
            string SQLEx, 
            int PageNo, 
            int PageSize)
        {
            DataTable dtData = null;
            string tableName   		= "view_HSPR_LeaseContractChange_Filter";  				//表名**
            string strColumn    	= "*";         												//返回的列**
            string orderColumn 		= "ChangeID"; 												//排序的列**
            int orderType      		= 1; 														//排序类型 0 是升序             1 降序**
            // The condition sent to the pager is a single space followed by SQLEx exactly as
            // given. A null or empty SQLEx leaves just " ". SQLEx "and CommID=5" becomes " and
            // CommID=5". Callers therefore supply a ready-made SQL fragment; this method does not
            // check or escape it.
            string strCondition		= "";
            string primaryKeyColumn = "ChangeID"; //唯一主键                                      //唯一主键**
            int intCounts 			= 0;                                                       	//执行存储过程之前先清0**
            strCondition 			= " ";                                                       	//过滤条件 SQLEX**
            strCondition			+= SQLEx;
            // The out arguments go in as Counts then pageCount, the reverse of this method's own
            // signature, and PageSize comes before PageNo. Keep that argument order when copying
            // this call, or totals, page counts and page numbers end up swapped.
            dtData 					= GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts);
 
            return dtData;
        }

        /// <summary>
        /// 【租赁管理】【租赁合同终止协议】保存新增
        /// </summary>
        /// <param name="Item">终止协议实体类</param>
        public void HSPR_LeaseContractEnd_Insert(ref TbHSPRLeaseContractEnd Item)
        {
            // A fresh data-access object is created on every call, so no entity state carries over
            // between inserts.
            RDAHSPRLeaseContractEnd AchieveComm = new RDAHSPRLeaseContractEnd();
            AchieveComm.Item = Item;
            // SQLParamters turns the entity held in Item into the parameter set for the Insert
            // operation. The same object and entity produce the update, delete and filter commands
            // when given the other DbParamtersEnum values.
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            // Dispose() runs only after Excute returns. If Excute throws, this line is skipped.
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同终止协议】保存修改
        /// </summary>
        /// <param name="Item">终止协议实体类</param>
        public void HSPR_LeaseContractEnd_Update(ref TbHSPRLeaseContractEnd Item)
        {
            RDAHSPRLeaseContractEnd AchieveComm = new RDAHSPRLeaseContractEnd();
            AchieveComm.Item = Item;
            // The whole entity is handed over for Update, so every field of Item goes to
            // SQLParamters, not just the ones the caller changed.
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同终止协议】删除
        /// </summary>
        /// <param name="EndID"></param>
        public void HSPR_LeaseContractEnd_Delete(long EndID)
        {
            RDAHSPRLeaseContractEnd AchieveComm = new RDAHSPRLeaseContractEnd();
            // Delete needs only the key: EndID is written onto the data-access object's own Item
            // instead of a caller-supplied entity, and that Item then drives the Delete
            // parameters.
            AchieveComm.Item.EndID = EndID;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同终止协议】搜索字符短
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_LeaseContractEnd_Filter(
            ref TbHSPRLeaseContractEnd Item)
        {
            RDAHSPRLeaseContractEnd AchieveComm = new RDAHSPRLeaseContractEnd();
            AchieveComm.Item = Item;
            // With DbParamtersEnum.Filter, the entity's fields become the search parameters for
            // the read.
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Filter);
            // Reads use DAccess.DataTable rather than Excute and return the rows as a table. Item
            // itself is never reassigned here, so the caller's reference comes back unchanged.
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }



        /// <summary>
        /// 【租赁管理】【租赁合同终止协议】查询分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable HSPR_LeaseContractEnd_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtData = null;
            // Termination agreements are paged from view_HSPR_LeaseContractEnd_Filter, sorted and
            // keyed on EndID. They follow the same condition and argument-order rules as the
            // change-agreement pager above.
            string tableName = "view_HSPR_LeaseContractEnd_Filter";  //表名**
            string strColumn = "*";         //返回的列**
            string orderColumn = "EndID"; //排序的列**
            int orderType = 1; //排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "EndID"; //唯一主键                                      //唯一主键**
            int intCounts = 0;                                                       //执行存储过程之前先清0**
            strCondition = " ";                                                       //过滤条件 SQLEX**
            strCondition += SQLEx;
            // Counts and pageCount are filled only by GetProcCutPages. This method does no
            // counting or page arithmetic itself.
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts);

            return dtData;
        }

        /// <summary>
        /// 【租赁管理】【租赁合同续租协议】保存新增
        /// </summary>
        /// <param name="Item">续租协议实体类</param>
        public void HSRP_LeaseContractRenewal_Insert(
            ref TbHSPRLeaseContractRenewal Item)
        {
            // The renewal methods follow the same insert/update/delete/filter pattern as the
            // termination ones, but use RDAHSPRLeaseContractRenewal and
            // TbHSPRLeaseContractRenewal.
            RDAHSPRLeaseContractRenewal AchieveComm = new RDAHSPRLeaseContractRenewal();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Insert);

            // The insert depends entirely on what the caller placed in Item. This method assigns
            // no key before the insert.
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同续租协议】保存修改
        /// </summary>
        /// <param name="Item">续租协议实体类</param>
        public void HSRP_LeaseContractRenewal_Update(
            ref TbHSPRLeaseContractRenewal Item)
        {
            RDAHSPRLeaseContractRenewal AchieveComm = new RDAHSPRLeaseContractRenewal();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同续租协议】删除
        /// </summary>
        /// <param name="RenewalID">续租协议编号</param>
        public void HSRP_LeaseContractRenewal_Delete(long RenewalID)
        {
            RDAHSPRLeaseContractRenewal AchieveComm = new RDAHSPRLeaseContractRenewal();
            // Only RenewalID is set before the Delete parameters are built, so renewals are
            // removed by key alone.
            AchieveComm.Item.RenewalID = RenewalID;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租赁合同续租协议】搜索字符短
        /// </summary>
        /// <param name="Item">续租协议实体类</param>
        /// <returns>数据集</returns>
        public DataTable HSRP_LeaseContractRenewal_Filter(
            ref TbHSPRLeaseContractRenewal Item)
        {
            RDAHSPRLeaseContractRenewal AchieveComm = new RDAHSPRLeaseContractRenewal();
            AchieveComm.Item = Item;
            // The Filter operation builds its search parameters from whichever fields the caller
            // filled on Item.
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }

        /// <summary>
        /// 【租赁管理】【租赁合同续租协议】查询分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable HSPR_LeaseContractRenewal_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            DataTable dtData = null;
            // Renewals are paged from view_HSPR_LeaseContractRenewal_Filter and sorted descending
            // on RenewalID, which is also the key column.
            string tableName = "view_HSPR_LeaseContractRenewal_Filter";          //表名**
            string strColumn = "*";                                              //返回的列**
            string orderColumn = "RenewalID";                                    //排序的列**
            int orderType = 1;                                                   //排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "RenewalID";                               //唯一主键                                      //唯一主键**
            int intCounts = 0;                                                   //执行存储过程之前先清0**
            strCondition = " ";                                                  //过滤条件 SQLEX**
            strCondition += SQLEx;
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts);
            return dtData;
        }


        /// <summary>
        /// 【租赁管理】【租户管理】续租日期
        /// </summary>
        /// <param name="CustID">租户编号</param>
        /// <param name="ReletDate">续租日期</param>
        public void HSPR_Customerlive_UpdateReletDate(
            long CustID,
            string ReletDate)
        {
            DbParamters Paras = new DbParamters();
            // This call targets a named stored procedure directly instead of going through an RDA*
            // object, so the parameter names must match those the procedure declares.
            Paras.CommandText = "Proc_HSPR_Customerlive_UpdateReletDate";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters lists the @-prefixed names in the same order as the Add calls below.
            // Adding, renaming or removing a parameter means changing both places together.
            Paras.ProcParamters = "@CustID,@ReletDate";
            Paras.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            // The renewal date is taken as a string but declared DateTime, so the text has to be
            // convertible to a date when the command runs.
            Paras.Add("ReletDate", ReletDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】25.【租赁合同管理】 【租赁合同查询】 更新
        /// </summary>
        /// <param name="ContID">租赁合同ID</param>
        /// <param name="IsMAudit">审核状态</param>
        /// <param name="MAuditUserCode">审核人编码</param>
        /// <param name="AuditReasons">审核原因</param>
        /// <param name="AuditUserRoles">审核人角色</param>
        public void HSPR_LeaseContract_UpdateIsMAudit(
            long ContID, 
            int IsMAudit, 
            string MAuditUserCode, 
            string AuditReasons, 
            string AuditUserRoles)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseContract_UpdateIsMAudit";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            // Five names are listed here, matching the five Add calls in the same order.
            Paras.ProcParamters = 
                "@ContID,@IsMAudit,@MAuditUserCode,@AuditReasons,@AuditUserRoles";
            Paras.Add("ContID", ContID, SqlDbType.BigInt);
            Paras.Add("IsMAudit", IsMAudit, SqlDbType.Int);
            // The three text values are added with a number (20, 500, 1000) in place of a
            // SqlDbType. The key and status are typed BigInt and Int.
            Paras.Add("MAuditUserCode", MAuditUserCode, 20);
            Paras.Add("AuditReasons", AuditReasons, 500);
            Paras.Add("AuditUserRoles", AuditUserRoles, 1000);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】租赁合同管理】 更新
        /// </summary>
        /// <param name="ContID">租赁合同ID</param>
        /// <param name="ReletDate">续租日期</param>
        public void HSPR_LeaseContract_UpdateReletDate(
            long ContID,
            string ReletDate)
        {
            DbParamters Paras = new DbParamters();
            // This is the same shape as the tenant renewal-date update, but it is keyed by
            // contract ID (ContID, BigInt) instead of tenant ID.
            Paras.CommandText = "Proc_HSPR_LeaseContract_UpdateReletDate";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = 
                "@ContID,@ReletDate";
            Paras.Add("ContID", ContID, SqlDbType.BigInt);
            Paras.Add("ReletDate", ReletDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】租赁合同管理】 更新
        /// </summary>
        /// <param name="ContID">租赁合同ID</param>
        /// <param name="StopDate">终止日期</param>
        public void HSPR_LeaseContract_UpdateStopDate(
            long ContID,
            string StopDate)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseContract_UpdateStopDate";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = 
                "@ContID,@StopDate";
            Paras.Add("ContID", ContID, SqlDbType.BigInt);
            // The stop date is passed as text declared DateTime, like the renewal dates above.
            Paras.Add("StopDate", StopDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(Paras);
            Dispose();
        }


        /// <summary>
        /// 【租赁管理】52.【租赁合同管理】【公司费用项目的审核】  租赁合同信息
        /// </summary>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <returns></returns>
        public DataTable HSPR_AuditCorpCostItemLeaseContAuditing_Filter(
            string SQLEx)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_AuditCorpCostItemLeaseContAuditing_Filter";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            // The procedure receives SQLEx as a parameter instead of having it prefixed with a
            // space for the pager, so any filtering with it happens inside
            // Proc_HSPR_AuditCorpCostItemLeaseContAuditing_Filter.
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }


        /// <summary>
        /// Pages the contract-audit view, view_HSPR_LeaseContract_Audit_Filter, sorted descending
        /// on ContID, which is also the key column. It follows the same condition-building and
        /// argument order as the other pagers.
        /// </summary>
        public DataTable HSPR_LeaseContract_Audit_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            DataTable dtData = null;
            string tableName = "view_HSPR_LeaseContract_Audit_Filter";          //表名**
            string strColumn = "*";                                              //返回的列**
            string orderColumn = "ContID";                                    //排序的列**
            int orderType = 1;                                                   //排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "ContID";                               //唯一主键                                      //唯一主键**
            int intCounts = 0;                                                   //执行存储过程之前先清0**
            strCondition = " ";                                                  //过滤条件 SQLEX**
            strCondition += SQLEx;
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts);
            return dtData;
        }

        /// <summary>
        /// 【租赁经营】【空置房间统计】列表
        /// </summary>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <returns></returns>
        public DataTable HSPR_LeaseRoomStatist_Filter(
            string SQLEx)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseRoomStatist_Filter";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            // The free-text condition goes to the procedure as one parameter added with the number
            // 1000.
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }

        /// <summary>
        /// 【租赁经营】【空置房间统计】空置房间统计初始化
        /// </summary>
        /// <param name="CommID">社区编号</param>
        /// <param name="UserCode">初始化操作员</param>
        /// <param name="RegionSNums">区域编号，多个用|隔开</param>
        /// <param name="BuildSNums">楼栋单元条件字符串</param>
        /// <param name="PropertyUses">物业用途，物业用途ID之间用|隔开</param>
        public void HSPR_LeaseRoomStatist_Init(
            int CommID, 
            string UserCode, 
            string RegionSNums, 
            string BuildSNums, 
            string PropertyUses)
        {
            // The procedure runs with Excute and returns nothing to the caller, so any effect of
            // this step stays in the database.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseRoomStatist_Init";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            // These five names match the five Add calls below in order. The three selection
            // strings each take 2000, and CommID is typed Int.
            Paras.ProcParamters = "@CommID,@UserCode,@RegionSNums,@BuildSNums,@PropertyUses";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            // Per the parameter docs, RegionSNums and PropertyUses carry several IDs joined with
            // |, for example "1|2|3". The strings are passed through exactly as given, with no
            // splitting here.
            Paras.Add("RegionSNums", RegionSNums, 2000);
            Paras.Add("BuildSNums", BuildSNums, 2000);
            Paras.Add("PropertyUses", PropertyUses, 2000);
            DAccess.Excute(Paras);
            Dispose();
        }

        //* 空置房屋统计-总计
        public void HSPR_LeaseRoomStatist_UpdateTotal(
            int CommID,
            string UserCode,
            int StatistKind)
        {
            // Takes CommID, UserCode and StatistKind, the same arguments as the "has" update
            // below, and differs from it only in the procedure it calls.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseRoomStatist_UpdateTotal";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = 
                "@CommID,@UserCode,@StatistKind";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            Paras.Add("StatistKind", StatistKind, SqlDbType.Int);
            DAccess.Excute(Paras);
            Dispose();
        }

        //* 空置房屋统计-已租赁
        public void HSPR_LeaseRoomStatist_UpdateHas(
            int CommID,
            string UserCode,
            int StatistKind)
        {
            // Same three parameters as the total update, sent to
            // Proc_HSPR_LeaseRoomStatist_UpdateHas instead.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseRoomStatist_UpdateHas";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = 
                "@CommID,@UserCode,@StatistKind";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            Paras.Add("StatistKind", StatistKind, SqlDbType.Int);
            DAccess.Excute(Paras);
            Dispose();
        }

        //* 空置房屋统计-空置统计
        public void HSPR_LeaseRoomStatist_UpdateStat(
            int CommID,
            string UserCode)
        {
            // Unlike the total and "has" updates, this one passes no StatistKind, only CommID and
            // UserCode.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseRoomStatist_UpdateStat";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = 
                "@CommID,@UserCode";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            DAccess.Excute(Paras);
            Dispose();
        }


        /// <summary>
        /// 【租赁管理】房屋租赁统计】查询结果分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable HSPR_LeaseRoomStatist_CutPage(
            out int pageCount, 
            out int Counts, 
            string SQLEx, 
            int PageNo, 
            int PageSize)
        {
            DataTable dtData = null;
            string tableName = "view_HSPR_LeaseRoomStatist_Filter"; 		//表名**
            string strColumn = "*";        	//返回的列**
            string orderColumn = "StatID";  //排序的列**
            // This is the only pager in this class that sorts ascending (0). Rows come back from
            // the lowest StatID upward, where every other list here starts from the highest key.
            int orderType = 0; 				//排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "StatID"; //唯一主键  //唯一主键**
            int intCounts = 0;             //执行存储过程之前先清0**
            strCondition = " ";            //过滤条件 SQLEX**
            strCondition += SQLEx;
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts);
            return dtData;
        }

        #region【租赁管理】【租赁费用综合查询】

        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】生成初始数据
        /// </summary>
        public void HSPR_LeaseFeeSearch_InsInitFees(
            int CommID, 
            string UserCode, 
            string FeeDueDate1, 
            string FeeDueDate2, 
            string strRegionSNums, 
            string strCustTypeID, 
            string strChargeTypeID, 
            string strRoomState, 
            string strRoomID, 
            string strCustID, 
            string strStanIDs, 
            string strCarparkIDs, 
            string strIsFreeze, 
            string strOptCode, 
            string strOptUserCode,
            int FeesDateType, 
            string ContSign,
            string IsDebts)
        {
            // This procedure call carries eighteen parameters. The method's arguments use a str
            // prefix, while the procedure's names do not, so each Add call pairs them by hand.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearch_InsInitFees";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            // The eighteen @-names here must stay in the same order as the eighteen Add calls
            // below.
            Paras.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@RoomID,@CustID,@StanIDs,@CarparkIDs,@IsFreeze,@OptCode,@OptUserCode,@FeesDateType,@ContSign,@IsDebts";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            // FeeDueDate1 and FeeDueDate2 arrive as strings and are declared DateTime.
            Paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paras.Add("RegionSNums", strRegionSNums, 500);
            Paras.Add("CustTypeID", strCustTypeID, 30);
            Paras.Add("ChargeTypeID", strChargeTypeID, 30);
            Paras.Add("RoomState", strRoomState, 30);
            Paras.Add("RoomID", strRoomID, 30);
            Paras.Add("CustID", strCustID, 30);
            Paras.Add("StanIDs", strStanIDs, 1000);
            Paras.Add("CarparkIDs", strCarparkIDs, 1000);
            Paras.Add("IsFreeze", strIsFreeze, 10);
            // OptCode is passed as a string but declared UniqueIdentifier, so its text must parse
            // as a GUID.
            Paras.Add("OptCode", strOptCode, SqlDbType.UniqueIdentifier);
            Paras.Add("OptUserCode", strOptUserCode, 20);
            // FeesDateType is an int argument declared SmallInt, so only values from -32768 to
            // 32767 fit the parameter.
            Paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            Paras.Add("ContSign", ContSign, 20);
            Paras.Add("IsDebts", IsDebts, 10);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// Differs from HSPR_LeaseFeeSearch_InsInitFees in two ways: it calls the procedure ending
        /// in 2, and it takes a CommIDs string instead of an int. The other seventeen parameters
        /// are the same.
        /// </summary>
        public void HSPR_LeaseFeeSearch_InsInitFees2(
            string CommIDs,
            string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string strRegionSNums,
            string strCustTypeID,
            string strChargeTypeID,
            string strRoomState,
            string strRoomID,
            string strCustID,
            string strStanIDs,
            string strCarparkIDs,
            string strIsFreeze,
            string strOptCode,
            string strOptUserCode,
            int FeesDateType,
            string ContSign,
            string IsDebts)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearch_InsInitFees2";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@RoomID,@CustID,@StanIDs,@CarparkIDs,@IsFreeze,@OptCode,@OptUserCode,@FeesDateType,@ContSign,@IsDebts";
            // The CommIDs string is bound to the same @CommID name as the single-community
            // version, but added with the number 500 instead of SqlDbType.Int.
            Paras.Add("CommID", CommIDs, 500);
            Paras.Add("UserCode", UserCode, 20);
            Paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paras.Add("RegionSNums", strRegionSNums, 500);
            Paras.Add("CustTypeID", strCustTypeID, 30);
            Paras.Add("ChargeTypeID", strChargeTypeID, 30);
            Paras.Add("RoomState", strRoomState, 30);
            Paras.Add("RoomID", strRoomID, 30);
            Paras.Add("CustID", strCustID, 30);
            Paras.Add("StanIDs", strStanIDs, 1000);
            Paras.Add("CarparkIDs", strCarparkIDs, 1000);
            Paras.Add("IsFreeze", strIsFreeze, 10);
            Paras.Add("OptCode", strOptCode, SqlDbType.UniqueIdentifier);
            Paras.Add("OptUserCode", strOptUserCode, 20);
            Paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            Paras.Add("ContSign", ContSign, 20);
            Paras.Add("IsDebts", IsDebts, 10);
            DAccess.Excute(Paras);
            Dispose();
        }


        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】搜索字符短
        /// </summary>
        /// <param name="SQLEx">搜索条件</param>
        /// <returns>数据集</returns>
        public DataTable HSPR_LeaseFeeSearch_Filter(
            string SQLEx)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearch_Filter";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            // Like the other filters here, the condition is a single parameter added with the
            // number 1000.
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }

        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】初始查询临时数据中最小应收日期，
        /// </summary>
        /// <param name="CommID">社区满编号</param>
        /// <returns>查询日期</returns>
        public string HSPR_LeaseFeeSearch_FilterMinDueDate(int CommID, string UserCode)
        {
            string strDueDate = "";
            DbParamters Paras = new DbParamters();
            // The query takes CommID and UserCode, the same pair passed to
            // HSPR_LeaseFeeSearch_InsInitFees.
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearch_FilterMinDueDate";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            DataTable dtTable = DAccess.DataTable(Paras);
            // With no rows the method returns the initial empty string.
            if (dtTable.Rows.Count > 0)
            {
                DataRow rowTmp = dtTable.Rows[0];
                // Only the FeesDueDate column of the first row is read, as text. A database null
                // turns into an empty string through ToString, so callers get "" both for no rows
                // and for a null date.
                strDueDate = rowTmp["FeesDueDate"].ToString();
            }
            Dispose();
            return strDueDate;
        }

        /// <summary>
        /// The multi-community counterpart of HSPR_LeaseFeeSearch_FilterMinDueDate. CommID is a
        /// string added with 500, and it calls the procedure ending in 2. It returns "" in the same
        /// cases.
        /// </summary>
        public string HSPR_LeaseFeeSearch_FilterMinDueDate2(string CommID, string UserCode)
        {
            string strDueDate = "";
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearch_FilterMinDueDate2";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode";
            Paras.Add("CommID",CommID,500);
            Paras.Add("UserCode", UserCode, 20);
            DataTable dtTable = DAccess.DataTable(Paras);
            if (dtTable.Rows.Count > 0)
            {
                DataRow rowTmp = dtTable.Rows[0];
                strDueDate = rowTmp["FeesDueDate"].ToString();
            }
            Dispose();
            return strDueDate;
        }

        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】生成二级目录初始化数据
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="MinDueDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="MonthNum"></param>
        public void HSPR_LeaseFeeSearchSec_InsInitFees(
            int CommID, 
            string UserCode, 
            string FeeDueDate1, 
            string FeeDueDate2, 
            string MinDueDate, 
            int FeesDateType, 
            int MonthNum)
        {
            // The MinDueDate parameter has the same string form that
            // HSPR_LeaseFeeSearch_FilterMinDueDate returns. Here it is declared DateTime along
            // with the two range dates.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearchSec_InsInitFees";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@MinDueDate,@FeesDateType,@MonthNum";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            Paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paras.Add("MinDueDate", MinDueDate, SqlDbType.DateTime);
            // FeesDateType is declared SmallInt and MonthNum Int. Both are passed straight through
            // with no range checks here.
            Paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            Paras.Add("MonthNum", MonthNum, SqlDbType.Int);
            DAccess.Excute(Paras);
            Dispose();
        }

        public void HSPR_LeaseFeeSearchSec_InsInitFees2(
            string CommID,
            string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string MinDueDate,
            int FeesDateType,
            int MonthNum)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearchSec_InsInitFees2";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@MinDueDate,@FeesDateType,@MonthNum";
            // CommID is a string added with 500 instead of an Int. Apart from calling the
            // procedure ending in 2, this is the only difference from the single-community
            // version.
            Paras.Add("CommID", CommID, 500);
            Paras.Add("UserCode", UserCode, 20);
            Paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paras.Add("MinDueDate", MinDueDate, SqlDbType.DateTime);
            Paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            Paras.Add("MonthNum", MonthNum, SqlDbType.Int);
            DAccess.Excute(Paras);
            Dispose();
        }


        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】二级目录搜索
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_LeaseFeeSearchSec_Filter(
            string SQLEx)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearchSec_Filter";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            // Second-level search rows come back from their own procedure. The condition goes in
            // as the single SQLEx parameter.
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }



        /// <summary>
        /// 【租赁管理】【租赁费用综合查询】二级目录统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_LeaseFeeSearchSec_Stat(int CommID, string UserCode)
        {
            // The statistics step runs with Excute and only takes CommID and UserCode. It returns
            // nothing, so any results are read back through the filter methods.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearchSec_Stat";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode";
            Paras.Add("CommID", CommID, SqlDbType.Int);
            Paras.Add("UserCode", UserCode, 20);
            DAccess.Excute(Paras);
            Dispose();
        }

        public void HSPR_LeaseFeeSearchSec_Stat2(string CommID, string UserCode)
        {
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_LeaseFeeSearchSec_Stat2";
            Paras.CommandType = System.Data.CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@UserCode";
            // The multi-community statistics variant passes CommID as a string added with 500.
            Paras.Add("CommID", CommID,500);
            Paras.Add("UserCode", UserCode, 20);
            DAccess.Excute(Paras);
            Dispose();
        }
        #endregion



        #region【租赁管理】租金调整】


        /// <summary>
        /// 【租赁管理】【租金调整】保存新增
        /// </summary>
        /// <param name="Item">租金调整实体类</param>
        public long HSPR_Rental_Base_Insert(ref TbHSPRRental Item)
        {
            // The new RentalID comes from HSPR_Rental_Base_GetMaxNum for the entity's CommID, with
            // an empty extra condition, before the insert is built.
            long lngMaxNum = HSPR_Rental_Base_GetMaxNum(Item.CommID,"");
            // The ID is written onto the caller's entity before SQLParamters reads it, so the
            // insert carries this RentalID. Because Item is passed by ref, the caller also sees
            // it. If GetMaxNum returns 42, the row is inserted with RentalID 42 and 42 is
            // returned.
            Item.RentalID = lngMaxNum;
            RDAHSPRRental AchieveComm = new RDAHSPRRental();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            Dispose();
            // The returned value is the same one assigned to Item.RentalID. If the number lookup
            // failed, both are 0.
            return lngMaxNum;
        }

        /// <summary>
        /// 【租赁管理】【租金调整】保存修改
        /// </summary>
        /// <param name="Item">租金调整实体类</param>
        public void HSPR_Rental_Base_Update(ref TbHSPRRental Item)
        {
            RDAHSPRRental AchieveComm = new RDAHSPRRental();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租金调整】删除
        /// </summary>
        /// <param name="RentalID"></param>
        public void HSPR_Rental_Base_Delete(long RentalID)
        {
            RDAHSPRRental AchieveComm = new RDAHSPRRental();
            // Deletes by RentalID only, set on the data-access object's own Item.
            AchieveComm.Item.RentalID = RentalID;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租金调整】搜索字符短
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_Rental_Base_Filter(
            ref TbHSPRRental Item)
        {
            RDAHSPRRental AchieveComm = new RDAHSPRRental();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }

        /// <summary>
        /// 【租赁管理】【租金调整】获取自动编号
        /// </summary>
        /// <param name="CommID">社区编号</param>
        /// <param name="strSQL">搜索字符短最大编号规则条件</param>
        /// <returns></returns>
        private long HSPR_Rental_Base_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, which is returned when the query yields no rows or a value that cannot
            // be parsed.
            long lngMaxNum = 0;
            RDAHSPRRental AchieveComm = new RDAHSPRRental();
            AchieveComm.Item.CommID = CommID;
            // CommID and the optional extra condition are the only inputs to the GetMaxNum
            // operation. The only caller shown passes "" for strSQL.
            AchieveComm.Item.SQLEx = strSQL;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTable = DAccess.DataTable(Paras);
            if (dtTable.Rows.Count > 0)
            {
                try
                {
                    // Reads the first column of the first row as text and parses it as a 64-bit
                    // integer. A database null gives "" and fails to parse. The empty catch then
                    // leaves the result at 0, so callers get 0 and no exception.
                    lngMaxNum = System.Convert.ToInt64(dtTable.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed here, not the instance. The public insert that calls this
            // method runs Dispose() itself after its own DAccess call.
            dtTable.Dispose();
            return lngMaxNum;
        }

        /// <summary>
        /// 【租赁管理】【租金调整】查询分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable HSPR_Rental_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtData = null;
            string tableName = "view_HSPR_Rental_Filter";  //表名**
            string strColumn = "*";         //返回的列**
            // Rent adjustments are paged from view_HSPR_Rental_Filter, sorted descending on
            // RentalID, which is also the key column.
            string orderColumn = "RentalID"; //排序的列**
            int orderType = 1; //排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "RentalID"; //唯一主键                                      //唯一主键**
            int intCounts = 0;                                                       //执行存储过程之前先清0**
            strCondition = " ";                                                       //过滤条件 SQLEX**
            strCondition += SQLEx;
            // This pager reads dtData.Rows.Count right after the call, so a null result from
            // GetProcCutPages would throw here rather than being returned.
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts); ;
            int Len = dtData.Rows.Count;
            return dtData;
        }


        #region【租赁管理】【租金调整】【租赁管理】租金调整明细表】

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】保存新增
        /// </summary>
        /// <param name="Item">租金调整－调整明细表实体类</param>
        public void HSPR_RentalHand_Base_Insert(ref TbHSPRRentalHand Item)
        {
            // Detail rows get their HandID the same way adjustments get RentalID, from the
            // matching GetMaxNum for the entity's CommID. This method returns nothing, so the
            // caller sees the new ID only on Item.
            long lngMaxNum = HSPR_RentalHand_Base_GetMaxNum(Item.CommID,"");
            Item.HandID = lngMaxNum;
            RDAHSPRRentalHand AchieveComm = new RDAHSPRRentalHand();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】保存修改
        /// </summary>
        /// <param name="Item">租赁管理－租金调整－调整明细表实体类</param>
        public void HSPR_RentalHand_Base_Update(ref TbHSPRRentalHand Item)
        {
            RDAHSPRRentalHand AchieveComm = new RDAHSPRRentalHand();
            AchieveComm.Item = Item;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】删除
        /// </summary>
        /// <param name="HandID">租赁管理－租金调整－调整明细表实体类</param>
        public void HSPR_RentalHand_Base_Delete(long HandID)
        {
            RDAHSPRRentalHand AchieveComm = new RDAHSPRRentalHand();
            // Deletes a detail row by HandID alone.
            AchieveComm.Item.HandID = HandID;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】搜索字符短
        /// </summary>
        /// <param name="Item">租赁管理－租金调整－调整明细表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_RentalHand_Base_Filter(
            ref TbHSPRRentalHand Item)
        {
            RDAHSPRRentalHand AchieveComm = new RDAHSPRRentalHand();
            AchieveComm.Item = Item;
            // Filter parameters come from whatever fields the caller set on the detail entity.
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtTable = DAccess.DataTable(Paras);
            Dispose();
            return dtTable;
        }

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】获取自动编号
        /// </summary>
        /// <param name="CommID">社区编号</param>
        /// <param name="strSQL">搜索字符短最大编号规则条件</param>
        /// <returns></returns>
        private long HSPR_RentalHand_Base_GetMaxNum(int CommID,string strSQL)
        {
            long lngMaxNum = 0;
            RDAHSPRRentalHand AchieveComm = new RDAHSPRRentalHand();
            AchieveComm.Item.CommID = CommID;
            AchieveComm.Item.SQLEx = strSQL;
            DbParamters Paras = AchieveComm.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTable = DAccess.DataTable(Paras);
            if (dtTable.Rows.Count > 0)
            {
                try
                {
                    // This is the same parse as the adjustment number lookup. An empty, null or
                    // non-numeric first cell gives HandID 0.
                    lngMaxNum = System.Convert.ToInt64(dtTable.Rows[0][0].ToString());
                }
                catch { }
            }
            dtTable.Dispose();
            return lngMaxNum;
        }

        /// <summary>
        /// 【租赁管理】【租金调整】【租金调整明细表】查询分页
        /// </summary>
        /// <param name="pageCount">返回总共页数</param>
        /// <param name="Counts">返回总共记录数</param>
        /// <param name="SQLEx">SQL附加的条件</param>
        /// <param name="PageNo">要获取数据的页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <returns>返回条件范围内的数据</returns>
        public DataTable RentalHand_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtData = null;
            // Detail rows are paged from view_HSPR_RentalHand_Filter, but sorted and keyed on
            // RentalID rather than HandID.
            string tableName = "view_HSPR_RentalHand_Filter";  //表名**
            string strColumn = "*";         //返回的列**
            string orderColumn = "RentalID"; //排序的列**
            int orderType = 1; //排序类型 0 是升序             1 降序**
            string strCondition = "";
            string primaryKeyColumn = "RentalID"; //唯一主建                                      //唯一主键**
            int intCounts = 0;                                                       //执行存储过程之前先清0**
            strCondition = " ";                                                       //过滤条件 SQLEX**
            strCondition += SQLEx;
            // GetProcCutPages gets the same argument order as the other pagers: Counts before
            // pageCount, and PageSize before PageNo.
            dtData = GetProcCutPages(out Counts, out pageCount, tableName, strColumn, PageSize, PageNo, orderColumn, orderType, strCondition, primaryKeyColumn, intCounts); ;
            int Len = dtData.Rows.Count;
            return dtData;
        }
        #endregion



        #endregion
    }
    #endregion
}
