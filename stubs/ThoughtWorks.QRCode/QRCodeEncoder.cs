// Stands in for ThoughtWorks.QRCode.Codec.QRCodeEncoder: only the members the program calls, handing the
// encoding on to QRCoder (byte mode; the scale is the pixels per module).
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public int QRCodeScale { get; set; } = 4;
        /// <summary>0: the smallest version that holds the text.</summary>
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        public Bitmap Encode(string content, Encoding encoding)
        {
            var ecc = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            bool utf8 = encoding != null && encoding.WebName == "utf-8";
            using (var gen = new QRCodeGenerator())
            using (var data = gen.CreateQrCode(content, ecc, utf8, false, utf8 ? QRCodeGenerator.EciMode.Utf8 : QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }

        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.UTF8);
        }
    }
}
