using System;
using System.Data;
namespace CalmeLor.SystemBll
{
    // SKELETON: to be written
    public class CalmeLor_news
    {
        public int Add(CalmeLor.SystemModel.CalmeLor_news model) { throw new NotImplementedException(); }
        public bool Update(CalmeLor.SystemModel.CalmeLor_news model) { throw new NotImplementedException(); }
        public bool Delete(int bh) { throw new NotImplementedException(); }
        public CalmeLor.SystemModel.CalmeLor_news GetModel(int bh) { throw new NotImplementedException(); }
        public DataSet GetList(int pageSize, int pageIndex) { throw new NotImplementedException(); }
        public int GetCount(string strWhere) { throw new NotImplementedException(); }
        public bool Ding_news(int bh, int ding) { throw new NotImplementedException(); }
        public bool K_news(int bh, string K) { throw new NotImplementedException(); }
    }
}
