/*
 * Builds the DbParamters set for every stored procedure that works on the TbDocumentBaseInfo
 * record in Item, the main document row. SQLParamters chooses a procedure name and an ordered
 * @-name list from many operations. These include plain insert, update, delete and filter,
 * receive-draft and send-draft insert and update, a state-only update, document-type updates and
 * DeleteAll. It then adds the whole item field by field, so one filled item serves every
 * operation. For Filter, GetFilterFields reads the same item to build the condition text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.Document;

namespace RuleDataAchieve.Document
{
    /// <summary>
    ///	RDADocumentBaseInfo 的规则存储。
    /// </summary>
    public class RDADocumentBaseInfo
    {
        /// <summary>
        /// DBComTables.Document.TbDocumentBaseInfo 的实例对象
        /// </summary>
        private TbDocumentBaseInfo mItem;

        /// <summary>
        /// 类 RDADocumentBaseInfo 的构造函数
        /// </summary>
        public RDADocumentBaseInfo()
        {
            // With the item created up front, SQLParamters can be called straight after
            // construction. Fields the caller never sets keep the item's default values.
            this.Item = new TbDocumentBaseInfo();
        }

        /// <summary>
        /// DBComTables.Document.TbDocumentBaseInfo 的实例对象（获取或设置）
        /// </summary>
        public TbDocumentBaseInfo Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 获取数据库存储参数集合

        /// <summary>
        /// 获取数据库存储参数集合
        /// </summary>
        /// <param name="Type">增加、修改 或 删除</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQL = new StringBuilder("");
            DbParamters mPara = new DbParamters();
            string mFilter = "";

            // Every case keys on DocBaseInfoCode, and each @-name it lists has a matching Add
            // after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_Document_BaseInfo_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share this list of 30 names. It includes Memo, but not
                    // DrafDate, BurdenMan or DocumentTypeCode, which only the draft operations
                    // below pass.
                    mPara.ProcParamters = "@DocBaseInfoCode,@DocType,@ComeType,@EnrolCode,@FileCode,@Title,@FileType,@SecretLevel,@FullDate,@PageNum,@SortCode,@ElectronCode,@FlowDegree,@Motif,@FrontUnit,@DrafMan,@MeetUnit,@MeetMan,@CheckMan,@SignMan,@DispDate,@DispNum,@MainUnit,@CopyUnit,@ProofMan,@PrintMan,@FormerPlace,@Memo,@Content,@DocState";
                    break;


                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_Document_BaseInfo_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocBaseInfoCode,@DocType,@ComeType,@EnrolCode,@FileCode,@Title,@FileType,@SecretLevel,@FullDate,@PageNum,@SortCode,@ElectronCode,@FlowDegree,@Motif,@FrontUnit,@DrafMan,@MeetUnit,@MeetMan,@CheckMan,@SignMan,@DispDate,@DispNum,@MainUnit,@CopyUnit,@ProofMan,@PrintMan,@FormerPlace,@Memo,@Content,@DocState";
                    break;

                 case DbParamtersEnum.UpdateType:
                    mPara.CommandText = "Proc_Document_BaseInfo_UpdateType";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // UpdateType sends only the document key, while UpdateDocType below sends the
                    // key with DocumentTypeCode and DocType.
                    mPara.ProcParamters = "@DocBaseInfoCode";
                    break;

                 case DbParamtersEnum.UpdateDocType:
                    mPara.CommandText = "Proc_Document_BaseInfo_UpdateDocType";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocBaseInfoCode,@DocumentTypeCode,@DocType";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_Document_BaseInfo_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocBaseInfoCode";
                    break;

                case DbParamtersEnum.DeleteAll:
                    // DeleteAll calls a procedure from the workflow group, not the
                    // Document_BaseInfo one, but it is still keyed by DocBaseInfoCode alone.
                    mPara.CommandText = "Proc_WorkFlow_DocumentAll_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocBaseInfoCode";
                    break;


                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_Document_BaseInfo_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    // Only Filter adds SQLEx, which is sized 1000 and placed before the field
                    // parameters.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.DocAcceptDraftBaseInfoInsert:
                    mPara.CommandText = "Proc_Document_BaseInfo_AcceptDraftInsert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // The receive-draft insert takes 21 names, including DrafDate, BurdenMan and
                    // DocumentTypeCode, and omits the send-side unit and signer fields. The list
                    // string carries spaces after most commas.
                    mPara.ProcParamters = "@DocBaseInfoCode, @DocType, @ComeType, @EnrolCode, @FileCode, @Title," +
                        "@FileType, @SecretLevel, @FullDate, @PageNum, @SortCode, @ElectronCode, @FlowDegree, @Motif, @DrafMan, @DrafDate, @BurdenMan," +
                        "@FormerPlace, @Content, @DocState,@DocumentTypeCode";
                    break;
                case DbParamtersEnum.DocAcceptDraftBaseInfoUpdate:
                    mPara.CommandText = "Proc_Document_BaseInfo_AcceptDraftUpdate";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // The receive-draft update takes the insert list minus DocType and DocState,
                    // so these two cannot be changed through this operation.
                    mPara.ProcParamters = "@DocBaseInfoCode, @ComeType, @EnrolCode, @FileCode, @Title," +
                        "@FileType, @SecretLevel, @FullDate, @PageNum, @SortCode, @ElectronCode, @FlowDegree, @Motif, @DrafMan, @DrafDate, @BurdenMan," +
                        "@FormerPlace, @Content,@DocumentTypeCode";
                    break;
                case DbParamtersEnum.DocUpdateState:
                    mPara.CommandText = "Proc_Document_BaseInfo_UpdateState";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // A state change passes only the key and DocState. The caller fills just those
                    // two fields.
                    mPara.ProcParamters = "@DocBaseInfoCode, @DocState";
                    break;

                case DbParamtersEnum.DocSendDraftBaseInfoInsert:
                    mPara.CommandText = "Proc_Document_BaseInfo_SendDraftInsert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // The send-draft insert takes 30 names. It adds the send-side units, signers
                    // and dispatch fields to the draft fields but does not take BurdenMan.
                    mPara.ProcParamters = "@DocBaseInfoCode, @DocType, @EnrolCode, @FileCode, @Title, @FileType," +
                        "@SecretLevel, @FullDate, @PageNum, @SortCode, @ElectronCode, @FlowDegree," +
                        "@Motif, @DrafMan, @DrafDate, @Content, @DocState, @FrontUnit, @MeetUnit," +
                        "@MeetMan, @CheckMan, @SignMan, @DispDate, @DispNum, @MainUnit," +
                        "@CopyUnit, @ProofMan, @PrintMan, @FormerPlace,@DocumentTypeCode";
                    break;
                case DbParamtersEnum.DocSendDraftBaseInfoUpdate:
                    mPara.CommandText = "Proc_Document_BaseInfo_SendDraftUpdate";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // The send-draft update again drops DocType and DocState compared with its
                    // insert.
                    mPara.ProcParamters = "@DocBaseInfoCode, @EnrolCode, @FileCode, @Title, @FileType," +
                        "@SecretLevel, @FullDate, @PageNum, @SortCode, @ElectronCode, @FlowDegree," +
                        "@Motif, @DrafMan, @DrafDate, @Content , @FrontUnit, @MeetUnit,@MeetMan, @CheckMan, @SignMan, @DispDate, @DispNum, @MainUnit," +
                         "@CopyUnit, @ProofMan, @PrintMan, @FormerPlace,@DocumentTypeCode";
                    break;

                case DbParamtersEnum.UpdateState:
                    break;

                case DbParamtersEnum.UpdateView:
                    break;
                case DbParamtersEnum.UpdateDown:
                    break;
                case DbParamtersEnum.WorkFlowInstDispose:
                    break;
                case DbParamtersEnum.WorkFlowDisposeTrans:
                    break;
                case DbParamtersEnum.CommWorkUpdateState:
                    break;
                case DbParamtersEnum.OAWorkFlowUpdate:
                    break;

            }

            // Every field is added regardless of which operation was chosen. The type codes go as
            // uniqueidentifiers, and the dates go as SmallDateTime, which keeps only minute
            // precision, so seconds are rounded.
            mPara.Add("DocBaseInfoCode", Item.DocBaseInfoCode, SqlDbType.UniqueIdentifier);
            mPara.Add("DocType", Item.DocType, SqlDbType.SmallInt);
            mPara.Add("ComeType", Item.ComeType, SqlDbType.UniqueIdentifier);
            mPara.Add("EnrolCode", Item.EnrolCode, 30);
            mPara.Add("FileCode", Item.FileCode, 30);
            mPara.Add("Title", Item.Title, 200);
            mPara.Add("FileType", Item.FileType, SqlDbType.UniqueIdentifier);
            mPara.Add("SecretLevel", Item.SecretLevel, SqlDbType.UniqueIdentifier);
            mPara.Add("FullDate", Item.FullDate, SqlDbType.SmallDateTime);
            mPara.Add("PageNum", Item.PageNum, SqlDbType.SmallInt);
            mPara.Add("SortCode", Item.SortCode, 30);
            mPara.Add("ElectronCode", Item.ElectronCode, 30);
            mPara.Add("FlowDegree", Item.FlowDegree, SqlDbType.UniqueIdentifier);
            // Motif, BurdenMan, Memo and Content go as NText with no length given. The short text
            // fields carry column lengths of 20 to 200.
            mPara.Add("Motif", Item.Motif, SqlDbType.NText);
            mPara.Add("FrontUnit", Item.FrontUnit, 200);
            mPara.Add("DrafMan", Item.DrafMan, 20);
            mPara.Add("DrafDate", Item.DrafDate, SqlDbType.SmallDateTime);
            mPara.Add("MeetUnit", Item.MeetUnit, 200);
            mPara.Add("MeetMan", Item.MeetMan, 200);
            mPara.Add("CheckMan", Item.CheckMan, 200);
            mPara.Add("SignMan", Item.SignMan, 200);
            mPara.Add("DispDate", Item.DispDate, SqlDbType.SmallDateTime);
            mPara.Add("DispNum", Item.DispNum, SqlDbType.SmallInt);
            mPara.Add("MainUnit", Item.MainUnit, 200);
            mPara.Add("CopyUnit", Item.CopyUnit, 200);
            mPara.Add("ProofMan", Item.ProofMan, 200);
            mPara.Add("PrintMan", Item.PrintMan, 200);
            mPara.Add("FormerPlace", Item.FormerPlace, 100);
            mPara.Add("BurdenMan", Item.BurdenMan, SqlDbType.NText);
            mPara.Add("Memo", Item.Memo, SqlDbType.NText);
            mPara.Add("Content", Item.Content, SqlDbType.NText);
            mPara.Add("DocState", Item.DocState, SqlDbType.SmallInt);
            mPara.Add("CutID", Item.CutID, SqlDbType.BigInt);
            // DocumentTypeCode is text sized 100, while ComeType, FileType and the other type
            // fields above are uniqueidentifiers.
            mPara.Add("DocumentTypeCode", Item.DocumentTypeCode, 100);

            return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // When DocBaseInfoCode is not null, its text form is quoted with any single quotes
            // doubled, giving " And DocBaseInfoCode='...'" ahead of the SQLEx text.
            if (mItem.DocBaseInfoCode!=null )
            {
                mSQL.Append(" And DocBaseInfoCode='" + mItem.DocBaseInfoCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after the key clause as written. With neither set, the filter
                // text is empty.
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
