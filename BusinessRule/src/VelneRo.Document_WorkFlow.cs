/*
 * Turns workflow, document and OA work-record operations into database calls for the VelneRo
 * partial class. Most methods fill an RDA adapter's Item, ask it for a DbParamters built for one
 * DbParamtersEnum action, pass that to DAccess.Excute or DAccess.DataTable, and often call Dispose
 * afterwards. The rest build a DbParamters by hand for a named stored procedure. The draft methods
 * chain single-record calls in a fixed order: the main record first, then, on update, a delete
 * keyed by the main record's code, then one insert per supplied attachment. Each paging method
 * passes a view or table name, sort settings and a caller condition prefixed with a space to
 * GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Document;
using RuleDataAchieve.OAPublicWork;
using RuleDataAchieve.WorkFlow;
using DBComTables.Document;
using DBComTables.OAPublicWork;
using DBComTables.WorkFlow;

namespace BusinessRule
{
    public partial class VelneRo
    {   
        #region 公文事务流转、公文分解、公文事务

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="GeneralMainItem"></param>
        /// <param name="AdjunctItems"></param>
        public void WorkFlowGeneralMainDraft_FlatToCorp_Insert(ref TbWorkFlowGeneralMain GeneralMainItem, ref TbWorkFlowGeneralAdjunct[] AdjunctItems)
        {
            // The main record is written before any attachment, so an exception here means no
            // attachment insert is attempted. Unlike WorkFlowGeneralMainDraftInsert, WorkState is
            // not set, so the caller's value is stored unchanged.
            WorkFlow_GeneralMain_Base_Insert(ref GeneralMainItem);

            // A null array saves the main record alone. An empty array gives the same result,
            // because the loop body never runs.
            if (AdjunctItems != null)
            {
                foreach (TbWorkFlowGeneralAdjunct Adjunct in AdjunctItems)
                {
                    // Adjunct is a foreach iteration variable, which C# does not allow to be
                    // passed by ref, so this insert takes its item by value. The code does not
                    // copy GeneralMainItem.GeneralMainCode onto the attachment; each one is stored
                    // exactly as the caller built it.
                    WorkFlow_GeneralAdjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 公文草稿新增
        /// </summary>
        /// <param name="GeneralMainItem"></param>
        /// <param name="AdjunctItems"></param>
        public void WorkFlowGeneralMainDraftInsert(ref TbWorkFlowGeneralMain GeneralMainItem, ref TbWorkFlowGeneralAdjunct[] AdjunctItems)
        {
            // Forces WorkState to 1 before the insert, overriding whatever the caller set. Because
            // the parameter is ref, the caller's variable also holds 1 after the call returns.
            GeneralMainItem.WorkState = 1;

            WorkFlow_GeneralMain_Base_Insert(ref GeneralMainItem);

            if (AdjunctItems != null)
            {
                // Attachments are inserted one call at a time in array order. If one call throws,
                // the ones after it are not attempted.
                foreach (TbWorkFlowGeneralAdjunct Adjunct in AdjunctItems)
                {
                    WorkFlow_GeneralAdjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="GeneralMainItem"></param>
        /// <param name="AdjunctItems"></param>
        public void WorkFlowGeneralMainDraftUpdate(ref TbWorkFlowGeneralMain GeneralMainItem, ref TbWorkFlowGeneralAdjunct[] AdjunctItems)
        {
            // The main record is updated first, so a failure here stops the method before the
            // attachment delete runs.
            WorkFlow_GeneralMain_Base_Update(ref GeneralMainItem);
            // This delete is keyed only by GeneralMainCode and runs after the main update but
            // before the inserts. A null or empty AdjunctItems therefore leaves nothing
            // re-inserted after it. Moving the delete below the loop would place it after the new
            // inserts, not before them.
            WorkFlow_GeneralAdjunct_Base_DeleteMain(GeneralMainItem.GeneralMainCode);

            if (AdjunctItems != null)
            {
                foreach (TbWorkFlowGeneralAdjunct Adjunct in AdjunctItems)
                {
                    WorkFlow_GeneralAdjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 公文参阅
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="GeneralDecomposeCode"></param>
        /// <param name="CorpID"></param>
        public void GeneralMainRefer(string GeneralMainCode, string GeneralDecomposeCode, string CorpID)
        {
            // Built by hand rather than through an RDA adapter: the procedure name, command type
            // and parameters are all set directly here.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralMain_Refer";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters lists the same three names, with @ and in the same order, as the Add
            // calls below. The two are kept in step whenever a parameter is added or renamed.
            Paramters.ProcParamters = "@GeneralMainCode,@GeneralDecomposeCode,@CorpID";
            // Both codes are held here as strings but declared UniqueIdentifier. No parsing or
            // check of their form happens in this method.
            Paramters.Add("GeneralMainCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("CorpID", CorpID, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 删除Other中的前10个
        /// </summary>
        /// <param name="strDisposeMan"></param>
        public void DeleteOther10(string strDisposeMan)
        {

            // Follows the same hand-built pattern, with a single parameter.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralDecompose_DeleteOther10";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@DisposeMan";
            // Uses the Add overload that takes a number where the other calls pass a SqlDbType.
            Paramters.Add("DisposeMan", strDisposeMan, 20);
           
            DAccess.Excute(Paramters);

            // Dispose is reached only after Excute returns; an exception from Excute propagates to
            // the caller before this line.
            Dispose();
           
        }

        /// <summary>
        /// 分解事务分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <returns></returns>
        public DataTable GeneralDecomposeCutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_WorkFlow_GeneralDecompose_Filter";
            string FldName = "*";
            // The primary key (InstTime) and the order field (CutID) differ here; both go to
            // GetProcCutPages as given. Every paging method in this class passes Sort 1 and
            // RecordOption 0.
            string PrimaryKey = "InstTime";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "CutID";
            int RecordOption = 0;

            // Condition becomes one space followed by SQLEx. For example, "and DisposeMan='a'"
            // becomes " and DisposeMan='a'". A null SQLEx concatenates as empty, leaving just " ".
            Condition = " ";
            Condition += SQLEx;

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order. Swapping either pair here would fill
            // the wrong out value or send the wrong page setting.
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;
        }

        /// <summary>
        /// 公文分解结束
        /// </summary>
        /// <param name="GeneralDecomposeCode"></param>
        /// <param name="DisposeResult"></param>
        /// <param name="Memo"></param>
        public void GeneralDecomposeOver(string GeneralDecomposeCode, int DisposeResult, string Memo)
        {
            // Ends a decompose record by procedure call, sending its code, a result and a memo.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralDecompose_Over";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralDecomposeCode,@DisposeResult,@Memo";
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            // The C# int is declared SmallInt, so the value has to fit SQL Server's SmallInt range
            // of -32768 to 32767.
            Paramters.Add("DisposeResult", DisposeResult, System.Data.SqlDbType.SmallInt);
            // Memo is declared NText, so no length limit is set on it in this method.
            Paramters.Add("Memo", Memo, System.Data.SqlDbType.NText);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 公文分解办结
        /// </summary>
        /// <param name="GeneralDecomposeCode"></param>
        /// <param name="DisposeResult"></param>
        /// <param name="Memo"></param>
        public void GeneralDecomposeFinish(string GeneralDecomposeCode, int DisposeResult, string Memo)
        {
            // Same parameters and types as GeneralDecomposeOver; only the procedure name differs.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralDecompose_Finish";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralDecomposeCode,@DisposeResult,@Memo";
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("DisposeResult", DisposeResult, System.Data.SqlDbType.SmallInt);
            Paramters.Add("Memo", Memo, System.Data.SqlDbType.NText);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 公文分解跳转
        /// </summary>
        /// <param name="GeneralDecomposeCode"></param>
        /// <param name="SendMan"></param>
        public void GeneralDecomposeJump(string GeneralDecomposeCode, string SendMan)
        {
            // SendMan goes through the numeric Add overload, the same way DisposeMan does in
            // DeleteOther10.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralDecompose_Jump";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralDecomposeCode,@SendMan";
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("SendMan", SendMan, 20);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 公文事务办结
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="SendMan"></param>
        public void GeneralDecomposeTransFinish(string GeneralMainCode, string SendMan)
        {
            // Keyed by GeneralMainCode, not a decompose code as in the three methods above, with
            // SendMan passed alongside.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralDecompose_TransFinish";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralMainCode,@SendMan";
            Paramters.Add("GeneralMainCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("SendMan", SendMan, 20);
            DAccess.Excute(Paramters);
        }
        #endregion

        #region 工作流办理记录
        /// <summary>
        /// 工作流办理记录-新增
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_Accept_Base_Insert(ref TbWorkFlowAccept Item)
        {
            // A new adapter is created for each call. Item is assigned from the ref parameter, and
            // the adapter's SQLParamters builds the insert request from it.
            RDAWorkFlowAccept DataAchieve = new RDAWorkFlowAccept();
            DataAchieve.Item = Item;

            // The DbParamtersEnum value is the only thing that differs between the insert, update,
            // delete and filter methods in this group.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 工作流办理记录-修改
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_Accept_Base_Update(ref TbWorkFlowAccept Item)
        {
            RDAWorkFlowAccept DataAchieve = new RDAWorkFlowAccept();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 工作流办理记录-删除
        /// </summary>
        /// <param name="InfoID"></param>
        public void WorkFlow_Accept_Base_Delete(long InfoID)
        {
            // The adapter's own Item is used and only InfoID is set on it, so the delete request
            // is built from that key alone. This relies on the adapter exposing a non-null Item
            // right after construction.
            RDAWorkFlowAccept DataAchieve = new RDAWorkFlowAccept();
            DataAchieve.Item.InfoID = InfoID;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 工作流办理记录-查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable WorkFlow_Accept_Base_Filter(ref TbWorkFlowAccept Item)
        {
            RDAWorkFlowAccept DataAchieve = new RDAWorkFlowAccept();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            // The table is captured before Dispose runs and is returned after it.
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }

        /// <summary>
        /// 工作流办理记录-分页
        /// </summary>
        /// <param name="SQLEx">查询语句，目前的格式是 [ key=value] 包含开头空格；对只有左右模糊查询用Like 全模糊查询用 like '%'+key+'%' </param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        public DataTable WorkFlow_Accept_CutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_WorkFlow_Accept_Filter";
            string FldName = "*";
            // Here the primary key and the order field are both InfoID.
            string PrimaryKey = "InfoID";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "InfoID";
            int RecordOption = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;
        }

        #endregion

        #region 普通公文
        #region 基础
        /// <summary>
        /// 新增
        /// </summary>
        public void Document_BaseInfo_Base_Insert(ref TbDocumentBaseInfo Item)
        {
            // Same adapter pattern as the accept records, for document base info.
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Document_BaseInfo_Base_Update(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Document_BaseInfo_Base_Delete(string DocBaseInfoCode)
        {
            // Only DocBaseInfoCode is set on the adapter's fresh Item before the Delete request is
            // built.
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item.DocBaseInfoCode = DocBaseInfoCode;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Document_BaseInfo_All_Delete(string DocBaseInfoCode)
        {
            // Builds the same Delete request, from the same single key, as
            // Document_BaseInfo_Base_Delete.
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item.DocBaseInfoCode = DocBaseInfoCode;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Document_BaseInfo_Base_Filter(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }

        /// <summary>
        /// 更改档案类型
        /// </summary>
        public void Document_BaseInfo_UpdateType(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            // Uses DbParamtersEnum.UpdateType, which is distinct from the UpdateDocType value used
            // by Document_BaseInfo_Expand_UpdateDocType.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.UpdateType);
            DAccess.Excute(Paramters);
        }
        #endregion

        #region 拓张
        /// <summary>
        /// 收文草稿记录新增
        /// </summary>
        public void Document_BaseInfo_Expand_AcceptDraftInsert(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            // Uses the accept-draft insert action rather than the plain Insert.
            // DocumentAcceptDraftInsert calls this method after setting the type and state.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DocAcceptDraftBaseInfoInsert);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 收文草稿记录修改
        /// </summary>
        public void Document_BaseInfo_Expand_AcceptDraftUpdate(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            // The accept-draft update action; DocumentAcceptDraftUpdate calls it before replacing
            // the attachments.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DocAcceptDraftBaseInfoUpdate);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 更改档案类型(扩展)
        /// </summary>
        public void Document_BaseInfo_Expand_UpdateDocType(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.UpdateDocType);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 发文草稿记录新增
        /// </summary>
        public void Document_BaseInfo_Expand_SendDraftInsert(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            // The send-draft insert action, called by DocumentSendDraftInsert after it sets
            // DocType 2.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DocSendDraftBaseInfoInsert);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 发文草稿记录修改
        /// </summary>
        public void Document_BaseInfo_Expand_SendDraftUpdate(ref TbDocumentBaseInfo Item)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            DataAchieve.Item = Item;

            // The send-draft update action, called by DocumentSendDraftUpdate.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DocSendDraftBaseInfoUpdate);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 更改公文流程状态
        /// </summary>
        public void Document_BaseInfo_Expand_UpdateState(string DocBaseInfoCode, int DocState)
        {
            RDADocumentBaseInfo DataAchieve = new RDADocumentBaseInfo();
            // Only the code and the new state are set on a fresh Item, so the state request
            // carries just these two values from this method.
            DataAchieve.Item.DocBaseInfoCode = DocBaseInfoCode;
            DataAchieve.Item.DocState = DocState;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DocUpdateState);
            DAccess.Excute(Paramters);
        }
        #endregion
        #endregion

        #region 普通档案文件
        /// <summary>
        /// 新增
        /// </summary>
        public void Document_Adjunct_Base_Insert(TbDocumentAdjunct Item)
        {
            // Takes its item by value, not by ref, so the foreach loops in the draft methods can
            // pass their iteration variable.
            RDADocumentAdjunct DataAchieve = new RDADocumentAdjunct();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Document_Adjunct_Base_Update(ref TbDocumentAdjunct Item)
        {
            RDADocumentAdjunct DataAchieve = new RDADocumentAdjunct();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Document_Adjunct_Base_Delete(string DocAdjunctCode)
        {
            RDADocumentAdjunct DataAchieve = new RDADocumentAdjunct();
            DataAchieve.Item.DocAdjunctCode = DocAdjunctCode;


            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Document_Adjunct_Base_DeleteMain(string DocBaseInfoCode)
        {
            RDADocumentAdjunct DataAchieve = new RDADocumentAdjunct();
            // Keyed by DocBaseInfoCode. Both draft update methods call this between the base-info
            // update and the attachment inserts.
            DataAchieve.Item.DocBaseInfoCode = DocBaseInfoCode;


            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(Paramters);
        }


        /// <summary>
        /// 查询
        /// </summary>
        public DataTable Document_Adjunct_Base_Filter(ref TbDocumentAdjunct Item)
        {
            RDADocumentAdjunct DataAchieve = new RDADocumentAdjunct();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }
        #endregion

        #region 分页
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <returns></returns>
        public DataTable DocumentBaseInfoCutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_Document_BaseInfo_Filter";
            string FldName = "*";
            // Here the primary key and the order field are both CutID.
            string PrimaryKey = "CutID";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "CutID";
            int RecordOption = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;
        }

        #endregion

        #region 流程实例办理表分页
        /// <summary>
        /// 流程实例办理表-分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <returns></returns>
        public DataTable FlowInstDisposeCutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize, string Type)
        {
            DataTable dt = null;

            string ViewName = "";
            // Type is compared exactly and case-sensitively against "S", "F" and "G", and each
            // match picks a different view. Any other value, null included, leaves ViewName as the
            // empty string it started with, and that value is still passed to GetProcCutPages.
            if (Type == "S")
            {
                ViewName = "VIEW_WorkFlow_FlowInstDispose_OperationS";
            }

            if (Type == "F")
            {
                ViewName = "VIEW_WorkFlow_FlowInstDispose_OperationF";
            }

            if (Type == "G")
            {
                ViewName = "VIEW_WorkFlow_FlowInstDispose_OperationG";
            }

            string FldName = "*";
            // DrafDate is passed as the primary key, with CutID as the order field.
            string PrimaryKey = "DrafDate";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "CutID";
            int RecordOption = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;

        }
        #endregion

        #region 事务参阅发送档案
        /// <summary>
        /// 公文参阅向档案添加
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="GeneralDecomposeCode"></param>
        public void GeneralMainReferAcceptDocument(string GeneralMainCode, string GeneralDecomposeCode)
        {
            // Sends the same two GUID codes as GeneralMainReferDocument; only the procedure name
            // differs.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralMain_Refer_AcceptDocument";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralMainCode,@GeneralDecomposeCode";
            Paramters.Add("GeneralMainCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            DAccess.Excute(Paramters);
        }

        /// <summary>
        /// 公文参阅向发送文件
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="GeneralDecomposeCode"></param>
        public void GeneralMainReferDocument(string GeneralMainCode, string GeneralDecomposeCode)
        {
            // Same parameter pair as GeneralMainReferAcceptDocument, sent to a different
            // procedure.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralMain_Refer_Document";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralMainCode,@GeneralDecomposeCode";
            Paramters.Add("GeneralMainCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("GeneralDecomposeCode", GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            DAccess.Excute(Paramters);
        }


        #endregion

        #region 扩展 新增=箚记条件  修改=箚记条件   保存=拓展  批量删除=拓展

        /// <summary>
        /// 收文草稿新增
        /// </summary>
        /// <param name="BaseInfoItem"></param>
        /// <param name="AdjunctItems"></param>
        public void DocumentAcceptDraftInsert(ref TbDocumentBaseInfo BaseInfoItem, ref TbDocumentAdjunct[] AdjunctItems)
        {
            // Accept drafts get DocType 1, while send drafts get 2 in DocumentSendDraftInsert.
            // Both start with DocState 1. The values are set before the insert, so both the stored
            // record and the caller's object carry them.
            BaseInfoItem.DocType = 1;
            BaseInfoItem.DocState = 1;
            Document_BaseInfo_Expand_AcceptDraftInsert(ref BaseInfoItem);

            if (AdjunctItems != null)
            {
                foreach (TbDocumentAdjunct Adjunct in AdjunctItems)
                {
                    // Attachments are inserted after the base record and in array order. A null
                    // array skips them.
                    Document_Adjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 档案公用修改
        /// </summary>
        /// <param name="BaseInfoItem"></param>
        /// <param name="AdjunctItems"></param>
        public void DocumentAcceptDraftUpdate(ref TbDocumentBaseInfo BaseInfoItem, ref TbDocumentAdjunct[] AdjunctItems)
        {

            // DocType and DocState are not touched here, so the values already in the item are
            // written. The attachment set is then rebuilt through the delete-then-insert sequence.
            Document_BaseInfo_Expand_AcceptDraftUpdate(ref BaseInfoItem);
            Document_Adjunct_Base_DeleteMain(BaseInfoItem.DocBaseInfoCode);

            if (AdjunctItems != null)
            {
                foreach (TbDocumentAdjunct Adjunct in AdjunctItems)
                {
                    Document_Adjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 档案公用（扩展）
        /// </summary>
        /// <param name="BaseInfoItem"></param>
        /// <param name="AdjunctItems"></param>
        public void DocumentSendDraftInsert(ref TbDocumentBaseInfo BaseInfoItem, ref TbDocumentAdjunct[] AdjunctItems)
        {
            // Only DocType differs from the accept draft (2 instead of 1). DocState is again
            // forced to 1.
            BaseInfoItem.DocType = 2;
            BaseInfoItem.DocState = 1;
            Document_BaseInfo_Expand_SendDraftInsert(ref BaseInfoItem);

            if (AdjunctItems != null)
            {
                foreach (TbDocumentAdjunct Adjunct in AdjunctItems)
                {
                    Document_Adjunct_Base_Insert(Adjunct);
                }
            }
        }

        /// <summary>
        /// 档案公用修改
        /// </summary>
        /// <param name="BaseInfoItem"></param>
        /// <param name="AdjunctItems"></param>
        public void DocumentSendDraftUpdate(ref TbDocumentBaseInfo BaseInfoItem, ref TbDocumentAdjunct[] AdjunctItems)
        {
            // Mirrors DocumentAcceptDraftUpdate, using the send-draft update action instead.
            Document_BaseInfo_Expand_SendDraftUpdate(ref BaseInfoItem);
            Document_Adjunct_Base_DeleteMain(BaseInfoItem.DocBaseInfoCode);

            if (AdjunctItems != null)
            {
                foreach (TbDocumentAdjunct Adjunct in AdjunctItems)
                {
                    Document_Adjunct_Base_Insert(Adjunct);
                }
            }
        }


        /// <summary>
        /// 档案公用 存储档案项档案规则时（设置为 已经归档）
        /// </summary>
        /// <param name="DocBaseInfoCode"></param>
        public void DocumentAutoPigeonhole(string DocBaseInfoCode)
        {
            // Single-parameter procedure call keyed by the base info code. No adapter is involved.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_Document_BaseInfo_AutoPigeonhole";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@DocBaseInfoCode";
            Paramters.Add("DocBaseInfoCode", DocBaseInfoCode, System.Data.SqlDbType.UniqueIdentifier);
            DAccess.Excute(Paramters);
        }


        #endregion

        #region 公文事务转流程
        /// <summary>
        /// 公文事务转流程
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="CorpID"></param>
        public bool WorkFlow_GeneralTransfer_SendFlat(string GeneralMainCode, string CorpID)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_WorkFlow_GeneralTransfer_SendFlat";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            // The procedure parameter is named GeneralCode, while the C# argument is
            // GeneralMainCode. The name in ProcParamters and the one in Add match each other, not
            // the argument.
            Paramters.ProcParamters = "@GeneralCode,@CorpID";
            Paramters.Add("GeneralCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            // CorpID goes through the numeric Add overload here, whereas GeneralMainRefer declares
            // it NVarChar.
            Paramters.Add("CorpID", CorpID, 20);


            // Starts true and turns false only when Excute throws.
            bool result = true;

            try
            {
                DAccess.Excute(Paramters);
            }
            catch
            {
                // Any exception type is caught and discarded, so the caller gets false with no
                // detail about the cause.
                result = false;
            }
            finally
            {
                // The finally block makes Dispose run on both the success path and the failure
                // path before the result is returned.
                Dispose();
            }

            return result;
        }

        #endregion

        #region 公文事务转流程快捷转入

        /// <summary>
        /// 公文事务转流程快捷转入 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <returns></returns>
        public DataTable WorkFlow_TransferAccept_CutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_WorkFlow_TransferAccept_Filter";
            string FldName = "*";
            // Here the primary key and the order field are both InfoID.
            string PrimaryKey = "InfoID";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "InfoID";
            int RecordOption = 0;

            // The condition gets the same leading-space prefix as in the other paging methods.
            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;
        }

        /// <summary>
        /// 公文事务转流程快捷转入 查询
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns></returns>
        public DataTable WorkFlow_TransferAccept_Filter(string SQLEx)
        {
           

            DbParamters Paramters = new DbParamters();

            // Unlike the paging methods, SQLEx is sent as a parameter value to the procedure
            // rather than appended to a condition string.
            Paramters.CommandText = "Proc_WorkFlow_TransferAccept_Filter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            // Numeric Add overload again, this time with 1000.
            Paramters.Add("SQLEx", SQLEx, 1000); 

            

            // The returned table is captured before Dispose runs.
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }


        /// <summary>
        /// 公文事务转流程快捷转入  修改状态
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        public void WorkFlow_TransferAccept_UpdateState(string GeneralMainCode)
        {
           
            DbParamters Paramters = new DbParamters();

            // A single GUID parameter; the GeneralMainCode string is passed through with no check.
            Paramters.CommandText = "Proc_WorkFlow_TransferAccept_UpdateState";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@GeneralMainCode";
            Paramters.Add("GeneralMainCode", GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);



            DAccess.Excute(Paramters);

            Dispose();
         
        }


        #endregion

        #region OA公共事务工作记录

        #region 工作记录

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecord_Insert(ref TbOAPublicWorkWorkRecord Item)
        {
            // Same adapter pattern, for the OA work record.
            RDAOAPublicWorkWorkRecord DataAchieve = new RDAOAPublicWorkWorkRecord();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecord_Update(ref TbOAPublicWorkWorkRecord Item)
        {
            RDAOAPublicWorkWorkRecord DataAchieve = new RDAOAPublicWorkWorkRecord();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_WorkRecord_Delete(int InfoId)
        {
            RDAOAPublicWorkWorkRecord DataAchieve = new RDAOAPublicWorkWorkRecord();
            // InfoId is an int here, whereas the accept-record delete takes a long InfoID.
            DataAchieve.Item.InfoId = InfoId;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_WorkRecord_Filter(ref TbOAPublicWorkWorkRecord Item)
        {
            RDAOAPublicWorkWorkRecord DataAchieve = new RDAOAPublicWorkWorkRecord();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="SQLEx">查询语句，目前的格式是 [ key=value] 包含开头空格；对只有左右模糊查询用Like 全模糊查询用 like '%'+key+'%' </param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页面显示记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        public DataTable OAPublicWork_WorkRecord_CutPage(out int pageCount, out Int32 Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // A table name, not a view, is passed where the other paging methods pass a view.
            // WriteDate is the primary key and InfoId the order field.
            string ViewName = "Tb_OAPublicWork_WorkRecord";
            string FldName = "*";
            string PrimaryKey = "WriteDate";
            int Sort = 1;
            string Condition = "";
            string OrderfldName = "InfoId";
            int RecordOption = 0;

            // Same space-prefixed condition as the other paging methods.
            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderfldName, RecordOption);

            return dt;

        }


        #endregion

        #region

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Insert(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            // Same adapter pattern, for the notice-user records tied to work records.
            RDAOAPublicWorkWorkRecordNoticeUser DataAchieve = new RDAOAPublicWorkWorkRecordNoticeUser();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Update(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            RDAOAPublicWorkWorkRecordNoticeUser DataAchieve = new RDAOAPublicWorkWorkRecordNoticeUser();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="UserCode"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Delete(string UserCode)
        {
            RDAOAPublicWorkWorkRecordNoticeUser DataAchieve = new RDAOAPublicWorkWorkRecordNoticeUser();
            // Calling ToString on a string returns the same text. A null UserCode throws
            // NullReferenceException here, before any database call is made.
            DataAchieve.Item.MyUserCode = UserCode.ToString();

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_WorkRecordNoticeUser_Filter(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            RDAOAPublicWorkWorkRecordNoticeUser DataAchieve = new RDAOAPublicWorkWorkRecordNoticeUser();
            DataAchieve.Item = Item;

            // Returns whatever DataTable DAccess produces for the filter request built from the
            // caller's Item.
            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            DataTable Result = DAccess.DataTable(Paramters);

            Dispose();

            return Result;
        }


        #endregion


        #region

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordIdea_Insert(ref TbOAPublicWorkWorkRecordIdea Item)
        {
            // Same adapter pattern, for the idea records tied to work records.
            RDAOAPublicWorkWorkRecordIdea DataAchieve = new RDAOAPublicWorkWorkRecordIdea();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);

            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordIdea_Update(ref TbOAPublicWorkWorkRecordIdea Item)
        {
            RDAOAPublicWorkWorkRecordIdea DataAchieve = new RDAOAPublicWorkWorkRecordIdea();
            DataAchieve.Item = Item;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters);

            Dispose();

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_WorkRecordIdea_Delete(int InfoId)
        {
            RDAOAPublicWorkWorkRecordIdea DataAchieve = new RDAOAPublicWorkWorkRecordIdea();
            // Only InfoId is set on the adapter's fresh Item, so the delete request is built from
            // that key alone.
            DataAchieve.Item.InfoId = InfoId;

            DbParamters Paramters = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);

            Dispose();

        }

        #endregion

        #endregion
    }
}
