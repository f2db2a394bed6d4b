/*
 * Declares a flat business-objectives record: IDs, CommName, organisation code and name, a monthly
 * guaranteed target, two stage reward goals, timestamps and IsDelete, all as plain auto-properties
 * with no logic.
 */
namespace Libraries.ViewModel
{


    //HSPR_BusinessObjectives表 
    public class View_HSPR_BusinessObjectives_Filter
    {
        public long IID { get; set; }

        public long CommID { get; set; }

        public string CommName { get; set; }

        //组织code
        public string OrganCode { get; set; }

        //组织名称
        public string OrganName { get; set; }

        //保底/基本/底薪/固定租金收入目标（月）
        public decimal GuaranteedTarget { get; set; }

        //阶段奖励目标值1
        public decimal StageRewardGoal1 { get; set; }

        //阶段奖励目标值2
        public decimal StageRewardGoal2 { get; set; }

        public System.DateTime CreateDate { get; set; }

        public System.DateTime UpdateDate { get; set; }

        public int IsDelete { get; set; }
    }
}
