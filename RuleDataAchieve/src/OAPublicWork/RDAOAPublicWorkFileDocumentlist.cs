/*
 * Turns a dispatched-document registration row, held in Item, into a stored-procedure call
 * description. SQLParamters sets the procedure name and parameter list for the chosen operation
 * and then adds all 27 columns of Item every time. For Filter it also adds SQLEx, which
 * GetFilterFields builds from two optional parts: an InfoId condition when InfoId is non-zero,
 * followed by the row's own SQLEx text. Setting Item.InfoId to 0 therefore drops the key condition
 * from a filter.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_FileDocumentlist（发文登记表）
    /// </summary>
    public class RDAOAPublicWorkFileDocumentlist
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields; both methods read the same row.
        /// </summary>
        private TbOAPublicWorkFileDocumentlist mItem;

        public RDAOAPublicWorkFileDocumentlist()
        {
            Item = new TbOAPublicWorkFileDocumentlist();
        }

        public TbOAPublicWorkFileDocumentlist Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// A null Item makes the column Add calls throw; the constructor prevents this unless Item
        /// is later set to null.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert and Update use the same 27-name list, both starting with @InfoId, so
                // InfoId is passed on insert as well.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_FileDocumentlist_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@WorkFlowTypeName,@StartUserName,@FName,@FileCode,@SendCompany,@DraftUserName,@DraftDate,@ThemeWord,@ThemeDate,@FileSecretary,@Urgency,@ComeFileType,@TwoFileType,@FileTypeName,@FilePageSize,@ResponsibilityUserName,@RetentionDate,@ReceCompany,@FileRemark,@FileComRemark,@FileCheckInfo,@FileAddress,@UserCode,@IsRead,@IsDelete,@InstanceInfoId";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_FileDocumentlist_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@WorkFlowTypeName,@StartUserName,@FName,@FileCode,@SendCompany,@DraftUserName,@DraftDate,@ThemeWord,@ThemeDate,@FileSecretary,@Urgency,@ComeFileType,@TwoFileType,@FileTypeName,@FilePageSize,@ResponsibilityUserName,@RetentionDate,@ReceCompany,@FileRemark,@FileComRemark,@FileCheckInfo,@FileAddress,@UserCode,@IsRead,@IsDelete,@InstanceInfoId";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_FileDocumentlist_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId";
                    break;
                // The filter string is computed from the current Item values at call time and
                // added before the column parameters.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_FileDocumentlist_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState sets no procedure, so the returned object holds only the column
                // parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These 27 Add calls run for every Type. FilePageSize, IsRead, IsDelete and
            // InstanceInfoId go as Int, the two dates as DateTime, and the remarks and address
            // fields with 3999.
            para.Add("InfoId", Item.InfoId, SqlDbType.Int);
            para.Add("WorkFlowTypeName", Item.WorkFlowTypeName, 100);
            para.Add("StartUserName", Item.StartUserName, 50);
            para.Add("FName", Item.FName, 1000);
            para.Add("FileCode", Item.FileCode, 100);
            para.Add("SendCompany", Item.SendCompany, 100);
            para.Add("DraftUserName", Item.DraftUserName, 50);
            para.Add("DraftDate", Item.DraftDate, SqlDbType.DateTime);
            para.Add("ThemeWord", Item.ThemeWord, 50);
            para.Add("ThemeDate", Item.ThemeDate, SqlDbType.DateTime);
            para.Add("FileSecretary", Item.FileSecretary, 50);
            para.Add("Urgency", Item.Urgency, 50);
            para.Add("ComeFileType", Item.ComeFileType, 50);
            para.Add("TwoFileType", Item.TwoFileType, 50);
            para.Add("FileTypeName", Item.FileTypeName, 50);
            para.Add("FilePageSize", Item.FilePageSize, SqlDbType.Int);
            para.Add("ResponsibilityUserName", Item.ResponsibilityUserName, 50);
            para.Add("RetentionDate", Item.RetentionDate, 20);
            para.Add("ReceCompany", Item.ReceCompany, 100);
            para.Add("FileRemark", Item.FileRemark, 3999);
            para.Add("FileComRemark", Item.FileComRemark, 3999);
            para.Add("FileCheckInfo", Item.FileCheckInfo, 3999);
            para.Add("FileAddress", Item.FileAddress, 3999);
            para.Add("UserCode", Item.UserCode, 50);
            para.Add("IsRead", Item.IsRead, SqlDbType.Int);
            para.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            para.Add("InstanceInfoId", Item.InstanceInfoId, SqlDbType.Int);

            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Example: InfoId 5 with SQLEx " And IsRead=0" gives " And
            // Tb_OAPublicWork_FileDocumentlist.InfoId='5' And IsRead=0"; InfoId 0 with SQLEx null
            // gives an empty string.
            if (mItem.InfoId != 0)
            {
                // The fragment starts with " And" so the pieces can be joined one after another;
                // the id is written inside quotes and qualified with the table name.
                sb.Append(" And Tb_OAPublicWork_FileDocumentlist.InfoId='" + mItem.InfoId.ToString() + "'");
            }
            // SQLEx is always appended after the InfoId condition, never before it.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
