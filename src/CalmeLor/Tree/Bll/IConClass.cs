using System.Data;
using CalmeLor.Tree.Model;
using CalmeLor.Tree.DAL;
namespace CalmeLor.Tree.Bll
{
	/// <summary>
	/// 业务逻辑类IConClass 的摘要说明。
	/// </summary>
	public class IConClass
	{
		/// <summary>
		/// Each facade instance owns its own data-access object; every method here passes straight
		/// through with no extra checks.
		/// </summary>
		private readonly ConClass dal=new ConClass();
		public IConClass()
		{}

		#region 类的基本方法
		
		/// <summary>
		/// 显示由ClassId指定的子栏目列表
		/// </summary>
		/// <param name="ClassId">栏目Id</param>
		/// <returns></returns>
		public DataSet GetClassListByClassId(string ClassId)
		{
			return dal.GetClassListByClassId(ClassId);
		}

        /// <summary>
        /// 获取父级栏目ClassId
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetClassId(int Id)
        {
            return dal.GetClassId(Id);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool ClassAdd(CalmeLor.Tree.Model.ConClassInfo model)
        {
            return dal.ClassAdd(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool ClassSave(CalmeLor.Tree.Model.ConClassInfo model)
        {
            // Also rewrites ClassList and ClassTj on every descendant of model.ClassId, and
            // changes the fields of the model passed in.
            return dal.ClassSave(model);
        }

        /// <summary>
        /// 获取子栏目列表
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public DataSet GetSubClassList(string ClassId)
        {
            return dal.GetSubClassList(ClassId);
        }

        /// <summary>
        /// 获取ConKindId栏目列表
        /// </summary>
        /// <param name="ClassKind"></param>
        /// <returns></returns>
        public DataSet GetClassList(int ClassKind)
        {
            return dal.GetClassList(ClassKind);
        }

        /// <summary>
        /// 选中的栏目上层
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public string GetPreClassId(string ClassId)
        {
            return dal.GetPreClassId(ClassId);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DelByClassId(string ClassId)
        {
            // Removes only the one row; child rows keep their ClassPre pointing at the removed id.
            return dal.DelByClassId(ClassId);
        }

        /// <summary>
        /// 更新显示排序
        /// </summary>
        /// <param name="ClassId"></param>
        /// <param name="ClassOrder"></param>
        /// <returns></returns>
        public bool UpdateClassOrder(string ClassId, int ClassOrder)
        {
            return dal.UpdateClassOrder(ClassId, ClassOrder);
        }

		#endregion  成员方法
	}
}
