using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;
using DBComTables.Personnel;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using RuleDataAchieve.Personnel;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 循环插入
        /// </summary>
        public void HSPR_DismantlingHandoverDetail_Insert(int CommID, long InspID, long TranID, long DismantlingID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_DismantlingHandoverDetail_Insert";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@CommID,@InspID,@TranID,@DismantlingID";
                DbP.Add("CommID", CommID, SqlDbType.Int);
                DbP.Add("InspID", InspID, SqlDbType.BigInt);
                DbP.Add("TranID", TranID, SqlDbType.BigInt);
                DbP.Add("DismantlingID", DismantlingID, SqlDbType.BigInt);
            }
            DAccess.Excute(DbP);
            Dispose();
        }

        /// <summary>
        /// 拆迁交接单->交接单明细 查询
        /// </summary>
        public DataTable HSPR_DismantlingHandoverDetail_Filter(int CommID, long DismantlingID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_DismantlingHandoverDetail_Filter";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@CommID,@DismantlingID";
                DbP.Add("CommID", CommID, SqlDbType.Int);
                DbP.Add("DismantlingID", DismantlingID, SqlDbType.BigInt);
            }
            DataTable dt = DAccess.DataTable(DbP);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_DismantlingHandoverDetail_Delete(int CommID, long IID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_DismantlingHandoverDetail_Delete";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@CommID,@IID";
                DbP.Add("CommID", CommID, SqlDbType.Int);
                DbP.Add("IID", IID, SqlDbType.BigInt);
            }
            DAccess.Excute(DbP);
            Dispose();
        }

        /// <summary>
        /// 未耕地及零星树木转户
        /// </summary>
        public void HSPR_FeesDueTransSetting(long CommID, long FeesID, long CustID, long OldCustID, string UserCode, string UserName, DateTime ChangeTime, int IsAuditing)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_FeesDueTransSetting";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@CommID,@FeesID,@CustID,@OldCustID,@UserCode,@UserName,@ChangeTime,@IsAuditing";
                DbP.Add("CommID", CommID, SqlDbType.BigInt);
                DbP.Add("FeesID", FeesID, SqlDbType.BigInt);
                DbP.Add("CustID", CustID, SqlDbType.BigInt);
                DbP.Add("OldCustID", OldCustID, SqlDbType.BigInt);
                DbP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                DbP.Add("UserName", UserName, SqlDbType.NVarChar);
                DbP.Add("ChangeTime", ChangeTime, SqlDbType.DateTime);
                DbP.Add("IsAuditing", IsAuditing, SqlDbType.Int);
            }
            DAccess.Excute(DbP);
            Dispose();
        }

        public void HSPR_FeesDueTransCancelSetting(string IID, int IsDelete)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_FeesDueTransCancelSetting";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@IID,@IsDelete";
                DbP.Add("IID", IID, SqlDbType.NVarChar);
                DbP.Add("IsDelete", IsDelete, SqlDbType.Int);
            }
            DAccess.Excute(DbP);
            Dispose();
        }

        /// <summary>
        /// 未耕地及零星树木审核
        /// </summary>
        public void HSPR_FeesDueTransAuditing(string IID, string AuditUserCode, string AuditUserName, DateTime AuditDate, int IsAuditing)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_FeesDueTransAuditing";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@IID,@AuditUserCode,@AuditUserName,@AuditDate,@IsAuditing";
                DbP.Add("IID", IID, SqlDbType.NVarChar);
                DbP.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
                DbP.Add("AuditUserName", AuditUserName, SqlDbType.NVarChar);
                DbP.Add("AuditDate", AuditDate, SqlDbType.DateTime);
                DbP.Add("IsAuditing", IsAuditing, SqlDbType.Int);
            }
            DAccess.Excute(DbP);
            Dispose();
        }

        /// <summary>
        /// 未耕地及零星树木
        /// </summary>
        public System.Data.DataTable HSPR_FeesHis_SearchFilter(string SQLEx)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_HSPR_FeesHis_SearchFilter";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", SQLEx, 1000);
            }
            DataTable dt = DAccess.DataTable(DbP);
            Dispose();
            return dt;
        }

        #region 系统管理
        /// <summary>
        /// 项目信息查询
        /// </summary>
        /// <param name="strSQL">筛选条件</param>
        public DataTable Sys_Project_Filter(string strSQL)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.CommandText = "Proc_Sys_Project_Filter";
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", strSQL, 1000);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        #region 部门管理
        /// <summary>
        /// 插入单条数据实体->增加且自动插入GroupCode字段
        /// </summary>
        public void Sys_Group_Base_Insert(ref TbSysGroup Item)
        {
            string GroupCode = Sys_Group_GetMaxNum(Item.SQLEx);
            Item.GroupCode = GroupCode;
            RDASysGroup rda = new RDASysGroup();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 更新单条数据实体
        /// </summary>
        public void Sys_Group_Base_Update(ref TbSysGroup Item)
        {
            RDASysGroup rda = new RDASysGroup();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 删除单条数据实体
        /// </summary>
        public void Sys_Group_Base_Delete(string GroupCode)
        {
            RDASysGroup rda = new RDASysGroup();
            {
                rda.Item.GroupCode = GroupCode;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 囚为十角系统表间少关系，故增加此方法
        /// </summary>
        public DataTable Sys_Group_Base_Filter(ref TbSysGroup Item)
        {
            RDASysGroup rda = new RDASysGroup();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 返回查询出的最大编号
        /// </summary>
        private String Sys_Group_GetMaxNum(string strSQL)
        {
            string Result = "";
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.CommandText = "Proc_Sys_Group_GetMaxNum";
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", strSQL, 1000);
            }
            DataTable DT = DAccess.DataTable(DbP);
            if (DT.Rows.Count > 0)
            {
                Result = Convert.ToString(DT.Rows[0][0]);
            }
            DT.Dispose();
            return Result;
        }
        #endregion
        #region 角色管理
        public void Sys_GroupSet_Base_Insert(ref TbSysGroupSet Item)
        {
            RDASysGroupSet rda = new RDASysGroupSet();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbP);
            Dispose();
        }
        public void Sys_GroupSet_Base_Update(ref TbSysGroupSet Item)
        {
            RDASysGroupSet rda = new RDASysGroupSet();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbP);
            Dispose();
        }
        public void Sys_GroupSet_Base_Delete(Int64 IID)
        {
            RDASysGroupSet rda = new RDASysGroupSet();
            {
                rda.Item.IID = IID;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbP);
            Dispose();
        }
        public DataTable Sys_GroupSet_Base_Filter(ref TbSysGroupSet Item)
        {
            RDASysGroupSet rda = new RDASysGroupSet();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        public void Sys_GroupSet_Base_Insert_Multi(ref TbSysGroupSet Item)
        {
            RDASysGroupSet rda = new RDASysGroupSet();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.N10110Params);
            DAccess.Excute(DbP);
            Dispose();
        }
        #endregion
        #endregion

        #region 人事管理
        #region 人员档案管理
        public void Personnel_UserFiles_Base_Insert(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbP);
            Dispose();
        }
        public void Personnel_UserFiles_Base_Update(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbP);
            Dispose();
        }
        public void Personnel_UserFiles_Base_Update2(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Submit);
            DAccess.Excute(DbP);
            Dispose();
        }
        public void Personnel_UserFiles_Base_Delete(string UserFilesCode)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item.UserFilesCode = UserFilesCode;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 检索相应人员档案
        /// </summary>
        public DataTable Personnel_UserFiles_Base_Filter(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 2011年12月21日按新要求加入人员状态属性值，在职没有，其它的写入数据库
        /// </summary>
        public void Personnel_UserFiles_JoinUpdate(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.N11101Params);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 人员异动
        /// </summary>
        public void Personnel_UserFiles_JoinChange(ref TbPersonnelUserFiles Item)
        {
            RDAPersonnelUserFiles rda = new RDAPersonnelUserFiles();
            {
                rda.Item = Item;
            }
            DbParamters DbP = rda.SQLParamters(DbParamtersEnum.N11110Params);
            DAccess.Excute(DbP);
            Dispose();
        }
        /// <summary>
        /// 根据条件SQL查询分页出列表相应的定制数据
        /// </summary>
        public DataTable Personnel_UserFiles_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            string TableName = "view_Personnel_UserFiles_Filter";
            string FieldList = "*";
            string OrderBy = "WorkerSign";
            int OrderFlag = 0;
            string SQLEX = "";
            string PrimaryKeyName = "CutID";
            int PrimaryKeyFlag = 0;

            SQLEX = " ";
            SQLEX = "SELECT * FROM view_Personnel_UserFiles_Filter WHERE 1=1 " + SQLEx;

            DT = GetProcCutPagesPage(out Counts,
                                      out  pageCount,
                                      TableName,
                                      FieldList,
                                      PageSize,
                                      PageNo,
                                      OrderBy,
                                      OrderFlag,
                                      SQLEX,
                                      PrimaryKeyName,
                                      PrimaryKeyFlag);
            return DT;
        }
        #endregion

        #region 人员档案记录
        public DataTable Personnel_UserFilesRecord_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            string TableName = "Tb_Personnel_UserFilesRecord";
            string FieldList = "*";
            string OrderBy = "UserName,RecordDate";
            int OrderFlag = 0;
            string SQLEX = "";
            string PrimaryKeyName = "InfoId";
            int PrimaryKeyFlag = 0;

            SQLEX = " ";
            SQLEX = "SELECT * FROM View_Personnel_UserFilesRecord_Filter WHERE 1=1 " + SQLEx;

            DT = GetProcCutPagesPage(out Counts,
                                      out  pageCount,
                                      TableName,
                                      FieldList,
                                      PageSize,
                                      PageNo,
                                      OrderBy,
                                      OrderFlag,
                                      SQLEX,
                                      PrimaryKeyName,
                                      PrimaryKeyFlag);
            return DT;
        }
        public DataTable Personnel_UserFilesRecord_Filter(string SQLEx)
        {
            DbParamters DbP = new DbParamters();

            {
                DbP.CommandText = "Proc_Personnel_UserFilesRecord_Filter";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", SQLEx, 3999);
            }

            DataTable table = DAccess.DataTable(DbP);
            return table;
        }
        /// <summary>
        /// 添加人员资料记录
        /// </summary>
        public DataTable Personnel_UserFilesRecord_Insert(string UserFilesCode, string RecordDate, string RecordTypeName, string RecordContent, string RecordReason, string RecordMoney, String RecordName, string UserCode, string Memo,string Num)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesRecord_Insert";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@UserFilesCode,@RecordDate,@RecordTypeName,@RecordContent,@RecordReason,@RecordMoney,@RecordName,@UserCode,@Memo,@Num";
                DbP.Add("UserFilesCode", UserFilesCode, 50);
                DbP.Add("RecordDate", RecordDate, 50);
                DbP.Add("RecordTypeName", RecordTypeName, 50);
                DbP.Add("RecordContent", RecordContent, 50);
                DbP.Add("RecordReason", RecordReason, 50);
                DbP.Add("RecordMoney", RecordMoney, 50);
                DbP.Add("RecordName", RecordName, 50);
                DbP.Add("UserCode", UserCode, 50);
                DbP.Add("Memo", Memo, 3999);
                DbP.Add("Num", Num, 3999);
            }
            DataTable table = DAccess.DataTable(DbP);
            return table;
        }
        /// <summary>
        /// 更新人员资料记录
        /// </summary>
        public DataTable Personnel_UserFilesRecord_Update(long InfoId, string UserFilesCode, string RecordDate, string RecordTypeName, string RecordContent, string RecordReason, string RecordMoney, String RecordName, string UserCode, string Memo, string Num)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesRecord_Update";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@InfoId,@UserFilesCode,@RecordDate,@RecordTypeName,@RecordContent,@RecordReason,@RecordMoney,@RecordName,@UserCode,@Memo,@Num";
                DbP.Add("InfoId", InfoId, SqlDbType.BigInt);
                DbP.Add("UserFilesCode", UserFilesCode, 50);
                DbP.Add("RecordDate", RecordDate, 50);
                DbP.Add("RecordTypeName", RecordTypeName, 50);
                DbP.Add("RecordContent", RecordContent, 50);
                DbP.Add("RecordReason", RecordReason, 50);
                DbP.Add("RecordMoney", RecordMoney, 50);
                DbP.Add("RecordName", RecordName, 50);
                DbP.Add("UserCode", UserCode, 50);
                DbP.Add("Memo", Memo, 3999);
                DbP.Add("Num", Num, 3999);
            }
            DataTable table = DAccess.DataTable(DbP);
            return table;
        }
        /// <summary>
        /// 删除人员资料记录
        /// </summary>
        public DataTable Personnel_UserFilesRecord_Delete(long InfoId)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesRecord_Delete";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@InfoId";
                DbP.Add("InfoId", InfoId, SqlDbType.BigInt);
            }
            DataTable table = DAccess.DataTable(DbP);
            return table;
        }

        /// <summary>
        /// 检查是否含有相同证章
        /// </summary>
        /// <returns>返回空字符为无，如果有则返回员工编号</returns>
        public string Personnel_UserFiles_CheckPaper(string UserFilesCode, string PaperName, string PaperCode)
        {
            string str = "";
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFiles_CheckPaper";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@UserFilesCode,@PaperName,@PaperCode";

                DbP.Add("UserFilesCode", UserFilesCode, 20);
                DbP.Add("PaperName", PaperName, 20);
                DbP.Add("PaperCode", PaperCode, 30);
            }
            DataTable DT = DAccess.DataTable(DbP);
            if (DT.Rows.Count > 0)
            {
                str = DT.Rows[0][0].ToString();
            }
            DT.Dispose();
            Dispose();
            return str;
        }
        /// <summary>
        /// 检查是否含有相同身份证号
        /// </summary>
        /// <returns>返回空字符为无，如果有则返回员工编号</returns>
        public string Personnel_UserFiles_CheckIDCard(string UserFilesCode, string IDCardCode)
        {
            string str = "";
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFiles_CheckIDCard";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@UserFilesCode,@IDCardCode";
                DbP.Add("UserFilesCode", UserFilesCode, 20);
                DbP.Add("IDCardCode", IDCardCode, 25);
            }
            DataTable DT = DAccess.DataTable(DbP);
            if (DT.Rows.Count > 0)
            {
                str = DT.Rows[0][0].ToString();
            }
            DT.Dispose();
            Dispose();
            return str;
        }
        #endregion
        #region 人员异动
        /// <summary>
        /// 根据人员异动筛选条件SQL查询人员异动数据
        /// </summary>
        public DataTable Personnel_UserFiles_Change_Filter(string strSQL)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Change_Filter";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", strSQL, 1000);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 根据条件SQL查询分页出列表相应的定制数据
        /// </summary>
        public DataTable Personnel_UserFiles_Change_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            string TableName = "view_Personnel_UserFiles_Change_Filter";
            string FieldList = "*";
            string OrderBy = "ChangeDate";
            int OrderFlag = 1;
            string SQLEX = "";
            string PrimaryKeyName = "IID";
            int PrimaryKeyFlag = 0;

            SQLEX = " ";
            SQLEX += SQLEx;
            DT = GetProcCutPages(out Counts,
                                      out  pageCount,
                                      TableName,
                                      FieldList,
                                      PageSize,
                                      PageNo,
                                      OrderBy,
                                      OrderFlag,
                                      SQLEX,
                                      PrimaryKeyName,
                                      PrimaryKeyFlag);
            return DT;
        }
        #endregion
        #region 人员统计
        public DataTable Personnel_UserFilesStatistics_Filter(string strSQL)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesStatistics_Filter";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@SQLEx";
                DbP.Add("SQLEx", strSQL, 1000);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 根据条件SQL查询分页出列表相应的定制数据
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            string TableName = "view_Personnel_UserStatisticsDate_filter";
            string FieldList = "*";
            string OrderBy = "OrganCode,CommID,ClassRoleCode";
            int OrderFlag = 0;
            string SQLEX = "";
            string PrimaryKeyName = "UserFilesCode";
            int PrimaryKeyFlag = 0;

            SQLEX = " ";
            SQLEX = "SELECT * FROM view_Personnel_UserStatisticsDate_filter WHERE 1=1 " + SQLEx;

            DT = GetProcCutPagesPage(out Counts,
                                      out  pageCount,
                                      TableName,
                                      FieldList,
                                      PageSize,
                                      PageNo,
                                      OrderBy,
                                      OrderFlag,
                                      SQLEX,
                                      PrimaryKeyName,
                                      PrimaryKeyFlag);
            return DT;
        }
        public void Personnel_UserFilesStatistics_InsUpdate(string OrganCode, string DepCode, int iYear, int iMonth)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesStatistics_InsUpdate";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@DepCode,@StatisticsYear,@StatisticsMonth";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("DepCode", DepCode, 20);
                DbP.Add("StatisticsYear", iYear, SqlDbType.SmallInt);
                DbP.Add("StatisticsMonth", iMonth, SqlDbType.SmallInt);
            }
            DAccess.Excute(DbP);
            Dispose();
        }


        /// <summary>
        /// 统计出5业务线、4部的勤务员性别分布情况；5业务线、重办的临时员工性别统计情况；
        /// 汇总5业务线正式员工性别统计。
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5(string OrganCode,string CommID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_5";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }

        /// <summary>
        /// 统计出1部、4部、重办临时员工的职系统计表（放在5b表中统计）
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5_2(string OrganCode, string CommID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_5_2";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }

        /// <summary>
        /// 提取2、5、6业务线的防疫员统计表
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_6(string OrganCode, string CommID, string StartDate, string EndDate)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_6";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
                DbP.Add("StartDate", StartDate, 20);
                DbP.Add("EndDate", EndDate, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 统计第3业务线正式员工统计情况
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5_3(string OrganCode, string CommID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_5_3";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 统计输送节十一个事业处的领导经理副职及以上管理人员的分布情况
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5_4(string OrganCode, string CommID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_5_4";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 重办、2、5、6业务临时防疫统计表
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_7(string OrganCode, string CommID, string StartDate, string EndDate)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_7";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
                DbP.Add("StartDate", StartDate, 20);
                DbP.Add("EndDate", EndDate, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 新增在职人数统计情况统计表
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_1(string OrganCode, string CommID, string StartDate, string EndDate)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_1";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
                DbP.Add("StartDate", StartDate, 20);
                DbP.Add("EndDate", EndDate, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 新增离职统计情况
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_2(string OrganCode, string CommID, string StartDate, string EndDate)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_2";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
                DbP.Add("StartDate", StartDate, 20);
                DbP.Add("EndDate", EndDate, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }

        public DataTable Personnel_UserFilesStatistics_Statist_6(string OrganCode, string CommID)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_Statist_6";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 离职员工员工离职率
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_Turnoveranalysis(string OrganCode, string CommID, string StartLeaveCompanyDate, string EndLeaveCompanyDate)
        {
            DbParamters DbP = new DbParamters();
            {
                DbP.CommandText = "Proc_Personnel_UserFilesStatistics_Statist_Turnoveranalysis";
                DbP.CommandType = CommandType.StoredProcedure;
                DbP.ProcParamters = "@OrganCode,@CommID,@StartLeaveCompanyDate,@EndLeaveCompanyDate";
                DbP.Add("OrganCode", OrganCode, 20);
                DbP.Add("CommID", CommID, 20);
                DbP.Add("StartLeaveCompanyDate", StartLeaveCompanyDate, SqlDbType.NVarChar);
                DbP.Add("EndLeaveCompanyDate", EndLeaveCompanyDate, SqlDbType.NVarChar);
            }
            DataTable DT = DAccess.DataTable(DbP);
            Dispose();
            return DT;
        }
      #endregion
        #region  人员状态
       /// <summary>
        /// 根据标志查询人员状态
       /// </summary>
       public DataTable Personnel_PersonState_Filter(string Flag)
       {
           DbParamters DbP = new DbParamters();
           {
               DbP.CommandText = "Proc_Personnel_PromptSel_Filter";
               DbP.CommandType = CommandType.StoredProcedure;
               DbP.ProcParamters = "@Flag";
               DbP.Add("Flag", Flag, 20);
           }
           DataTable DT = DAccess.DataTable(DbP);
           Dispose();
           return DT;
       }
       #endregion
    #endregion
    }
}
