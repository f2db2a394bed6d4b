/*
 * Converts the résumé model held in Item into a stored-procedure call description with up to
 * thirty-one named values. SQLParamters chooses the procedure and declared names by operation.
 * Filter obtains its SQLEx condition from GetFilterFields, which reads the same model's JobID and
 * SQLEx. Every column value, from the IDs through contact details to free-text sections and the
 * photo, is then attached regardless of the operation. The caller fills the model first; the only
 * state is this model reference.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Shop_JobReg:求职简历表
    /// </summary>
    public class RDAShopJobReg
    {
        #region 变量声明
        /// <summary>
        /// The single model both methods read. The Item setter replaces the reference without
        /// copying.
        /// </summary>
        private DBComTables.Corp.TbShopJobReg mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Shop_JobReg Tb_Shop_JobReg:求职简历表
        // (
        //    [JobID]      bigint               not null,--记录流水号:0

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Shop_JobReg--构造函数
        /// </summary>
        public RDAShopJobReg()
        {
            // A fresh model so Item can be filled field by field without a prior assignment.
            this.Item = new DBComTables.Corp.TbShopJobReg();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Corp.TbShopJobReg Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        #endregion

        #region 执行SQL语句
        /// <summary>
        /// SQL执行参数
        /// </summary>
        /// <param name="Type">0-插入</param>
        /// <param name="Type">1-修改</param>
        /// <param name="Type">2-删除</param>
        /// <param name="Type">3-过滤</param>
        /// <param name="Type">4-修改数据状态</param>
        /// <param name="Type">5-得到记录最大值</param>
        /// <returns>
        /// DbParamters
        /// </returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters mDbPara = new DbParamters();
            string strFilter = "";

            // Only Insert, Update, Delete and Filter pick a procedure. UpdateState sets nothing,
            // yet control still runs the parameter block.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Shop_JobReg_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // Insert declares thirty names and leaves out @JobID, while Update below
                    // declares thirty-one, starting with @JobID. The key is therefore declared
                    // only for changes to an existing row, though the JobID value is still
                    // attached to the result for Insert.
                    mDbPara.ProcParamters = "@InviID,@CorpSID,@JobsName,@CandidatesName,@Sex,@Birthday,@Height,@Vision,@Diploma,@Specialized,@CLanguage,@WorkingLife,@Hillock,@Area,@Address,@Code,@telePhone,@MobilePhone,@Email,@MainPage,@WorkPlace,@WorkNature,@DutyPost,@TreatmentMon,@Employment,@Education,@Certificate,@Appraisal,@Note,@Photo";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Shop_JobReg_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@JobID,@InviID,@CorpSID,@JobsName,@CandidatesName,@Sex,@Birthday,@Height,@Vision,@Diploma,@Specialized,@CLanguage,@WorkingLife,@Hillock,@Area,@Address,@Code,@telePhone,@MobilePhone,@Email,@MainPage,@WorkPlace,@WorkNature,@DutyPost,@TreatmentMon,@Employment,@Education,@Certificate,@Appraisal,@Note,@Photo";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Shop_JobReg_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // Delete declares only the key, yet all thirty-one values are still attached
                    // below.
                    mDbPara.ProcParamters = "@JobID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Shop_JobReg_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// The condition comes from the current model. Set JobID or SQLEx before
					// calling with Filter.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// This block runs for every Type. Three IDs go as BigInt, Birthday as
						// DateTime, and Height and Code as Int. The other twenty-five pass a
						// number, ranging from 10 for Sex and Vision to 400 for the five free-text
						// sections.
						mDbPara.Add("JobID", this.Item.JobID,SqlDbType.BigInt);
			mDbPara.Add("InviID", this.Item.InviID,SqlDbType.BigInt);
			mDbPara.Add("CorpSID", this.Item.CorpSID,SqlDbType.BigInt);
			mDbPara.Add("JobsName", this.Item.JobsName,50);
			mDbPara.Add("CandidatesName", this.Item.CandidatesName,50);
			mDbPara.Add("Sex", this.Item.Sex,10);
			mDbPara.Add("Birthday", this.Item.Birthday,SqlDbType.DateTime);
			mDbPara.Add("Height", this.Item.Height,SqlDbType.Int);
			mDbPara.Add("Vision", this.Item.Vision,10);
			mDbPara.Add("Diploma", this.Item.Diploma,50);
			mDbPara.Add("Specialized", this.Item.Specialized,50);
			mDbPara.Add("CLanguage", this.Item.CLanguage,50);
			mDbPara.Add("WorkingLife", this.Item.WorkingLife,50);
			mDbPara.Add("Hillock", this.Item.Hillock,50);
			mDbPara.Add("Area", this.Item.Area,50);
			mDbPara.Add("Address", this.Item.Address,200);
			mDbPara.Add("Code", this.Item.Code,SqlDbType.Int);
			mDbPara.Add("telePhone", this.Item.telePhone,50);
			mDbPara.Add("MobilePhone", this.Item.MobilePhone,50);
			mDbPara.Add("Email", this.Item.Email,50);
			mDbPara.Add("MainPage", this.Item.MainPage,200);
			mDbPara.Add("WorkPlace", this.Item.WorkPlace,50);
			mDbPara.Add("WorkNature", this.Item.WorkNature,50);
			mDbPara.Add("DutyPost", this.Item.DutyPost,50);
			mDbPara.Add("TreatmentMon", this.Item.TreatmentMon,50);
			mDbPara.Add("Employment", this.Item.Employment,400);
			mDbPara.Add("Education", this.Item.Education,400);
			mDbPara.Add("Certificate", this.Item.Certificate,400);
			mDbPara.Add("Appraisal", this.Item.Appraisal,400);
			mDbPara.Add("Note", this.Item.Note,400);
			mDbPara.Add("Photo", this.Item.Photo,50);

            #endregion
            return mDbPara;

        }


        #endregion
        //******************** 筛选字段 ********************//
        #region 获取筛选字段
        private string GetFilterFields()
        {
            StringBuilder strReturn = new StringBuilder("");

            //--筛选字段
            if (mItem.JobID != 0)
            {
                // The numeric key is quoted: JobID 120 gives " And JobID='120'". A JobID of 0 adds
                // no clause.
                strReturn.Append(" And JobID='" + mItem.JobID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the key clause without change, so JobID 120 with " And Sex='F'"
                // yields " And JobID='120' And Sex='F'".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Returns "" when JobID is 0 and SQLEx is null.
            return strReturn.ToString();
        }
        #endregion
    }
}
