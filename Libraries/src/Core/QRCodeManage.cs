/*
 * Encodes text as a QR bitmap with the ThoughtWorks encoder and can paint a logo, centred on a
 * white pad, over the middle. BitmapToByte then turns any bitmap into BMP bytes for sending or
 * storing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using ThoughtWorks.QRCode.Codec;

namespace Common
{
    /// <summary>
    /// 二维码：生成(中间可放标志图)与转为字节
    /// </summary>
    public static class QRCodeManage
    {
        /// <summary>
        /// 生成二维码图片
        /// </summary>
        /// <param name="Content">内容</param>
        /// <param name="Version">版本(0 为按内容自动)</param>
        /// <param name="Scale">每个模块的像素</param>
        /// <param name="LogoPath">中间标志图的文件路径；文件不存在时不放标志</param>
        /// <param name="LogoPercent">标志边长占二维码边长的百分比</param>
        /// <param name="LogoBorder">标志四周白边的像素</param>
        /// <param name="IsUrlEncode">内容是否先做 URL 编码</param>
        public static Bitmap CreateCode(string Content, int Version, int Scale, string LogoPath, int LogoPercent, int LogoBorder, bool IsUrlEncode)
        {
            QRCodeEncoder encoder = new QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeVersion = Version;
            encoder.QRCodeScale = Scale;
            // The highest error-correction level keeps the code readable even though the logo
            // hides the modules beneath it.
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
            // Byte mode with UTF-8 lets non-ASCII text such as Chinese be encoded; URL-encoding it
            // first, when asked, reduces the content to ASCII.
            Bitmap code = encoder.Encode(IsUrlEncode ? HttpUtility.UrlEncode(Content) : Content, System.Text.Encoding.UTF8);
            if (string.IsNullOrEmpty(LogoPath) || !File.Exists(LogoPath))
            {
                return code;
            }
            using (Image logo = Image.FromFile(LogoPath))
            using (Graphics g = Graphics.FromImage(code))
            {
                // For example, a 330-pixel code at 20 percent gives a size of 66 and x = y = 132,
                // so the logo spans pixels 132 to 198; integer division truncates.
                int size = code.Width * LogoPercent / 100;
                int x = (code.Width - size) / 2;
                int y = (code.Height - size) / 2;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The pad extends LogoBorder pixels past the logo on every side, giving a white
                // frame around it.
                g.FillRectangle(Brushes.White, x - LogoBorder, y - LogoBorder, size + 2 * LogoBorder, size + 2 * LogoBorder);
                g.DrawImage(logo, x, y, size, size);
            }
            return code;
        }

        /// <summary>
        /// 图片转为 BMP 字节
        /// </summary>
        public static byte[] BitmapToByte(Bitmap Bmp)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Bmp.Save(ms, ImageFormat.Bmp);
                return ms.ToArray();
            }
        }
    }
}
