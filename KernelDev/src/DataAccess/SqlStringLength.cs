/*
 * Named string sizes; each member's value is its character count.
 */
namespace KernelDev.DataAccess
{
    /// <summary>字符串参数常用长度</summary>
    public enum SqlStringLength
    {
        nvarchar20 = 20,
        nvarchar1000 = 1000,
        nvarchar2000 = 2000,
    }
}
