/*
 * Lists, saves and deletes service personnel for one community, taking all parameters from the
 * first row of a DataTable. Operate dispatches on OpType. List pages through
 * view_HSPR_ServPerson_Filter with optional partial-match filters. Save routes to Edit or Insert
 * from the row's own OpType column, and both map the row to a TbHSPRServPerson for a VelneRo call.
 * Unmatched operations return an empty string.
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
    public class ServicePerson : PubInfo
    {
        #region 小区配套——物业管理
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = string.Empty;
            switch (OpType)
            {
                case "List": //服务人员列表
                    strResult = List(Data);
                    break;
                case "Save"://保存
                    strResult = Save(Data);
                    break;
                case "Del"://删除
                    strResult = Del(Data);
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strwhere = string.Empty;
            // An empty table throws at Rows[0], and a blank CommID returns "false" without
            // querying.
            if (aRow["CommID"].ToString() == "")
            {
                return "false";
            }
            //小区
            strwhere += " AND CommID=" + AppGlobal.StrToLong(aRow["CommID"].ToString());
            //标识
            if (aRow["PersonSign"] != null && aRow["PersonSign"].ToString() != "")
            {
                strwhere += " AND PersonSign like '%" + AppGlobal.ChkStr(aRow["PersonSign"].ToString()) + "%'";
            }
            //名称
            if (aRow["PersonName"] != null && aRow["PersonName"].ToString() != "")
            {
                strwhere += " AND PersonName like '%" + AppGlobal.ChkStr(aRow["PersonName"].ToString()) + "%'";
            }
            //联系方式
            if (aRow["Tel"] != null && aRow["Tel"].ToString() != "")
            {
                strwhere += " AND Tel like '%" + AppGlobal.ChkStr(aRow["Tel"].ToString()) + "%'";
            }

            int pageCount, dataCount;
            // page and rows must convert to Int32. The results are ordered by PersonID with flag
            // 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount,
                strwhere.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()),
                "PersonID", 1, "view_HSPR_ServPerson_Filter", "PersonID");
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
            // This OpType column is distinct from Operate's argument; a value other than "edit" or
            // "insert" writes nothing and returns the empty string.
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
            TbHSPRServPerson aModel = new TbHSPRServPerson();
            // ToModel runs before the try, so mapping errors propagate; only failures of the
            // update call return the "false:" message.
            aModel = BaseModel<TbHSPRServPerson>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_ServPerson_Base_Update(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:保存服务人员信息失败";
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
            TbHSPRServPerson aModel = new TbHSPRServPerson();
            aModel = BaseModel<TbHSPRServPerson>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_ServPerson_Base_Insert(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:新增服务人员信息失败";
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
            // An empty or non-numeric PersonID makes Convert.ToInt64 throw. With no try here, that
            // error or a failed delete reaches the caller instead of becoming "false".
            velneRo.HSPR_ServPerson_Base_Delete(Convert.ToInt64(aRow["PersonID"].ToString()));

            return "true";
        }
        #endregion
    }
}
