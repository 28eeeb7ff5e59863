using System;
namespace CalmeLor.Common
{
    // SKELETON: to be written
    public class UP_img
    {
        public void AddWaterPic(string path, string path_sy, string path_sypf) { throw new NotImplementedException(); }
        public void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode) { throw new NotImplementedException(); }
    }
}
