/*
 * Holds tower settings: the hero trial starts on, the stop floor defaults to 0, and free troop
 * supply starts off. Each setting has a read-only property that returns its backing field's name.
 */
using System.Windows.Forms;
using MyDLL;
using System.Threading;     // 线程
using System.Text;          // 字符串
using System.Web;    //字符串解码+编码

namespace Tools
{
	/// <summary>
	/// 试塔配置
	/// </summary>
	public class BabelConfig
	{
        private bool bTreatHero = true;
        /// <summary>
        /// 名将试炼
        /// </summary>
        public bool TreatHero
        {
            get { return bTreatHero; }
            set { bTreatHero = value; }
        }

        private string sTreatHeroName = "bTreatHero";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string TreatHeroName
        {
            get { return sTreatHeroName; }
        }

        private int starStage = 0;
        /// <summary>
        /// 停在某层
        /// </summary>
        public int StopStage
        {
            get { return starStage; }
            set { starStage = value; }
        }

        /// <summary>
        /// Returns "starStage", the backing field's name, not the property name StopStage.
        /// </summary>
        private string sStopStageName = "starStage";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string StopStageName
        {
            get { return sStopStageName; }
        }

        /// <summary>
        /// Off unless set, unlike TreatHero, which starts true.
        /// </summary>
        private bool bSupplyArmy = false;
        /// <summary>
        /// 领取免费补兵
        /// </summary>
        public bool SupplyArmy
        {
            get { return bSupplyArmy; }
            set { bSupplyArmy = value; }
        }

        private string sSupplyArmyName = "bSupplyArmy";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string SupplyArmyName
        {
            get { return sSupplyArmyName; }
        }
	}
}
