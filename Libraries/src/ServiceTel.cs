/*
 * Manages a community's service phone entries and the common info types that classify them, with
 * all request parameters read from the first row of a DataTable. Operate dispatches six
 * operations. List and TypeList page through their views into EasyUI grid JSON. Save routes to
 * Edit or Insert by the row's OpType column, and both map the row to TbHSPRCommunityInfo before
 * overwriting InfoSource. SaveType always inserts a TbCommonCommonInfoType. Del and DelType remove
 * a phone entry or a type. Unmatched operations return an empty string.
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
using DBComTables.Common;
using BusinessRule;
using KernelDev;
using Common;

namespace Libraries
{
    /// <summary>
    /// With no access modifier this class is internal to its assembly, unlike the public handlers
    /// beside it.
    /// </summary>
    class ServiceTel : PubInfo
    {
        #region 服务电话
        /// <summary>
        /// 服务电话
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = string.Empty;
            switch (OpType)
            {
                case "List"://服务电话
                    strResult = List(Data);
                    break;
                case "Save":
                    strResult = Save(Data);
                    break;
                case "Del":
                    strResult = Del(Data);
                    break;
                // The type operations act on common info types rather than phone entries; types
                // can be inserted or deleted, but there is no edit path for them.
                case "TypeList"://电话类型列表
                    strResult = TelTypeList(Data);
                    break;
                case "SaveType":
                    strResult = SaveType(Data);
                    break;
                case "DelType":
                    strResult = DelType(Data);
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 服务电话列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strwhere = string.Empty;
            // Only a non-empty CommID is required, and no other filter is added, so a page holds
            // every phone entry of that community.
            if (aRow["CommID"].ToString() == "")
            {
                return "false";
            }
            strwhere += " AND CommID=" + AppGlobal.StrToLong(aRow["CommID"].ToString());
            int pageCount, dataCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount,
                strwhere.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()),
                "InfoID", 1, "view_Tb_HSPR_CommunityInfo_filter_CommServiceTel", "InfoID");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        /// <summary>
        /// 电话类型
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TelTypeList(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strwhere = string.Empty;
            // Both OrganCode and Type columns must exist. Neither is skipped when empty, so an
            // empty Type still filters on Type=''.
            strwhere += " AND OrganCode=" + AppGlobal.StrToLong(aRow["OrganCode"].ToString());
            strwhere += " AND Type='" + AppGlobal.ChkStr(aRow["Type"].ToString()) + "' ";
            int pageCount, dataCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount,
                strwhere.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()),
                "TypeCode", 1, "view_Common_CommonInfoType_Filter", "TypeCode");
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
            // This OpType column is separate from Operate's argument; any other value leaves the
            // result empty.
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
            TbHSPRCommunityInfo aModel = new TbHSPRCommunityInfo();
            aModel = BaseModel<TbHSPRCommunityInfo>.ToModel(aRow);
            try
            {
                // After mapping, InfoSource is overwritten with selTypeName. Because this is
                // inside the try, a missing selTypeName column returns the failure message.
                aModel.InfoSource = aRow["selTypeName"].ToString();
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_CommunityInfo_Update(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:保存服务电话失败";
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
            TbHSPRCommunityInfo aModel = new TbHSPRCommunityInfo();
            aModel = BaseModel<TbHSPRCommunityInfo>.ToModel(aRow);
            // Insert has no try, so a missing selTypeName column or a failed insert throws to the
            // caller instead of returning a "false:" string.
            aModel.InfoSource = aRow["selTypeName"].ToString();
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            velneRo.HSPR_CommunityInfo_Insert(ref aModel);

            return "true";
        }
        /// <summary>
        /// 保存类型
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveType(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            TbCommonCommonInfoType aModel = new TbCommonCommonInfoType();
            aModel = BaseModel<TbCommonCommonInfoType>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                // Every SaveType call inserts, passing false as the second argument. A failure
                // here returns the "false:" message, but errors from ToModel above still
                // propagate.
                velneRo.Common_CommonInfoType_Base_Insert(ref aModel, false);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:新增服务电话类型失败";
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
            // InfoID is passed in its string form. With no try, a missing column or a failed
            // delete propagates.
            velneRo.HSPR_CommunityInfo_Delete(aRow["InfoID"].ToString());

            return "true";
        }
        /// <summary>
        /// 删除 类型
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DelType(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Both TypeCode and Type from the row go to the delete. "true" is returned only when
            // the call completes without throwing.
            velneRo.Common_CommonInfoType_Base_Delete(aRow["TypeCode"].ToString(),aRow["Type"].ToString());
            
            return "true";
        }
        #endregion
    }
}
