/*
 * Holds the names of incident workflow steps as public static strings, each of the 22 fields
 * holding exactly its own identifier as text, so a step named through a field yields that same
 * text. The fields are static but neither const nor readonly, so any code can reassign them at
 * runtime.
 */
using System.Data.SqlClient;

namespace Libraries
{
    //状态
    public class ProcessState
    {
        public static string 业主重复报事 = "业主重复报事";
        public static string 接待人提交分派人 = "接待人提交分派人";
        public static string 任务进程回复 = "任务进程回复";
        public static string 分派人退回接待人 = "分派人退回接待人";

        public static string 协商升级 = "协商升级";
        public static string 诉讼通知 = "诉讼通知";
        public static string 报事催办 = "报事催办";
        public static string 分派人提交责任人 = "分派人提交责任人";

        public static string 责任人退回分派人 = "责任人退回分派人";
        public static string 责任人处理说明 = "责任人处理说明";
        public static string 责任人完成说明 = "责任人完成说明";
        public static string 回访人成功回访 = "回访人成功回访";

        public static string 回访人不成功回访 = "回访人不成功回访";
        public static string 回访人退回分派人 = "回访人退回分派人";
        public static string 关闭回访 = "关闭回访";
        public static string 取消完结 = "取消完结";

        public static string 任务处理实施中 = "任务处理实施中";
        public static string 任务处理已完成 = "任务处理已完成";
        public static string 控制修改 = "控制修改";
        public static string 分派人退回责任人 = "分派人退回责任人";

        public static string 核实情况 = "核实情况";
        public static string 分派人完结 = "分派人完结";
    }

}
