/*
 * Puts a watermark onto an image and makes resized copies, reading each file fully into memory
 * before decoding and writing results in the source image's format. AddWaterPic and MakeThumbnail
 * each draw into a new Bitmap and hand it to Save; an output path may equal an input path because
 * the source file is not held open.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
namespace CalmeLor.Common
{
    /// <summary>
    /// 上传图片的水印与缩略图(图片经流读入,不受路径写法影响,也不锁住原图)
    /// </summary>
    public class UP_img
    {
        /// <summary>
        /// 把水印图片 path_sypf 画在 path 图片的右下角,存为 path_sy
        /// </summary>
        public void AddWaterPic(string path, string path_sy, string path_sypf)
        {
            using (Image image = Load(path))
            using (Image water = Load(path_sypf))
            using (Bitmap bitmap = new Bitmap(image.Width, image.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                    // The mark's lower-right corner meets the image's; a mark larger than the
                    // image starts at negative coordinates and is clipped.
                    g.DrawImage(water, image.Width - water.Width, image.Height - water.Height, water.Width, water.Height);
                }
                Save(bitmap, path_sy, image.RawFormat);
            }
        }

        /// <summary>
        /// 生成缩略图,mode 为 "W" 时宽为 width、高按比例,否则缩放为 width x height
        /// </summary>
        public void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            using (Image image = Load(originalImagePath))
            {
                if (mode == "W")
                {
                    // Keeps the aspect ratio with integer math: an 800x600 image at width 200
                    // gives 600*200/800 = 150. In any other mode the given height is used, so the
                    // ratio can change.
                    height = image.Height * width / image.Width;
                }
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(image, 0, 0, width, height);
                    }
                    Save(bitmap, thumbnailPath, image.RawFormat);
                }
            }
        }

        private static Image Load(string path)
        {
            // The MemoryStream is left open because the Image needs its stream for as long as it
            // lives.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        private static void Save(Image image, string path, ImageFormat format)
        {
            using (FileStream fs = File.Create(path))
            {
                image.Save(fs, format);
            }
        }
    }
}
