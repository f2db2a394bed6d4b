/*
 * Writes service text files under the folder set in appSetting XMLAdd: WriteLog appends
 * timestamped lines to a daily log, while WriteRetTXT overwrites a named file in a daily folder
 * for each project.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace UnionPayService
{
    /// <summary>
    /// 服务日志：WriteLog 写 XMLAdd\Log\yyyyMMdd.txt，WriteRetTXT 写报文 XMLAdd\项目\yyyyMMdd\名称.txt
    /// （与 TwUnionPayService 记入数据库的 SendXMLPath、QReturnXMLPath 等路径相同）
    /// </summary>
    class Logger
    {
        /// <summary>
        /// The lock object is static, so writes from every Logger instance in the process are
        /// serialized and appended lines do not interleave.
        /// </summary>
        private static readonly object Gate = new object();

        public void WriteLog(string Title, string Message)
        {
            // A missing XMLAdd setting adds nothing to the path, so the path starts at \Log\ from
            // the root.
            Write(ConfigurationManager.AppSettings["XMLAdd"] + "\\Log\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + Title + "] " + Message + Environment.NewLine, true);
        }

        public void WriteRetTXT(string CommID, string FileName, string Text)
        {
            Write(ConfigurationManager.AppSettings["XMLAdd"] + "\\" + CommID + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + FileName + ".txt", Text, false);
        }

        private static void Write(string FilePath, string Text, bool Append)
        {
            // The paths are written Windows style; elsewhere the backslashes become the local separator.
            FilePath = FilePath.Replace('\\', Path.DirectorySeparatorChar);
            lock (Gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                if (Append) File.AppendAllText(FilePath, Text, Encoding.UTF8);
                else File.WriteAllText(FilePath, Text, Encoding.UTF8);
            }
        }
    }
}
