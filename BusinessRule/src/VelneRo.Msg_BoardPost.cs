/*
 * Manages message-board posts. Insert, update, delete and filter go through an RDAMsgBoardPost
 * builder that converts a TbMsgBoardPost item into a DbParamters command for DAccess. A separate
 * method flags a single post as read through its own stored procedure. The base methods and the
 * read flag call Dispose() on this instance. Paging hands fixed view and ordering settings to
 * GetProcCutPages without disposing.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Msg_BoardPost
        #region Msg_BoardPost_Base  

        public void Msg_BoardPost_Base_Insert(ref DBComTables.Sys.TbMsgBoardPost Item)
        {
            RuleDataAchieve.Sys.RDAMsgBoardPost RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardPost();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Insert);


            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void Msg_BoardPost_Base_Update(ref DBComTables.Sys.TbMsgBoardPost Item)
        {
            RuleDataAchieve.Sys.RDAMsgBoardPost RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardPost();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void Msg_BoardPost_Base_Delete(System.Int64 PostID)
        {
            RuleDataAchieve.Sys.RDAMsgBoardPost RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardPost();
            // The builder's existing Item gets only PostID, which alone keys the delete.
            RDAObj.Item.PostID = PostID;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public DataTable Msg_BoardPost_Base_Filter(ref DBComTables.Sys.TbMsgBoardPost Item)
        {

            RuleDataAchieve.Sys.RDAMsgBoardPost RDAObj = new RuleDataAchieve.Sys.RDAMsgBoardPost();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        #endregion

        /// <summary>
        /// Newest PostID first. GetProcCutPages fills Counts before pageCount and takes PageSize
        /// before PageNo, the reverse of this method's order.
        /// </summary>
        public DataTable Msg_BoardPost_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_Msg_BoardPost_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "PostID";//排序的主关键字
            int OrderType = 1;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "PostID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            // The caller's condition is appended after one space, so "abc" is sent as " abc".
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }

        public void Msg_BoardPost_UpdateRead(System.Int64 PostID) 
        {
            // The flag is fixed at 1 and sent as SmallInt, so this method can only set a post to
            // read, never clear it.
            int IsRead = 1;
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_Msg_BoardPost_UpdateRead";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@PostID,@IsRead";
            DPStrc.Add("PostID", PostID, SqlDbType.BigInt);
            DPStrc.Add("IsRead", IsRead, SqlDbType.SmallInt);
            DAccess.Excute(DPStrc);
            Dispose();
        }

    }
    #endregion
}
