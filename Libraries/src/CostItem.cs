/*
 * Maintains company-level cost items that form a tree keyed by CostCode. List returns every node
 * as EasyUI tree JSON, linking each CostCode to its PrentCostCode. Del removes an item only when
 * HSPR_CorpCostItem_CheckUse returns true. Save updates on "edit" and otherwise inserts after its
 * checks. Refusals come back as "false:" strings rather than exceptions.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using DBComTables.Charges;
namespace Libraries
{
    /// <summary>
    /// 公共模块-收费项目管理
    /// </summary>
    public class CostItem : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet retDataSet = new DataSet();
            DataRow dr;
            dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            switch (OpType)
            {
                case "Del": // 删除
                    result = Del(Data);
                    break;
                case "List": // 列出
                    result = List(Data);
                    break;
                case "Save": // 保存
                    result = Save(Data);
                    break;
            }
            return result;
        }

        private string Del(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            long CorpCostID = AppGlobal.StrToLong(Row["CorpCostID"].ToString());

            // A true result permits deletion; otherwise the item is kept and a refusal message is
            // returned.
            bool chkDel = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_CheckUse(CorpCostID);
            if (chkDel == true)
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_Base_Delete(CorpCostID);
            }
            else
            {
                return "false:当前收费项目禁止删除";
            }
            return "true";
        }

        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            BusinessRule.VelneRo twb = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);

            // The tree is built from all nodes; nothing from Row filters it.
            DataTable dt = twb.HSPR_CorpCostItem_GetAllNodes();

            EasyUiTree eTree = new EasyUiTree();
            // CostCode is the node id, CostName its text and PrentCostCode its parent link. The
            // last argument lists the further columns of dt passed to the tree builder.
            string result = eTree.GetTreeJsonByTable(dt, "CostCode", "CostName", "PrentCostCode", "", "CorpCostID,CostCode,SysCostSign,RoundingNum,IsTreeRoot,PrentCostCode,spmc,spsm,ggxh,dw,sl");

            return result;
        }

        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            TbHSPRCorpCostItem model = new TbHSPRCorpCostItem();
            model = BaseModel<TbHSPRCorpCostItem>.ToModel(Row);

            int DelinMonth = AppGlobal.StrToInt(Row["DelinMonth"].ToString());
            int DelinDay = AppGlobal.StrToInt(Row["DelinDay"].ToString());

            // Month and day are packed into one number as month times 100 plus day: month 3, day
            // 15 gives 315.
            model.DelinDay = DelinMonth * 100 + DelinDay;

            if (Row["OpType"].ToString() == "edit")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_Base_Update(ref model);
            }
            else
            {
                TbHSPRCorpCostStandard stdmodel = new TbHSPRCorpCostStandard();

                // The insert is refused when this CorpCostID already has any standard whose
                // IsDelete is 0 or null.
                stdmodel.SQLEx = " AND CorpCostID=" + AppGlobal.StrToLong(model.CorpCostID.ToString()) + " AND ISNULL(IsDelete,0)=0";

                DataTable dtStd = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Base_Filter(ref stdmodel);
                if (dtStd.Rows.Count > 0)
                {
                    return "false:当前收费项目已设有收费标准";
                }

                // When ChkRoot is "0", the last four characters are cut from CostCode: "01020003"
                // becomes "0102", and a four-character code becomes empty. Codes shorter than four
                // characters are kept as they are.
                if (Row["ChkRoot"].ToString() == "0")
                {
                    if (model.CostCode != ""
                            && model.CostCode != null
                                && !(model.CostCode.Length < 4))
                    {
                        model.CostCode = model.CostCode.Substring(0, (model.CostCode.Length - 4));
                    }
                }
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_Base_Insert(ref model);
            }
            return "true";
        }
        BasePage Bp = new BasePage();
    }
}
