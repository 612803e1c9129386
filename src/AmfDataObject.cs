/*
 * Holds one AMF3 object decoded by AmfResponse. ReadObject sets Name and RefIndex and creates
 * AlName and AlValue. AddMember then fills Hash, AlName and AlValue together for each member, in
 * wire order.
 */
using System.Collections;

namespace Tools
{
	/// <summary>
    /// Amf的对象类
	/// </summary>
	public class AmfDataObject
	{
        private string strName;
        /// <summary>
        /// 对象名称
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        /// <summary>
        /// Created with the instance, so it is never null. A repeated member name overwrites its
        /// entry here, while AlName and AlValue keep both entries.
        /// </summary>
        private Hashtable hashObject = new Hashtable();
        /// <summary>
        /// 数据表
        /// </summary>
        public Hashtable Hash
        {
            get { return hashObject; }
        }

        private int iRefIndex;
        /// <summary>
        /// 数组所在Amf对象表的引用
        /// </summary>
        public int RefIndex
        {
            get { return iRefIndex; }
            set { iRefIndex = value; }
        }

        private bool bIsMeaningful;
        /// <summary>
        /// 为了防止名字叫阿猫的玩家
        /// 标签有意义
        /// </summary>
        public bool IsMeaningful
        {
            get { return bIsMeaningful; }
            set { bIsMeaningful = value; }
        }

        /// <summary>
        /// Null until assigned. AmfResponse appends to this list and to AlValue in step, so index i
        /// in one matches index i in the other.
        /// </summary>
        private ArrayList alName;
        /// <summary>
        /// 数组变量名列表
        /// </summary>
        public ArrayList AlName
        {
            get { return alName; }
            set { alName = value; }
        }

        private ArrayList alValue;
        /// <summary>
        /// 数组变量名对应的数值
        /// </summary>
        public ArrayList AlValue
        {
            get { return alValue; }
            set { alValue = value; }
        }
	}
}
