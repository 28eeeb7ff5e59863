using System;
using System.Data;
namespace CalmeLor.SystemBll
{
    // SKELETON: to be written
    public class CalmeLor_CustomTag
    {
        public int Add(CalmeLor.SystemModel.CalmeLor_CustomTag model) { throw new NotImplementedException(); }
        public bool Update(CalmeLor.SystemModel.CalmeLor_CustomTag model) { throw new NotImplementedException(); }
        public bool Delete(int id) { throw new NotImplementedException(); }
        public CalmeLor.SystemModel.CalmeLor_CustomTag GetModel(int id) { throw new NotImplementedException(); }
        public DataSet GetAllList() { throw new NotImplementedException(); }
    }
}
