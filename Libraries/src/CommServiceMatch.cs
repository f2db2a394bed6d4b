/*
 * Handles list, save and delete requests for one community's service-matching records, reading
 * every parameter from the first row of a DataTable. Operate dispatches on OpType. List builds a
 * filter string and pages through view_HSPR_CommunityServiceMatching_Filter into EasyUI grid JSON.
 * Save chooses Edit or Insert from the row's own OpType column, and both map the row to a
 * TbHSPRCommunityServiceMatching for a VelneRo call. Replies are grid JSON, "true", "false", a
 * "false:" message, or an empty string for any unmatched operation.
 */
using System;
using System.Data;
using System.Web;
using ELBELIA.DBUtility;
using Model;
using DapperExtensions;
using System.Collections.Generic;
using System.Transactions;
using Dapper;
using DBComTables;
using DBComTables.TELTEVIA;
using BusinessRule;
using KernelDev;
using Common;

namespace Libraries
{
    public class CommServiceMatch : PubInfo
    {
        #region 小区配套
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = string.Empty;
            switch (OpType)
            {
                case "List"://配套信息列表
                    strResult = List(Data);
                    break;
                case "Save"://保存
                    strResult = Save(Data);
                    break;
                case "Del"://删除
                    strResult = Del(Data);
                    break;
                default:
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 配套列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            // Only the first row is read, so an empty table makes Rows[0] throw. A blank CommID
            // returns "false" without querying, which scopes every page to one community.
            DataRow aRow = Data.Rows[0];
            string strwhere = string.Empty;
            if (aRow["CommID"].ToString() == "")
            {
                return "false";
            }
            // CommID is appended unquoted after AppGlobal.StrToLong, while the text filters below
            // are quoted after AppGlobal.ChkStr. Example: CommID "12" and ScName "Gym" give " AND
            // CommID=12 AND ScName like '%Gym%'", provided both helpers leave those values
            // unchanged.
            strwhere += " AND CommID=" + AppGlobal.StrToLong(aRow["CommID"].ToString());
            //服务单位
            if (aRow["ScType"] != null && aRow["ScType"].ToString() != "" && aRow["ScType"].ToString() != "-1")
            {
                strwhere += " AND ScType='" + AppGlobal.ChkStr(aRow["ScType"].ToString()) + "'";
            }
            //业态
            if (aRow["ScTyCode"] != null && aRow["ScTyCode"].ToString() != "-1")
            {
                // There is no empty-string test here, so an empty ScTyCode still adds " AND
                // ScTyCode=''"; only "-1" skips it.
                strwhere += " AND ScTyCode='" + AppGlobal.ChkStr(aRow["ScTyCode"].ToString()) + "'";
            }
            //名称
            if (aRow["ScName"] != null && aRow["ScName"].ToString() != "" )
            {
                strwhere += " AND ScName like '%" + AppGlobal.ChkStr(aRow["ScName"].ToString()) + "%'";
            }
            //负责人
            if (aRow["ScLinkMan"] != null && aRow["ScLinkMan"].ToString() != "")
            {
                strwhere += " AND ScLinkMan like '%" + AppGlobal.ChkStr(aRow["ScLinkMan"].ToString()) + "%'";
            }
            //联系电话
            if (aRow["ScLinkPhone"] != null && aRow["ScLinkPhone"].ToString() != "")
            {
                strwhere += " AND ScLinkPhone like '%" + AppGlobal.ChkStr(aRow["ScLinkPhone"].ToString()) + "%'";
            }
            int pageCount, dataCount;
            // page and rows must exist and convert to Int32, or Convert throws before any query.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount,
                strwhere.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()),
                "ScID", 1, "view_HSPR_CommunityServiceMatching_Filter", "ScID");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strResult = string.Empty;
            // This OpType column is separate from Operate's argument; any value other than "edit"
            // or "insert" writes nothing and returns the empty string.
            if (aRow["OpType"] != null)
            {
                switch (aRow["OpType"].ToString())
                {
                    case "edit":
                        strResult = Edit(Data);
                        break;
                    case "insert":
                        strResult = Insert(Data);
                        break;
                }
            }
            return strResult;
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Edit(DataTable Data)
        {

            DataRow aRow = Data.Rows[0];
            TbHSPRCommunityServiceMatching aModel = new TbHSPRCommunityServiceMatching();
            // ToModel runs outside the try, so mapping errors reach the caller; only failures of
            // the update call become the "false:" message.
            aModel = BaseModel<TbHSPRCommunityServiceMatching>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_CommunityServiceMatching_Update(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:保存配套信息失败";
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Insert(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            TbHSPRCommunityServiceMatching aModel = new TbHSPRCommunityServiceMatching();
            aModel = BaseModel<TbHSPRCommunityServiceMatching>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_CommunityServiceMatching_Insert(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:新增配套失败";
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Without a try, a missing or non-numeric ScID or a failed delete throws to the caller
            // instead of returning "false".
            velneRo.HSPR_CommunityServiceMatching_Delete(Convert.ToInt64(aRow["ScID"]));

            return "true";
        }
        #endregion
    }
}
