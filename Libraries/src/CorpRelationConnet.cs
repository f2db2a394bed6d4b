/*
 * Handles one request for corporate relation-connect records. The first row of the incoming table
 * is mapped onto a TbCorpRelationConnect model, and the model's CorpID is replaced with the
 * logged-in corporation. OpType then picks the action: add, update and delete call the VelneRo
 * business rule and return "true" or "false". search returns one page of Tb_Corp_RelationConnect
 * as EasyUI grid JSON. Any other OpType returns an empty string.
 */
using System.Data;
using System.Text;
using System.Web.Script.Serialization;
using System;

namespace Libraries
{
    public class CorpRelationConnet : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = string.Empty;
            EasyUiTree mTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must contain at least one row. Rows[0] throws on an empty table before any
            // operation is chosen.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            string txtKeyWord = string.Empty, nIID = string.Empty;

            //取得IID
            if (Data.Columns.Contains("IID"))
            {
                // nIID stays empty when the request has no IID column. Delete then passes that
                // empty string to StrToLong.
                nIID = dr["IID"].ToString();
            }
            
            if (Data.Columns.Contains("WebName"))
            {
                txtKeyWord = dr["WebName"].ToString();
            }
            
            DBComTables.Corp.TbCorpRelationConnect Model = new DBComTables.Corp.TbCorpRelationConnect();

            Model = BaseModel<DBComTables.Corp.TbCorpRelationConnect>.ToModel(Data.Rows[0]);
            // The model's CorpID is set after ToModel, so any CorpID sent in the request row is
            // replaced by the logged-in corporation. Search uses the same value to limit the rows
            // it returns.
            Model.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            switch (OpType)
            {
                #region 添加
                case "add":
                    // Any exception from the business rule is caught here and reported only as
                    // "false". The same pattern is used for update and delete.
                    try
                    {
                        new BusinessRule.VelneRo().Corp_RelationConnect_Insert(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 更新
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_RelationConnect_Update(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 删除
                case "delete":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_RelationConnect_Delete(AppGlobal.StrToLong(nIID));
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 查询
                case "search":
                    // Each clause starts with AND. The result is a chain of extra conditions
                    // handed to GetList, not a complete WHERE clause.
                    sb.Append(string.Format(" AND CorpID = {0} ", Model.CorpID));

                    if (txtKeyWord.Trim() != string.Empty)
                        sb.Append(" AND WebName like '%" + AppGlobal.ChkStr(txtKeyWord.ToString().Trim()) + "%'");

                    // The fragment is also stored on the model. The query below reads it straight
                    // from sb.
                    Model.SQLEx = sb.ToString();
                    int pageCount, recordCount;
                    string name = "Tb_Corp_RelationConnect";
                    // page and rows are read from the request row with Convert.ToInt32, outside
                    // any try block. A missing or non-numeric value throws to the caller. Results
                    // are ordered by IID, with the flag 1 in the same position where the
                    // type-manage handlers pass 0.
                    ds = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, name, "IID");
                    strData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion

            }
            return strData;

        }
    }
}
