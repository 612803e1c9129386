/*
 * Holds one army setting: leader id, army type, army name, count, barracks id and position. Each
 * value has a companion string property whose default is the backing field's own name, such as
 * LeadName defaulting to "iLead". These companions are settable. ObjectName returns the same fixed
 * text for every instance.
 */
using System;

namespace Tools
{
	/// <summary>
	/// 部队配置
	/// </summary>
	public class ArmyConfig
    {
        private int iLead = 0;
        /// <summary>
        /// 统领Id
        /// </summary>
        public int Lead
        {
            get { return iLead; }
            set { iLead = value; }
        }

        /// <summary>
        /// Setting this only changes the string; Lead and its field are unaffected.
        /// </summary>
        private string sLeadName = "iLead";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string LeadName
        {
            get { return sLeadName; }
            set { sLeadName = value; }
        }

        /// <summary>
        /// The type is held as text with default "0", while the other ids here are ints.
        /// </summary>
        private string sArmyType = "0";
        /// <summary>
        /// 兵种类型
        /// </summary>
        public string ArmyType
        {
            get { return sArmyType; }
            set { sArmyType = value; }
        }

        private string sArmyTypeName = "sArmyType";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ArmyTypeName
        {
            get { return sArmyTypeName; }
            set { sArmyTypeName = value; }
        }

        /// <summary>
        /// Starts with a fixed placeholder name until a real one is assigned.
        /// </summary>
        private string sArmyName = "无";
        /// <summary>
        /// 兵种中文名
        /// </summary>
        public string ArmyName
        {
            get { return sArmyName; }
            set { sArmyName = value; }
        }

        private string sArmyNameName = "sArmyName";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ArmyNameName
        {
            get { return sArmyNameName; }
            set { sArmyNameName = value; }
        }

        /// <summary>
        /// Defaults to -1, unlike the 0 defaults of the other numbers, so an unset count is
        /// distinct from a count set to 0.
        /// </summary>
        private int iArmyNum = -1;
        /// <summary>
        /// 兵种数量
        /// </summary>
        public int ArmyNum
        {
            get { return iArmyNum; }
            set { iArmyNum = value; }
        }

        private string sArmyNumName = "iArmyNum";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ArmyNumName
        {
            get { return sArmyNumName; }
            set { sArmyNumName = value; }
        }

        private int iArmyEntId = 0;
        /// <summary>
        /// 兵种兵营Id
        /// </summary>
        public int ArmyEntId
        {
            get { return iArmyEntId; }
            set { iArmyEntId = value; }
        }

        private string sArmyEntIdName = "iArmyEntId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ArmyEntIdName
        {
            get { return sArmyEntIdName; }
            set { sArmyEntIdName = value; }
        }

        /// <summary>
        /// Defaults to 0, like Lead and ArmyEntId.
        /// </summary>
        private int iIndex = 0;
        /// <summary>
        /// 兵种位置
        /// </summary>
        public int Index
        {
            get { return iIndex; }
            set { iIndex = value; }
        }

        private string sIndexName = "iIndex";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string IndexName
        {
            get { return sIndexName; }
            set { sIndexName = value; }
        }
        
		/// <summary>
		/// 返回数据类单位对象名
		/// </summary>
		/// <returns></returns>
		public string ObjectName
		{
            // A constant with no backing field, so it cannot be changed.
            get { return "ARMY_CONFIG_OBJECT"; }
        }
	}
}
