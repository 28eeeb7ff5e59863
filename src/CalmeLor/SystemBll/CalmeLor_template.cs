using System;
using System.Data;
namespace CalmeLor.SystemBll
{
    // SKELETON: to be written
    public class CalmeLor_template
    {
        public DataSet GetList(string strWhere) { throw new NotImplementedException(); }
    }
}
