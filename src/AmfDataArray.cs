/*
 * Holds one AMF3 array decoded by AmfResponse.ReadValue. It keeps the member name the array was
 * read under, its dense elements in wire order, and its index in that response's object reference
 * table.
 */
using System.Collections;

namespace Tools
{
	/// <summary>
    /// Amf对象表中的数组对象
	/// </summary>
	public class AmfDataArray
	{
        private string strName;
        /// <summary>
        /// 数组名称
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        /// <summary>
        /// Holds only the dense part of the array. Associative entries read alongside it are
        /// dropped.
        /// </summary>
        private ArrayList alList;
        /// <summary>
        /// Object列表
        /// </summary>
        public ArrayList AlList
        {
            get { return alList; }
            set { alList = value; }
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
	}
}
