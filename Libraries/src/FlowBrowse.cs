/*
 * Handles flow records and their attachments, following the same steps as the file-sharing
 * handler. The attachment list is read from FileURL instead of AdjunctFile, DepCode comes from the
 * login instead of the form, and search can also filter by an exact TypeCode. Attachment rows are
 * stored under the type code "1002". search returns a page of view_Common_Flow_Filter as EasyUI
 * grid JSON.
 */
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System;

namespace Libraries
{
    public class FlowBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = "";
            EasyUiTree mTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // An empty Data table throws here, before any operation runs.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            int pageCount, recordCount;
            string nIID = "";
            string txtKeyWord = "";
            //取得IID
            if (Data.Columns.Contains("IID"))
            {
                // The request's IID is used for delete and for re-saving attachments on update. On
                // add it is replaced by the new record's IID.
                nIID = dr["IID"].ToString();
            }
            //取得TITLE
            if (Data.Columns.Contains("Title"))
            {
                txtKeyWord = dr["Title"].ToString();
            }
            //附件列表
            List<UpLoadFileInfo> listFile = new List<UpLoadFileInfo>();
            string filePath = AppGlobal.RoomFilePath + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            //新建
            DBComTables.Common.TbCommonFlow Model = new DBComTables.Common.TbCommonFlow();
            //附件处理
            if (Data.Columns.Contains("FileURL"))
            {
                string filesJson = dr["FileURL"].ToString();

                if (filesJson != "")
                {
                    // The leading character is dropped and the remainder is wrapped as a JSON
                    // array. For example, ",{a}" becomes "[{a}]". An empty FileURL leaves listFile
                    // empty.
                    filesJson = "[" + filesJson.Substring(1, filesJson.Length - 1) + "]";
                    JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                    // Parsing runs outside any try block, so malformed JSON throws to the caller.
                    listFile = jsonSerializer.Deserialize<List<UpLoadFileInfo>>(filesJson);

                    listFile.ForEach(file => {
                        file.FilPath =  file.FilPath;
                        });
                }


            }            
            //赋值
            Model = new DBComTables.Common.TbCommonFlow();
            if (OpType == "add" || OpType == "update")
            {
                Model = BaseModel<DBComTables.Common.TbCommonFlow>.ToModel(dr);
                // DepCode and UserName come from the login session, not the request. The remaining
                // properties are copied from form columns that must all exist, or DataRow throws
                // before the try block.
                Model.DepCode = Bp.LoginDepCode;
                Model.UserName = Bp.LoginUserName;
                Model.TypeCode = dr["TypeCode"].ToString();
                Model.Title = dr["Title"].ToString();
                Model.IssueDate = dr["IssueDate"].ToString();
                Model.ReadDepartCode = dr["HdReadDepart"].ToString();
                Model.ReadDepartName = dr["TxtReadDepart"].ToString();
                Model.ReadUserName =  dr["TxtNoticeUserList"].ToString();
                Model.ReadUserCode =  dr["OperatorTxt"].ToString();
                Model.Content = dr["xxgg"].ToString();
            }
            switch (OpType)
            {
                //添加
                case "add":
                    try
                    {
                        // The ref model's IID after insert becomes the owner key for the
                        // attachments saved next.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_Flow_Base_Insert(ref Model);
                        nIID = Model.IID.ToString();
                        // An exception in SaveAdjunct reports "false" even though the flow insert
                        // call has already returned.
                        SaveAdjunct(nIID, listFile);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //更新
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_Flow_Base_Update(ref Model);
                        // Attachments are rewritten only when FileURL is present and non-empty. An
                        // update without it keeps the existing attachment rows.
                        if (Data.Columns.Contains("FileURL"))
                        {
                            if (dr["FileURL"].ToString() != "")
                            {
                                SaveAdjunct(nIID, listFile);
                            }
                        }
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //删除
                case "delete":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_Flow_Base_Delete(AppGlobal.StrToLong(nIID));
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //查询
                case "search":
                    {
                        //机构节点
                        string sOrganCode = Bp.LoginOrganCode;
                        if (sOrganCode == "")
                        {
                            sOrganCode = TypeRule.GardaLio.BlocCode;
                        }

                        //类型
                        if (dr.Table.Columns.Contains("TypeCode") && dr["TypeCode"].ToString() != "")
                        {
                            // TypeCode is an exact match, while Title below is a contains match.
                            // Both filters are optional and combine with AND.
                            sb.Append(" And TypeCode = '" + AppGlobal.ChkStr(dr["TypeCode"].ToString()) + "' ");
                        }
                        //关键字
                        if (dr.Table.Columns.Contains("Title") && dr["Title"].ToString() != "")
                        {
                            sb.Append(" And Title like '%" + AppGlobal.ChkStr(dr["Title"].ToString()) + "%'");
                        }
                        string name = "view_Common_Flow_Filter";
                        // The query is ordered by IssueDate, keyed on IID, and uses the login
                        // connection string.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IssueDate", 1, name, "IID");

                        strData = JSONHelper.ToEasyUiGrid(ds);
                    }
                    break;
            }

            return strData;
        }

        /// <summary>
        /// Deletes all attachment rows stored under this IID with type code "1002", then inserts
        /// one row per uploaded file. Calling it with an empty list clears the record's
        /// attachments.
        /// </summary>
        private void SaveAdjunct(string nIID, List<UpLoadFileInfo> listFile)
        {
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(AppGlobal.StrToInt(nIID), "1002");
            listFile.ForEach(i => {
                    DBComTables.Common.TbCommonFilesAdjunct FilModel = new DBComTables.Common.TbCommonFilesAdjunct();
                    FilModel.IID = AppGlobal.StrToInt(nIID);
                    FilModel.TypeCode = "1002";
                    FilModel.AdjunctName = i.AdjunctName;
                    FilModel.UserFilesCode = Bp.LoginUserCode.ToString();
                    FilModel.FilPath = i.FilPath;
                    // The extension starts at the last dot, so "a.b.docx" gives ".docx". A name
                    // without a dot gives an empty extension.
                    FilModel.FileExName = i.AdjunctName.LastIndexOf('.') >= 0 ? i.AdjunctName.Substring(i.AdjunctName.LastIndexOf('.')) : "";
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FilesAdjunct_Base_Insert(ref FilModel);
                });
        }
    }
}
