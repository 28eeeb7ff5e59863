using System;
namespace CalmeLor.SystemBll
{
    // SKELETON: to be written
    public class CalmeLor_user
    {
        public int Add(CalmeLor.SystemModel.CalmeLor_user model) { throw new NotImplementedException(); }
    }
}
