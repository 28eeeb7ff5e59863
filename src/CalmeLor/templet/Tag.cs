using System;
namespace CalmeLor.templet
{
    // SKELETON: to be written
    public class Tag
    {
        public string NewsCount { get; set; }
        public string TitleNum { get; set; }
        public string NewsType { get; set; }
        public string Hot { get; set; }
        public string Templet { get; set; }
        public bool pg { get; set; }
        public string PageSize { get; set; }
        public string SQL { get; set; }
        public string TAG { get { throw new NotImplementedException(); } }
    }
}
