/*
 * Holds one row of the category table as it moves between ConClass and its callers, with each
 * property backed by a private field. ClassTj, ClassOrder and ClassKind are nullable, so ConClass
 * can write SQL NULL when they are unset.
 */
using System;
namespace CalmeLor.Tree.Model
{
	/// <summary>
	/// 实体类ConClassInfo 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ConClassInfo
	{
		public ConClassInfo()
		{}
		#region Model
		private int _id;
		private string _classid;
		private string _classname;
		private string _classlist;
		private string _classpre;
		private int? _classtj;
		private int? _classorder;
		private int? _classkind;
		/// <summary>
		/// Id is not written by ConClass's insert or update; only GetClassId looks rows up by it.
		/// </summary>
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 分类编码
		/// </summary>
		public string ClassId
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		/// <summary>
		/// 类别名称
		/// </summary>
		public string ClassName
		{
			set{ _classname=value;}
			get{return _classname;}
		}
		/// <summary>
		/// 列表
		/// </summary>
		public string ClassList
		{
			set{ _classlist=value;}
			get{return _classlist;}
		}
		/// <summary>
		/// 上级编码
		/// </summary>
		public string ClassPre
		{
			set{ _classpre=value;}
			get{return _classpre;}
		}
		/// <summary>
		/// 推荐
		/// </summary>
		public int? ClassTj
		{
			set{ _classtj=value;}
			get{return _classtj;}
		}
		public int? ClassOrder
		{
			set{ _classorder=value;}
			get{return _classorder;}
		}
        public int? ClassKind
        {
            set { _classkind = value; }
            get { return _classkind; }
        }
		#endregion Model
	}
}
