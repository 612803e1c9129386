/*
 * Holds one hero's troop entry: hero id, troop count and barracks id. All are ints defaulting to
 * 0, and each has a read-only property that returns its backing field's name, e.g. HeroIdName
 * returns "iHeroId".
 */
namespace Tools
{
	/// <summary>
	/// 武将工作台所有兵种统领信息
	/// </summary>
	public class WujiangArmyOjbect
	{
        private int iHeroId = 0;
        /// <summary>
        /// 英雄Id
        /// </summary>
        public int HeroId
        {
            get { return iHeroId; }
            set { iHeroId = value; }
        }

        private string sHeroIdName = "iHeroId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string HeroIdName
        {
            get { return sHeroIdName; }
        }

        /// <summary>
        /// Starts at 0, unlike ArmyConfig's ArmyNum, which starts at -1.
        /// </summary>
        private int iArmyNum = 0;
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
        }
	}
}
