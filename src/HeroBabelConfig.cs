/*
 * Holds hero trial settings: the hero trial starts on and the stop floor defaults to 0. Each
 * setting has a read-only property that returns its backing field's name. The fields match
 * BabelConfig without the supply option.
 */
using System.Windows.Forms;
using MyDLL;
using System.Threading;     // 线程
using System.Text;          // 字符串
using System.Web;    //字符串解码+编码

namespace Tools
{
	/// <summary>
	/// 英雄试炼配置
	/// </summary>
	public class HeroBabelConfig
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
        /// As in BabelConfig, this returns "starStage" rather than "StopStage".
        /// </summary>
        private string sStopStageName = "starStage";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string StopStageName
        {
            get { return sStopStageName; }
        }
	}
}
