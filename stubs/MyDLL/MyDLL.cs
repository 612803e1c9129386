// Stand-in for the outside DLL MyDLL, which can't be had: only the constants that the
// settings objects in src/ use. The values are this stand-in's own, not the DLL's.
namespace MyDLL
{
	/// <summary>
	/// 部队常量
	/// </summary>
	public static class ConsTroop
	{
        /// <summary>
        /// 目标为主城
        /// </summary>
        public const uint TROOP_TARGET_CASTLE = 1;
        /// <summary>
        /// pvp类型：城墙
        /// </summary>
        public const string WORKER_PVP_TYPE_WALL = "wall";
	}

	/// <summary>
	/// 名将培养常量
	/// </summary>
	public static class ConsHeroPractice
	{
        /// <summary>
        /// 用培养石培养
        /// </summary>
        public const int PRACTICE_STONE = 1;
	}
}
