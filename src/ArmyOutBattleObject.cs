/*
 * Holds the settings for an attack on a castle: target id, PvP type, own castle id, target
 * coordinates and the attacking hero list. Each setting pairs with a read-only property that
 * returns its backing field's name, e.g. PosXName returns "iPosX". The target id and PvP type
 * start from ConsTroop constants.
 */
using System.Collections;
using MyDLL;

namespace Tools
{
	/// <summary>
    /// 打主城操作对象
	/// </summary>
	public class ArmyOutBattleObject
    {
        /// <summary>
        /// Unsigned, unlike CasId, and defaults to ConsTroop.TROOP_TARGET_CASTLE.
        /// </summary>
        private uint iTargetCasId = ConsTroop.TROOP_TARGET_CASTLE;
        /// <summary>
        /// 目标CasId
        /// </summary>
        public uint TargetCasId
        {
            get { return iTargetCasId; }
            set { iTargetCasId = value; }
        }

        private string sTargetCasIdName = "iTargetCasId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string TargetCasIdName
        {
            get { return sTargetCasIdName; }
        }

        /// <summary>
        /// Defaults to ConsTroop.WORKER_PVP_TYPE_WALL.
        /// </summary>
        private string sPvpType = ConsTroop.WORKER_PVP_TYPE_WALL;
        /// <summary>
        /// pvp类型
        /// </summary>
        public string PvpType
        {
            get { return sPvpType; }
            set { sPvpType = value; }
        }

        private string sPvpTypeName = "sPvpType";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string PvpTypeName
        {
            get { return sPvpTypeName; }
        }

        private int iCasId = 0;
        /// <summary>
        /// CasId
        /// </summary>
        public int CasId
        {
            get { return iCasId; }
            set { iCasId = value; }
        }

        private string sCasIdName = "iCasId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string CasIdName
        {
            get { return sCasIdName; }
        }

        /// <summary>
        /// The target coordinates start at 0, 0.
        /// </summary>
        private int iPosX = 0;
        /// <summary>
        /// 目标X位置
        /// </summary>
        public int PosX
        {
            get { return iPosX; }
            set { iPosX = value; }
        }

        private string sPosXName = "iPosX";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string PosXName
        {
            get { return sPosXName; }
        }

        /// <summary>
        /// Starts null and has no setter, so readers must handle null.
        /// </summary>
        private ArrayList alAtkHeroIdList = null;
        /// <summary>
        /// 武将Id列表
        /// </summary>
        public ArrayList AlAtkHeroIdList
        {
            get { return alAtkHeroIdList; }
        }

        private string sAtkHeroIdListName = "alAtkHeroIdList";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string AtkHeroIdListName
        {
            get { return sAtkHeroIdListName; }
        }

        private int iPosY = 0;
        /// <summary>
        /// 目标Y位置
        /// </summary>
        public int PosY
        {
            get { return iPosY; }
            set { iPosY = value; }
        }

        private string sPosYName = "iPosY";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string PosYName
        {
            get { return sPosYName; }
        }
	}
}
