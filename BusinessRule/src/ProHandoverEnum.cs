/*
 * Three enums, each naming the single field InfoID of one project handover view, so code can refer
 * to that column by enum name.
 */
namespace BusinessRule
{
    /// <summary>
    /// 工程移交-资料移交记录(view_ProHandover_TransDataBrowse_Filter)的字段
    /// </summary>
    public enum ProHandoverEnum
    {
        InfoID
    }

    /// <summary>
    /// 工程移交-设备移交记录(view_ProHandover_TransDataEquipBrowse_Filter)的字段
    /// </summary>
    public enum ProHandoverEnumE
    {
        InfoID
    }

    /// <summary>
    /// 工程移交-项目(view_ProHandover_ProjectBrowse_Filter)的字段
    /// </summary>
    public enum ProHandoverEnumProject
    {
        InfoID
    }
}
