/*
 * Maps an incoming-document registration row, held in Item, to a stored-procedure call
 * description. Here the key is IncomingId rather than InfoId, and the procedure names carry a Tb_
 * prefix, with an _ADD suffix for insert. SQLParamters sets the procedure and the parameter list
 * per operation, then adds all sixteen column values. For Filter it also adds SQLEx, which
 * GetFilterFields copies from Item.SQLEx.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_IncomingDocument(收文登记表)
    /// </summary>
    public class RDAOAPublicWorkIncomingDocument
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields; the constructor fills it so the Add
        /// calls can read it.
        /// </summary>
        private TbOAPublicWorkIncomingDocument mItem;

        public RDAOAPublicWorkIncomingDocument()
        {
            Item = new TbOAPublicWorkIncomingDocument();
        }

        public TbOAPublicWorkIncomingDocument Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// A null Item makes the column Add calls throw.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert lists fifteen names without @IncomingId; Update lists the same fifteen
                // preceded by @IncomingId, and Delete uses only @IncomingId.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_Tb_OAPublicWork_IncomingDocument_ADD";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserName,@FileCode,@FileTitle,@DispatchUnits,@DispatchTime,@FileNumber,@IncomingTime,@FileSecret,@Nervous,@IncomingNumber,@FileType,@DocumentUrl,@AnnexPages,@HandleOpinions";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_Tb_OAPublicWork_IncomingDocument_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@IncomingId,@Tb_WorkFlow_FlowSort_InfoId,@UserName,@FileCode,@FileTitle,@DispatchUnits,@DispatchTime,@FileNumber,@IncomingTime,@FileSecret,@Nervous,@IncomingNumber,@FileType,@DocumentUrl,@AnnexPages,@HandleOpinions";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_Tb_OAPublicWork_IncomingDocument_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@IncomingId";
                    break;
                // SQLEx is added before the column parameters, and only for Filter.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_Tb_OAPublicWork_IncomingDocument_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState sets no procedure, so only the column parameters are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All sixteen columns are added for every Type, IncomingId included even on insert.
            // AnnexPages goes as Int and the two times as DateTime.
            para.Add("IncomingId", Item.IncomingId, SqlDbType.Int);
            para.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            para.Add("UserName", Item.UserName, 20);
            para.Add("FileCode", Item.FileCode, 100);
            para.Add("FileTitle", Item.FileTitle, 100);
            para.Add("DispatchUnits", Item.DispatchUnits, 500);
            para.Add("DispatchTime", Item.DispatchTime, SqlDbType.DateTime);
            para.Add("FileNumber", Item.FileNumber, 50);
            para.Add("IncomingTime", Item.IncomingTime, SqlDbType.DateTime);
            para.Add("FileSecret", Item.FileSecret, 20);
            para.Add("Nervous", Item.Nervous, 20);
            para.Add("IncomingNumber", Item.IncomingNumber, 500);
            para.Add("FileType", Item.FileType, 100);
            para.Add("DocumentUrl", Item.DocumentUrl, 2000);
            para.Add("AnnexPages", Item.AnnexPages, SqlDbType.Int);
            para.Add("HandleOpinions", Item.HandleOpinions, 500);
            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A null SQLEx gives an empty string, so the SQLEx parameter always receives a string
            // value.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
