/*
 * Manages message-board hints. Insert, update, delete and filter go through an RDAMsgBoardHint
 * builder that turns a TbMsgBoardHint item into a DbParamters command. Two further methods call
 * stored procedures directly, one marking a hint by its HintID and one creating a post from a
 * subject and content. DAccess runs each command, and every method except paging calls Dispose()
 * on this instance afterwards.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Msg_BoardHint
        #region Msg_BoardHint_Base  

        public void Msg_BoardHint_Base_Insert(ref DBComTables.Sys.TbMsgBoardHint Item)
        {
            RuleDataAchieve.Sys.RDAMsgBoardHint RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardHint();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Insert);


            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void Msg_BoardHint_Base_Update(ref DBComTables.Sys.TbMsgBoardHint Item)
        {
            RuleDataAchieve.Sys.RDAMsgBoardHint RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardHint();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void Msg_BoardHint_Base_Delete(System.Int64 HintID)
        {
            RuleDataAchieve.Sys.RDAMsgBoardHint RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardHint();
            // Only HintID is set, on the Item the builder already holds, so deletion is keyed on
            // that value alone.
            RDAObj.Item.HintID = HintID;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public DataTable Msg_BoardHint_Base_Filter(ref DBComTables.Sys.TbMsgBoardHint Item)
        {

            RuleDataAchieve.Sys.RDAMsgBoardHint RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardHint();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        #endregion

        /// <summary>
        /// Lists hints newest HintID first. The out values come from GetProcCutPages, which orders
        /// them Counts then pageCount and takes PageSize before PageNo.
        /// </summary>
        public DataTable Msg_BoardHint_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_Msg_BoardHint_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "HintID";//排序的主关键字
            int OrderType = 1;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "HintID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            // One space precedes the caller's condition: "abc" becomes " abc", and null becomes "
            // ".
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }

        /// <summary>
        /// Sends only HintID as BigInt to Proc_Msg_BoardHint_UpdateRun. Any change this makes is
        /// decided inside that procedure.
        /// </summary>
        public void Msg_BoardHint_UpdateRun(System.Int64 HintID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_Msg_BoardHint_UpdateRun";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@HintID";
            DPStrc.Add("HintID", HintID, SqlDbType.BigInt);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        /// <summary>
        /// Creates a post from plain values rather than a TbMsgBoardHint item, so it bypasses the
        /// builder used by the base methods.
        /// </summary>
        public void Msg_BoardHint_InsPost(System.Int32 CommID,System.Int32 HintObj,System.String Subject,System.String Content) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_Msg_BoardHint_InsPost";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@HintObj,@Subject,@Content";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            // HintObj is an Int32 but is bound as SmallInt, so it must lie within -32768 to 32767.
            DPStrc.Add("HintObj", HintObj, SqlDbType.SmallInt);
            DPStrc.Add("Subject", Subject, 200);
            DPStrc.Add("Content", Content, 600);
            DAccess.Excute(DPStrc);
            Dispose();
        }

    }
    #endregion
}
