/*
 * Training attendance records are handled in two ways. The RDAPersonnelTrain round trip covers
 * single-record insert, update, delete and filter. Hand-built stored procedure calls cover batch
 * enrolment, recording an attendee's results, analysing course appraisals and filtering training
 * cards. The batch insert makes one procedure call per employee code and calls Dispose once after
 * the loop. The paging method lists view_Personnel_TrainCard_FilterAll through GetProcCutPages
 * without calling Dispose.
 */
using System;
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 员工培训管理业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 员工培训管理
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Train_Base_Insert(ref TbPersonnelTrain Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工培训管理
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Train_Base_Update(ref TbPersonnelTrain Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工培训管理
        /// </summary>
        /// <param name="IID"></param>
        public void Personnel_Train_Base_Delete(long IID) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            // IID is the long key of the attendance row, and only it is set before the Delete
            // command is built.
            RDAItem.Item.IID = IID;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工培训管理
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_Train_Base_Filter(ref TbPersonnelTrain Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 参加培训的员工批量新增
        /// </summary>
        /// <param name="arrayUserFilesCode"></param>
        /// <param name="strTrainCourseCode"></param>
        public void Personnel_Train_Insert_Multi(string[] arrayUserFilesCode, string strTrainCourseCode) {
            // Every iteration shares this one TbPersonnelTrain. Only UserFilesCode and
            // TrainCourseCode are overwritten, so IID, the appraisal fields, FreeDate and HowMuch
            // go out with whatever values a new instance starts with.
            TbPersonnelTrain tbPersonnelTrain = new TbPersonnelTrain();
            // Each code gets its own Proc_Personnel_Train_Insert call, so three codes mean three
            // calls with the same course code. An empty array makes no call and only Dispose runs.
            // A repeated code is sent again, since nothing here removes duplicates. An exception
            // from DAccess.Excute stops the loop at that code and skips Dispose.
            foreach (string str in arrayUserFilesCode) {
                tbPersonnelTrain.UserFilesCode = str;
                tbPersonnelTrain.TrainCourseCode = strTrainCourseCode;
                // A new DbParamters is built on each pass, so each call carries only its own
                // parameter values.
                DbParamters pm = new DbParamters();
                pm.CommandType = CommandType.StoredProcedure;
                pm.CommandText = "Proc_Personnel_Train_Insert";
                pm.ProcParamters = "@IID,@UserFilesCode,@TrainCourseCode,@ContentAppraise,@TrainerAppraise,@ArrangeAppraise,@OtherAppraise,@FreeDate,@HowMuch";
                pm.Add("IID", tbPersonnelTrain.IID, SqlDbType.BigInt);
                pm.Add("UserFilesCode", tbPersonnelTrain.UserFilesCode, 20);
                pm.Add("TrainCourseCode", tbPersonnelTrain.TrainCourseCode, SqlDbType.UniqueIdentifier);
                pm.Add("ContentAppraise", tbPersonnelTrain.ContentAppraise, SqlDbType.UniqueIdentifier);
                pm.Add("TrainerAppraise", tbPersonnelTrain.TrainerAppraise, SqlDbType.UniqueIdentifier);
                pm.Add("ArrangeAppraise", tbPersonnelTrain.ArrangeAppraise, SqlDbType.UniqueIdentifier);
                pm.Add("OtherAppraise", tbPersonnelTrain.OtherAppraise, 100);
                pm.Add("TrainGrade", tbPersonnelTrain.TrainGrade, 50);
                pm.Add("FreeDate", tbPersonnelTrain.FreeDate, SqlDbType.DateTime);
                pm.Add("HowMuch", tbPersonnelTrain.HowMuch, SqlDbType.Int);
                DAccess.Excute(pm);
            }
            // Dispose runs once, after the last employee code has been sent.
            this.Dispose();
        }


        /// <summary>
        /// Records one attendee's grade, remarks, free date and amount for the row identified by
        /// strIID, through Proc_Personnel_Train_JoinUpdate.
        /// </summary>
        public void Personnel_Train_JoinUpdate(long strIID, string strTrainGrade, string strOtherAppraise, string FreeDate, int HowMuch) {
            // The item object only holds these values briefly before they are copied into the
            // parameters.
            TbPersonnelTrain tbPersonnelTrain = new TbPersonnelTrain();
            tbPersonnelTrain.IID = strIID;
            tbPersonnelTrain.TrainGrade = strTrainGrade;
            tbPersonnelTrain.OtherAppraise = strOtherAppraise;
            tbPersonnelTrain.FreeDate = FreeDate;
            tbPersonnelTrain.HowMuch = HowMuch;
            DbParamters pm = new DbParamters();
            pm.CommandType = CommandType.StoredProcedure;
            pm.CommandText = "Proc_Personnel_Train_JoinUpdate";
            pm.ProcParamters = "@IID,@TrainGrade,@OtherAppraise,@FreeDate,@HowMuch";
            pm.Add("IID", tbPersonnelTrain.IID, SqlDbType.BigInt);
            pm.Add("TrainGrade", tbPersonnelTrain.TrainGrade, 50);
            pm.Add("OtherAppraise", tbPersonnelTrain.OtherAppraise, 100);
            pm.Add("FreeDate", tbPersonnelTrain.FreeDate, 100);
            pm.Add("HowMuch",  tbPersonnelTrain.HowMuch, 100);
 
            DAccess.Excute(pm);
            this.Dispose();
 
        }


        /// <summary>
        /// Only Item.TrainCourseCode and strAppraiseType reach Proc_Personnel_Train_Analyse, so the
        /// other fields of Item do not change the result.
        /// </summary>
        public System.Data.DataTable Personnel_Train_Analyse(ref TbPersonnelTrain Item, string strAppraiseType) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            RDAItem.Item = Item;
            DbParamters pm = new DbParamters();
            pm.CommandType = CommandType.StoredProcedure;
            pm.CommandText = "Proc_Personnel_Train_Analyse";
            pm.ProcParamters = "@TrainCourseCode,@AppraiseType";
            pm.Add("TrainCourseCode", Item.TrainCourseCode, SqlDbType.UniqueIdentifier);
            pm.Add("AppraiseType", strAppraiseType, SqlDbType.NVarChar);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        public DataTable Personnel_TrainCard_Filter(ref TbPersonnelTrain Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrain RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrain();
            RDAItem.Item = Item;
            DbParamters pm = new DbParamters();
            pm.CommandText = "Proc_Personnel_TrainCard_Filter";
            pm.CommandType = CommandType.StoredProcedure;
            pm.ProcParamters = "@SQLEx";
            // The caller's Item.SQLEx text goes to Proc_Personnel_TrainCard_Filter as one NVarChar
            // parameter. How it is applied is decided inside that procedure.
            pm.Add("SQLEx", Item.SQLEx, SqlDbType.NVarChar);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        public DataTable Personnel_TrainCard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_TrainCard_FilterAll";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "TrainCourseCode";
            //用呼叫方式0或子查询方式1
            int useMethod = 0;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "TrainCourseCode";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // SQLEx is appended after one space and becomes the whole condition for
            // view_Personnel_TrainCard_FilterAll.
            sqlWhere += SQLEx;
            // The view is keyed and sorted on TrainCourseCode. Counts is filled before pageCount.
            dt = GetProcCutPages(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;

        }



    }
}
