/*
 * Holds hero training settings: a hero id list, the training method, hours to collect and a castle
 * id. Each setting has a read-only property that returns its backing field's name, e.g. TypeName
 * returns "iType".
 */
using System;
using System.Collections;
using MyDLL;

namespace Tools
{
	/// <summary>
	/// 名将培养配置
	/// </summary>
	public class HeroPracticeConfig
	{
        /// <summary>
        /// Starts null and has no setter, so readers must handle null.
        /// </summary>
        private ArrayList alHeroIdList = null;
        /// <summary>
        /// 武将Id列表
        /// </summary>
        public ArrayList AlHeroIdList
        {
            get { return alHeroIdList; }
        }

        private string sHeroIdListName = "alHeroIdList";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string HeroIdListName
        {
            get { return sHeroIdListName; }
        }

        /// <summary>
        /// Defaults to ConsHeroPractice.PRACTICE_STONE.
        /// </summary>
        private int iType = ConsHeroPractice.PRACTICE_STONE;
        /// <summary>
        /// 培养方式
        /// </summary>
        public int Type
        {
            get { return iType; }
            set { iType = value; }
        }

        private string sTypeName = "iType";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string TypeName
        {
            get { return sTypeName; }
        }

        /// <summary>
        /// Hours and CasId both start at 0.
        /// </summary>
        private int iHours = 0;
        /// <summary>
        /// 领取小时
        /// </summary>
        public int Hours
        {
            get { return iHours; }
            set { iHours = value; }
        }

        private string sHoursName = "iHours";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string HoursName
        {
            get { return sHoursName; }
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
	}
}
