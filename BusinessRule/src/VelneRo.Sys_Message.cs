/*
 * Maps personnel, message, attachment, calendar and information records to database calls, as part
 * of the VelneRo class. Most methods follow one path: create the matching RDA rule object, put
 * either the caller's item or a single key value on Rule.Item, ask SQLParamters for the command of
 * one DbParamtersEnum operation, and run it through DAccess with Excute or DataTable, calling
 * Dispose at the end. Other methods build a DbParamters by hand for a named stored procedure,
 * listing the parameter names in ProcParamters and adding the values in the same order. Two paging
 * methods delegate to GetProcCutPagesPage and GetProcCutPages with a fixed view, sort and key
 * field.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 证书管理


        /// <summary>
        /// Deletes one certificate row by its InfoId. The rule object turns the id into the delete
        /// command, DAccess runs it without returning rows, and Dispose is called once the command
        /// has run.
        /// </summary>
        public void Personnel_Certificate_Delete(long InfoId)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificate Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificate();
            // Only the key is set on the rule's own Item, so this line needs the rule constructor
            // to have created an Item; every other field keeps whatever that constructor set.
            Rule.Item.InfoId = InfoId;
            // The operation enum picks which command SQLParamters builds from the same Item, so
            // Insert, Update, Delete and Filter all reuse one rule class.
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Returns the certificate rows that match the criteria in Item. Item is passed by ref but
        /// never reassigned, so the caller's variable is left as it was.
        /// </summary>
        public DataTable Personnel_Certificate_Filter(ref DBComTables.Personnel.TbPersonnelCertificate Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificate Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificate();
            // The rule receives the caller's Item whole, so whichever fields the caller filled in
            // are what SQLParamters can build the filter from.
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            // DataTable returns the rows, unlike Excute, which the write methods use when no rows
            // are needed.
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion

        #region 证书管理_废弃


        /// <summary>
        /// Inserts a temporary certificate record using the same rule-then-execute path as the
        /// certificate methods above, with the RDAPersonnelCertificateTemp rule in place of the
        /// certificate rule.
        /// </summary>
        public void Personnel_CertificateTemp_Insert(ref DBComTables.Personnel.TbPersonnelCertificateTemp Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_CertificateTemp_Update(ref DBComTables.Personnel.TbPersonnelCertificateTemp Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Temporary certificate rows are keyed by KeyId rather than InfoId, so this delete sets
        /// only KeyId on the rule's Item.
        /// </summary>
        public void Personnel_CertificateTemp_Delete(long KeyId)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp();
            Rule.Item.KeyId = KeyId;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_CertificateTemp_Filter(ref DBComTables.Personnel.TbPersonnelCertificateTemp Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp Rule = new RuleDataAchieve.Personnel.RDAPersonnelCertificateTemp();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        /// <summary>
        /// Calls Proc_Personnel_GetCertificateDetail_Filter directly and returns its rows, without
        /// going through a rule object.
        /// </summary>
        public DataTable Personnel_GetCertificateDetail_Filter(string UserFilesCode, string RandCode, int TypeCode)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnel_GetCertificateDetail_Filter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters lists the parameter names in the same order as the Add calls below;
            // adding, removing or reordering one means changing both.
            dbParamters.ProcParamters = "@UserFilesCode,@RandCode,@TypeCode";
            // The integer argument of this Add overload is a declared length, 20 here and 200 for
            // RandCode, while TypeCode uses the overload that takes an SqlDbType instead.
            dbParamters.Add("UserFilesCode", UserFilesCode, 20);
            dbParamters.Add("RandCode", RandCode, 200);
            dbParamters.Add("TypeCode",TypeCode, SqlDbType.Int);

            // PrepareCall runs on the built parameters before DataTable executes them. This method
            // does not call Dispose, unlike the rule-based methods.
            DAccess.PrepareCall(dbParamters);
            return DAccess.DataTable(dbParamters);
        }

        /// <summary>
        /// Calls Proc_Personnnel_GetWorkerSign_Filter, which takes no inputs, so ProcParamters is
        /// an empty string and no Add calls follow.
        /// </summary>
        public DataTable Personnel_GetWorkerSign_Filter()
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnnel_GetWorkerSign_Filter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "";


            DAccess.PrepareCall(dbParamters);
            return DAccess.DataTable(dbParamters);
        }
        #endregion


        #region  考勤栏目设置

        /// <summary>
        /// Inserts an attendance column setting through RDAPersonnelCheckOnColumn; Update and
        /// Filter below differ only in the enum value and in whether rows are read back.
        /// </summary>
        public void Personnel_CheckOnColumn_Insert(ref DBComTables.Personnel.TbPersonnelCheckOnColumn Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn Rule = new RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_CheckOnColumn_Update(ref DBComTables.Personnel.TbPersonnelCheckOnColumn Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn Rule = new RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Deletes one attendance column setting; only InfoId is set on the rule's Item, and it is
        /// passed as a long.
        /// </summary>
        public void Personnel_CheckOnColumn_Delete(long InfoId)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn Rule = new RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn();
            Rule.Item.InfoId = InfoId;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_CheckOnColumn_Filter(ref DBComTables.Personnel.TbPersonnelCheckOnColumn Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn Rule = new RuleDataAchieve.Personnel.RDAPersonnelCheckOnColumn();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion


        #region 
        /// <summary>
        /// Inserts a training course plan through RDAPersonnelTrainCoursePlan using the shared rule
        /// pattern.
        /// </summary>
        public void Personnel_TrainCoursePlan_Insert(ref DBComTables.Personnel.TbPersonnelTrainCoursePlan Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan Rule = new RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_TrainCoursePlan_Update(ref DBComTables.Personnel.TbPersonnelTrainCoursePlan Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan Rule = new RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Training course plans are deleted by the string TrainCourseCode rather than a numeric
        /// id.
        /// </summary>
        public void Personnel_TrainCoursePlan_Delete(string TrainCourseCode)
        {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan Rule = new RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan();
            Rule.Item.TrainCourseCode = TrainCourseCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_TrainCoursePlan_Filter(ref DBComTables.Personnel.TbPersonnelTrainCoursePlan Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan Rule = new RuleDataAchieve.Personnel.RDAPersonnelTrainCoursePlan();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion



        #region  报账管理


        /// <summary>
        /// Inserts a reimbursement record through RDAPersonnelReimbursement using the shared rule
        /// pattern.
        /// </summary>
        public void Personnel_Reimbursement_Insert(ref DBComTables.Personnel.TbPersonnelReimbursement Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelReimbursement Rule = new RuleDataAchieve.Personnel.RDAPersonnelReimbursement();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_Reimbursement_Update(ref DBComTables.Personnel.TbPersonnelReimbursement Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelReimbursement Rule = new RuleDataAchieve.Personnel.RDAPersonnelReimbursement();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// The reimbursement key arrives as an int here, while the certificate and attendance
        /// deletes take a long InfoId.
        /// </summary>
        public void Personnel_Reimbursement_Delete(int InfoId)
        {
            RuleDataAchieve.Personnel.RDAPersonnelReimbursement Rule = new RuleDataAchieve.Personnel.RDAPersonnelReimbursement();
            Rule.Item.InfoId = InfoId;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_Reimbursement_Filter(ref DBComTables.Personnel.TbPersonnelReimbursement Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelReimbursement Rule = new RuleDataAchieve.Personnel.RDAPersonnelReimbursement();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion


        #region  社保管理

        /// <summary>
        /// Inserts a social insurance detail row through RDAPersonnelInsuranceDetail using the
        /// shared rule pattern.
        /// </summary>
        public void Personnel_InsuranceDetail_Insert(ref DBComTables.Personnel.TbPersonnelInsuranceDetail Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail Rule = new RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_InsuranceDetail_Update(ref DBComTables.Personnel.TbPersonnelInsuranceDetail Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail Rule = new RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Deletes one insurance detail row by an int InfoId.
        /// </summary>
        public void Personnel_InsuranceDetail_Delete(int InfoId)
        {
            RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail Rule = new RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail();
            Rule.Item.InfoId = InfoId;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_InsuranceDetail_Filter(ref DBComTables.Personnel.TbPersonnelInsuranceDetail Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail Rule = new RuleDataAchieve.Personnel.RDAPersonnelInsuranceDetail();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion


        #region  参训人员职位名称管理


        /// <summary>
        /// Inserts a trainee role name entry through RDAPersonnelClassRoleName using the shared
        /// rule pattern.
        /// </summary>
        public void Personnel_ClassRoleName_Insert(ref DBComTables.Personnel.TbPersonnelClassRoleName Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelClassRoleName Rule = new RuleDataAchieve.Personnel.RDAPersonnelClassRoleName();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_ClassRoleName_Update(ref DBComTables.Personnel.TbPersonnelClassRoleName Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelClassRoleName Rule = new RuleDataAchieve.Personnel.RDAPersonnelClassRoleName();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Role names are keyed by the string DictionaryCode, and only that code is set before the
        /// delete command is built.
        /// </summary>
        public void Personnel_ClassRoleName_Delete(string DictionaryCode)
        {
            RuleDataAchieve.Personnel.RDAPersonnelClassRoleName Rule = new RuleDataAchieve.Personnel.RDAPersonnelClassRoleName();
            Rule.Item.DictionaryCode = DictionaryCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_ClassRoleName_Filter(ref DBComTables.Personnel.TbPersonnelClassRoleName Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelClassRoleName Rule = new RuleDataAchieve.Personnel.RDAPersonnelClassRoleName();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion

        #region 查询管理

        /// <summary>
        /// 按当时取版本对应的人力资源信息(2010)2013年人力资源统计明细3
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_3(string OrganCode, string CommID, string StartDate, string EndDate)
        {

            // Runs Proc_Personnel_Statist_3 for one organ and community over a date span. All four
            // inputs, the two dates included, are sent as strings declared with length 20, so the
            // procedure receives date text rather than typed dates.
            DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnel_Statist_3";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
            dbParamters.Add("OrganCode", OrganCode, 20);
            dbParamters.Add("CommID", CommID, 20);
            dbParamters.Add("StartDate", StartDate, 20);
            dbParamters.Add("EndDate", EndDate, 20);
            // DataTable executes the procedure and reads its rows, and Dispose runs before the
            // table is returned.
            DataTable _DataTable = DAccess.DataTable(dbParamters);
            Dispose();
            return _DataTable;
        }
        /// <summary>
        /// 按当时取版本对应的人力资源信息(2010)2013年人力资源统计明细5-1
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5_1(string OrganCode, string CommID)
        {
            // Runs Proc_Personnel_Statist_5_1 with only the organ and community codes, each
            // declared with length 20.
            DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnel_Statist_5_1";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@OrganCode,@CommID";
            dbParamters.Add("OrganCode", OrganCode, 20);
            dbParamters.Add("CommID", CommID, 20);
            DataTable _DataTable = DAccess.DataTable(dbParamters);
            Dispose();
            return _DataTable;
        }
        /// <summary>
        /// 按当时取版本对应的人力资源信息(2010)2013年人力资源统计明细5-5
        /// </summary>
        public DataTable Personnel_UserFilesStatistics_Statist_5_5(string OrganCode, string CommID)
        {
            // Same shape as the 5-1 statistic, but calls Proc_Personnel_Statist_5_5.
            DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnel_Statist_5_5";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@OrganCode,@CommID";
            dbParamters.Add("OrganCode", OrganCode, 20);
            dbParamters.Add("CommID", CommID, 20);
            DataTable _DataTable = DAccess.DataTable(dbParamters);
            Dispose();
            return _DataTable;
        }

        #endregion
        #region 职工履历制作格式设置
        public DataTable Personnel_UserFilesReport(string IID, string ProcName, string UserFilesPrintNum)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = ProcName;
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@IID,@UserFilesPrintNum";
            // IID arrives as a string but is added with SqlDbType.Int, so the caller has to supply
            // text that represents an integer.
            dbParamters.Add("IID", IID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserFilesPrintNum", UserFilesPrintNum, 50);
            DataTable _DataTable = DAccess.DataTable(dbParamters);
            Dispose();
            return _DataTable;

        }
        #endregion
        #region 职工履历打印格式设置

        /// <summary>
        /// Inserts an employee file print format through RDAPersonnelUserFilesPrintCode using the
        /// shared rule pattern.
        /// </summary>
        public void Personnel_UserFilesPrintCode_Base_Insert(ref DBComTables.Personnel.TbPersonnelUserFilesPrintCode Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode Rule = new RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Personnel_UserFilesPrintCode_Base_Update(ref DBComTables.Personnel.TbPersonnelUserFilesPrintCode Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode Rule = new RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Print formats are deleted by the string UserFilesPrintCode.
        /// </summary>
        public void Personnel_UserFilesPrintCode_Base_Delete(string UserFilesPrintCode)
        {
            RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode Rule = new RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode();
            Rule.Item.UserFilesPrintCode = UserFilesPrintCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Personnel_UserFilesPrintCode_Base_Filter(ref DBComTables.Personnel.TbPersonnelUserFilesPrintCode Item)
        {
            RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode Rule = new RuleDataAchieve.Personnel.RDAPersonnelUserFilesPrintCode();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }
        #endregion

        /// <summary>
        /// Calls Proc_Personnel_GetReportNum with the print type, declared with length 50, and
        /// returns its rows.
        /// </summary>
        public DataTable Personnel_UserFilesGetReportNum(string UserFilesPrintType)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Personnel_GetReportNum";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@UserFilesPrintType";
            dbParamters.Add("UserFilesPrintType", UserFilesPrintType, 50);
            DataTable _DataTable = DAccess.DataTable(dbParamters);
            Dispose();
            return _DataTable;

        }


        #region 消息管理设置
        /// <summary>
        /// Inserts a system message through RDASysMessage using the shared rule pattern.
        /// </summary>
        public void Sys_Message_Base_Insert(ref DBComTables.Sys.TbSysMessage Item)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Sys_Message_Base_Update(ref DBComTables.Sys.TbSysMessage Item)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Deletes a message by MessageCode using the plain Delete operation; DeleteSend and
        /// DeleteRead below key on the same code but request different enum operations.
        /// </summary>
        public void Sys_Message_Base_Delete(string MessageCode)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item.MessageCode = MessageCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Sys_Message_Base_Filter(ref DBComTables.Sys.TbSysMessage Item)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }




        /// <summary>
        /// 分页_消息管理设置
        /// </summary>
        public DataTable Sys_Message_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Returns one page of messages. Every paging argument except the caller's filter, page
            // number and page size is fixed here.
            DataTable Result = null;
            string ViewOrTable = "view_Sys_Message_Filter";
            string ReadFields = "*";
            // Rows are ordered by MsgState and then SendTime, and SortType 1 is passed through
            // unchanged to the paging helper.
            string Sort = "MsgState,SendTime";
            int SortType = 1;
            string SqlFilter = "";
            // CutID is handed to the helper as the key field used for paging.
            string KeyField = "CutID";
            int IsCount = 0;
            SqlFilter = " ";
            // SQLEx is appended verbatim after "WHERE 1=1 ", so it must be empty or start with a
            // connective. For example, " AND MsgState=0" yields "SELECT * FROM
            // view_Sys_Message_Filter WHERE 1=1  AND MsgState=0", and an empty SQLEx keeps every
            // row of the view.
            SqlFilter = "SELECT * FROM view_Sys_Message_Filter WHERE 1=1 " + SQLEx;

            // The helper takes Counts first and pageCount second, the reverse of this method's own
            // out parameters, so each value lands in the out variable of the same name. The result
            // is returned without calling Dispose.
            Result = this.GetProcCutPagesPage(out Counts, out pageCount, ViewOrTable, ReadFields, PageSize, PageNo, Sort, SortType, SqlFilter, KeyField, IsCount);

            return Result;
        }



        /// <summary>
        /// Runs Proc_Sys_Message_Read with one message code through Excute, so no rows come back,
        /// and Dispose is not called.
        /// </summary>
        public void Sys_Message_Read(string MessageCode)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Sys_Message_Read";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@MessageCode";
            dbParamters.Add("MessageCode", MessageCode, 36);
            DAccess.Excute(dbParamters);
        }


        /// <summary>
        /// Returns rows from Proc_Sys_Message_TopNum for a row count and an extra SQL fragment,
        /// both passed through as they are.
        /// </summary>
        public DataTable Sys_Message_TopNum(int TopNum, string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Sys_Message_TopNum";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@TopNum,@SQLEx";
            // TopNum is sent as SmallInt, so the value has to fit that type's range of -32768 to
            // 32767.
            dbParamters.Add("TopNum", TopNum, SqlDbType.SmallInt);
            // SQLEx is declared with length 1000 for this procedure.
            dbParamters.Add("SQLEx", SQLEx, 1000);
            return DAccess.DataTable(dbParamters);
        }


        /// <summary>
        /// Message deletion from the sender's side: only MessageCode is set, and the DeleteSend
        /// operation is all that tells it apart from the receiver-side and plain deletes.
        /// </summary>
        public void Sys_Message_Base_DeleteSend(string MessageCode)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item.MessageCode = MessageCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteSend);//发送方删除
            DAccess.Excute(P);
            Dispose();
        }

        /// <summary>
        /// Receiver-side counterpart of DeleteSend: same MessageCode key, with only the DeleteRead
        /// operation being different.
        /// </summary>
        public void Sys_Message_Base_DeleteRead(string MessageCode)
        {
            RuleDataAchieve.Sys.RDASysMessage Rule = new RuleDataAchieve.Sys.RDASysMessage();
            Rule.Item.MessageCode = MessageCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteRead);//接收方删除
            DAccess.Excute(P);
            Dispose();
        }

        #endregion

        #region 消息附件设置


        /// <summary>
        /// Inserts a message attachment. Unlike the other inserts, Item is taken by value rather
        /// than by ref, and Dispose is not called after Excute.
        /// </summary>
        public void Sys_MessageAdjunct_Base_Insert(DBComTables.Sys.TbSysMessageAdjunct Item)
        {
            RuleDataAchieve.Sys.RDASysMessageAdjunct Rule = new RuleDataAchieve.Sys.RDASysMessageAdjunct();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);

        }


        public void Sys_MessageAdjunct_Base_Update(ref DBComTables.Sys.TbSysMessageAdjunct Item)
        {
            RuleDataAchieve.Sys.RDASysMessageAdjunct Rule = new RuleDataAchieve.Sys.RDASysMessageAdjunct();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Deletes one attachment by its own AdjunctCode.
        /// </summary>
        public void Sys_MessageAdjunct_Base_Delete(string AdjunctCode)
        {
            RuleDataAchieve.Sys.RDASysMessageAdjunct Rule = new RuleDataAchieve.Sys.RDASysMessageAdjunct();
            Rule.Item.AdjunctCode = AdjunctCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Keys the delete by the owning MessageCode instead of AdjunctCode and uses the DeleteMain
        /// operation. Dispose is not called here either.
        /// </summary>
        public void Sys_MessageAdjunct_Base_DeleteMain(string MessageCode)
        {
            RuleDataAchieve.Sys.RDASysMessageAdjunct Rule = new RuleDataAchieve.Sys.RDASysMessageAdjunct();
            Rule.Item.MessageCode = MessageCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(P);
        }


        /// <summary>
        /// Returns the attachment rows that match the criteria in Item.
        /// </summary>
        public DataTable Sys_MessageAdjunct_Base_Filter(ref DBComTables.Sys.TbSysMessageAdjunct Item)
        {
            RuleDataAchieve.Sys.RDASysMessageAdjunct Rule = new RuleDataAchieve.Sys.RDASysMessageAdjunct();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }


        #endregion

        #region 日程安排

        /// <summary>
        /// Inserts a calendar entry through RDASysUserCalendar using the shared rule pattern.
        /// </summary>
        public void Sys_UserCalendar_Base_Insert(ref DBComTables.Sys.TbSysUserCalendar Item)
        {
            RuleDataAchieve.Sys.RDASysUserCalendar Rule = new RuleDataAchieve.Sys.RDASysUserCalendar();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(P);
            Dispose();
        }


        public void Sys_UserCalendar_Base_Update(ref DBComTables.Sys.TbSysUserCalendar Item)
        {
            RuleDataAchieve.Sys.RDASysUserCalendar Rule = new RuleDataAchieve.Sys.RDASysUserCalendar();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Calendar entries are deleted by the string UserCalendarCode.
        /// </summary>
        public void Sys_UserCalendar_Base_Delete(string UserCalendarCode)
        {
            RuleDataAchieve.Sys.RDASysUserCalendar Rule = new RuleDataAchieve.Sys.RDASysUserCalendar();
            Rule.Item.UserCalendarCode = UserCalendarCode;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Sys_UserCalendar_Base_Filter(ref DBComTables.Sys.TbSysUserCalendar Item)
        {
            RuleDataAchieve.Sys.RDASysUserCalendar Rule = new RuleDataAchieve.Sys.RDASysUserCalendar();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }





        /// <summary>
        /// Same shape as Sys_Message_TopNum but calls Proc_Sys_UserCalendar_TopNum; TopNum is again
        /// sent as SmallInt and SQLEx with length 1000.
        /// </summary>
        public DataTable Sys_UserCalendar_TopNum(int TopNum, string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Sys_UserCalendar_TopNum";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@TopNum,@SQLEx";
            dbParamters.Add("TopNum", TopNum, SqlDbType.SmallInt);
            dbParamters.Add("SQLEx", SQLEx, 1000);
            return DAccess.DataTable(dbParamters);
        }



        #endregion
        #region  信息管理设置


        /// <summary>
        /// Inserts an information record and writes the identity the database generated back into
        /// the caller's Item, which the ref parameter carries out of the method.
        /// </summary>
        public void Common_CommonInfo_Base_Insert(ref DBComTables.Common.TbCommonCommonInfo Item)
        {
            RuleDataAchieve.Common.RDACommonCommonInfo Rule = new RuleDataAchieve.Common.RDACommonCommonInfo();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // DataTable is used instead of Excute because the insert command returns a row that
            // holds the new identity value.
            DataTable dt = this.DAccess.DataTable(P);
            // Reads the IDENTITY column of the first returned row as text and converts it with
            // Convert.ToInt32. An empty result throws on Rows[0], and a value that is not an
            // integer within Int32 range makes the conversion throw, in both cases before Dispose
            // runs.
            Item.IID = Convert.ToInt32(dt.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }


        public void Common_CommonInfo_Base_Update(ref DBComTables.Common.TbCommonCommonInfo Item)
        {
            RuleDataAchieve.Common.RDACommonCommonInfo Rule = new RuleDataAchieve.Common.RDACommonCommonInfo();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(P);
            Dispose();
        }


        /// <summary>
        /// Deletes an information record by IID, taken here as a long although the insert assigns
        /// IID from an Int32.
        /// </summary>
        public void Common_CommonInfo_Base_Delete(long IID)
        {
            RuleDataAchieve.Common.RDACommonCommonInfo Rule = new RuleDataAchieve.Common.RDACommonCommonInfo();
            Rule.Item.IID = IID;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(P);
            Dispose();
        }


        public DataTable Common_CommonInfo_Base_Filter(ref DBComTables.Common.TbCommonCommonInfo Item)
        {
            RuleDataAchieve.Common.RDACommonCommonInfo Rule = new RuleDataAchieve.Common.RDACommonCommonInfo();
            Rule.Item = Item;
            DbParamters P = Rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Result = this.DAccess.DataTable(P);
            Dispose();
            return Result;
        }



        /// <summary>
        /// 分页_信息管理设置
        /// </summary>
        public DataTable Common_CommonInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Returns one page of information records from view_Common_CommonInfo_Filter, ordered
            // by IssueDate and paged on IID.
            DataTable Result = null;
            string ViewOrTable = "view_Common_CommonInfo_Filter";
            string ReadFields = "*";
            string Sort = "IssueDate";
            int SortType = 1;
            string SqlFilter = "";
            string KeyField = "IID";
            int IsCount = 0;
            SqlFilter = " ";
            // Unlike the message paging method, SqlFilter here is only a space followed by SQLEx,
            // with no SELECT around it. For example, SQLEx " AND IID>10" becomes "  AND IID>10".
            SqlFilter += SQLEx;
            // Calls GetProcCutPages, not GetProcCutPagesPage, which matches the bare condition
            // built above; Counts and pageCount are passed in that order, so each still lands in
            // the out variable of the same name.
            Result = GetProcCutPages(out Counts, out pageCount, ViewOrTable, ReadFields, PageSize, PageNo, Sort, SortType, SqlFilter, KeyField, IsCount);
            return Result;
        }



        /// <summary>
        /// Same shape as the other TopNum methods, but here TopNum is sent as SqlDbType.Int rather
        /// than SmallInt.
        /// </summary>
        public DataTable Common_CommonInfo_TopNum(int TopNum, string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new DbParamters();
            dbParamters.CommandText = "Proc_Common_CommonInfo_TopNum";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@TopNum,@SQLEx";
            dbParamters.Add("TopNum", TopNum, SqlDbType.Int);
            dbParamters.Add("SQLEx", SQLEx, 1000);
            return DAccess.DataTable(dbParamters);
        }
        #endregion

    }
}
