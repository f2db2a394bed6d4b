/*
 * Produces a fixed-size JPEG thumbnail from an image file. A source that already fits inside the
 * target box is saved as it is. A larger source is center-cropped to the target aspect ratio,
 * scaled into a new bitmap of exactly AWidth by AHeight, and written with the JPEG encoder at the
 * requested quality.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Libraries
{
    // 压缩上传的Logo
    public class UploadCompressionImage
    {
        /// <summary>
        /// 裁剪并压缩图片
        /// </summary>
        /// <param name="ASrcFileName">要压缩的图片文件名</param>
        /// <param name="ADestFileName">生成目标缩略图件名</param>
        /// <param name="AWidth">缩略图宽度</param>
        /// <param name="AHeight">缩略图高度</param>
        /// <param name="AQuality">压缩质量(数字越小压缩率越高1-100)</param>        
        public void DoConvert(string ASrcFileName,string ADestFileName, int AWidth, int AHeight, int AQuality)
        {
            string FImgPath = ASrcFileName;
            string FExt = Path.GetExtension(FImgPath).ToLower();

            var FImage = Image.FromFile(ASrcFileName);
            
            #region 图片不用处理 直接保存 
            // Both dimensions must fit for the pass-through. If only one exceeds the box, the
            // image is still cropped, and a crop smaller than the target is scaled up.
            if (FImage.Width <= AWidth && FImage.Height <= AHeight)
            {
                FImage.Save(ADestFileName);
                FImage.Dispose();
                return;
            }
            #endregion

            #region 图片裁剪
            //缩略图宽、高计算
            double FImageRatio = FImage.Width * 1.0 / FImage.Height;//原图宽高比
            double FNewRatio = AWidth * 1.0 / AHeight;
            // Example: an 800x400 source (ratio 2) going into 200x200 (ratio 1) keeps its full
            // height and takes width 400*1 = 400. A 400x800 source keeps its full width and takes
            // height 400/1 = 400.
            double FChangeRatioWidth = FImageRatio > FNewRatio ? FImage.Height * FNewRatio : FImage.Width;//获取动态宽度
            double FChangeRatioHeight = FImageRatio > FNewRatio ? FImage.Height : FImage.Width / FNewRatio;//获取动态高度
            // The crop is centered: for the 800x400 case x = (800-400)/2 = 200 and y = 0, giving a
            // 400x400 region that is drawn into the 0,0,AWidth,AHeight target.
            Rectangle FFrom = new Rectangle(Convert.ToInt32((FImage.Width - FChangeRatioWidth) / 2),
                Convert.ToInt32((FImage.Height - FChangeRatioHeight) / 2), (int)FChangeRatioWidth, (int)FChangeRatioHeight);
            Rectangle FTo = new Rectangle(0, 0, AWidth, AHeight);

            //新建一个bmp图片
            System.Drawing.Image FBitmap = new System.Drawing.Bitmap(AWidth, AHeight);

            //新建一个画板
            System.Drawing.Graphics FGraphics = System.Drawing.Graphics.FromImage(FBitmap);

            //设置高质量插值法
            FGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //设置高质量,低速度呈现平滑程度
            FGraphics.SmoothingMode = SmoothingMode.HighQuality;

            //在指定位置并且按指定大小绘制原图片的指定部分
            FGraphics.DrawImage(FImage, FTo, FFrom, System.Drawing.GraphicsUnit.Pixel);
            #endregion

            #region 图片压缩 保存
            ImageCodecInfo[] Encoders = ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo FEncoder = null;
            // The result is encoded as JPEG whatever the extension of ADestFileName.
            foreach (ImageCodecInfo FDefaultEncoder in Encoders)
            {
                if (FDefaultEncoder.MimeType == "image/jpeg")
                {
                    FEncoder = FDefaultEncoder;
                    break;
                }
            }
            // AQuality goes to the encoder's Quality parameter as a long.
            EncoderParameters FEncoderParams = new EncoderParameters(1);
            FEncoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)AQuality);
            try
            {
                FBitmap.Save(ADestFileName, FEncoder, FEncoderParams);
            }
            catch
            {
                // On a save failure all three GDI+ objects are released before the exception is
                // rethrown.
                FGraphics.Dispose();
                FBitmap.Dispose();
                FImage.Dispose();
                throw;
            }
            #endregion

            //释放资源
            FGraphics.Dispose();
            FBitmap.Dispose();
            FImage.Dispose();
        }
    }
}
