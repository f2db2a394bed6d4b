/*
 * Edit form for one letter record. The letter type list is filled on every request. On the first
 * request with OpType exactly Edit, InitData loads the letter named by LettersID into the form,
 * together with its community, organ, room and customer names.
 */
using System;
using System.Data;
using BusinessRule;
using ELBELIA.DBUtility;
using Libraries;


namespace M_Main.InformationManage
{
    public partial class LettersInfoManage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is filled before the Edit check, so the LetterType.Value set in InitData
            // can match an option; this also runs on postbacks.
            AppGlobal.FillDictionary3(ref LetterType, true, "LetterType", LoginSQLConnStr);
            string LettersIDS = string.Empty;
            if (!IsPostBack)
            {
                string OpTypes = Request["OpType"];
                // The match is case-sensitive, so edit or EDIT opens an empty form.
                if (OpTypes == "Edit")
                {
                    LettersIDS = Request["LettersID"];
                    InitData(LettersIDS);
                }
            }

        }

        private void InitData(string LettersIds)
        {
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            // The inner select gathers names through left joins, so a letter is still returned
            // when its community, organ, room or customer row is missing, with those names null;
            // single quotes in the id are doubled.
            string sql = @" select a.* from 
(
select 
community.CommName,organ.OrganName,room.RoomName,customer.CustName,
letterInfo.* 
from dbo.Tb_HSPR_LettersInfo as letterInfo 
left join dbo.Tb_HSPR_Community as community on letterInfo.CommID = community.CommID 
left join dbo.Tb_Sys_Organ as organ on letterInfo.OrganCode = organ.OrganCode 
left join dbo.Tb_HSPR_Room as room on room.RoomID = letterInfo.RoomID 
left join dbo.Tb_HSPR_Customer as customer on customer.CustID = letterInfo.CustID
) as a  where LettersID='" + (LettersIds ?? "").Replace("'", "''") + @"'  ";


            // Only the first row is read, and one is expected to exist, since Rows[0] is indexed
            // directly.
            DataTable LettersDT = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];

            // CustID and RoomID go into hidden fields, while the joined CustName and RoomName fill
            // the visible text boxes.
            CustID.Value = LettersDT.Rows[0]["CustID"].ToString();
            CustName.Value = LettersDT.Rows[0]["CustName"].ToString();
            RoomID.Value = LettersDT.Rows[0]["RoomID"].ToString();
            RoomSign.Value = LettersDT.Rows[0]["RoomName"].ToString();
            LettersID.Value = LettersDT.Rows[0]["LettersID"].ToString();
            LetterMechanism.Value = LettersDT.Rows[0]["LetterMechanism"].ToString();
            SentPeople.Value = LettersDT.Rows[0]["SentPeople"].ToString();
            LetterCollector.Value = LettersDT.Rows[0]["LetterCollector"].ToString();
            LetterAddress.Value = LettersDT.Rows[0]["LetterAddress"].ToString();
            LetterType.Value = LettersDT.Rows[0]["LetterType"].ToString();
            LetterReason.Value = LettersDT.Rows[0]["LetterReason"].ToString();
            LetterTime.Value = LettersDT.Rows[0]["LetterTime"].ToString();
            LetterNo.Value = LettersDT.Rows[0]["LetterNo"].ToString();
            Amounts.Value = LettersDT.Rows[0]["Amounts"].ToString();
            Undertaker.Value = LettersDT.Rows[0]["Undertaker"].ToString();
            LetterResult.Value = LettersDT.Rows[0]["LetterResult"].ToString();
            Contents.Value = LettersDT.Rows[0]["Contents"].ToString();
        }

    }
}
