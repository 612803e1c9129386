/*
 * Holds the settings for acting on a mission: item count, castle id, item id and target user
 * mission id. All are ints defaulting to 0, and each has a read-only property that returns its
 * backing field's name, e.g. ItemIdName returns "iItemId".
 */
namespace Tools
{
	/// <summary>
    /// 任务操作对象
	/// </summary>
	public class MissionObject
	{
        private int iItemNum = 0;
        /// <summary>
        /// 使用物品数量
        /// </summary>
        public int ItemNum
        {
            get { return iItemNum; }
            set { iItemNum = value; }
        }

        private string sItemNumName = "iItemNum";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ItemNumName
        {
            get { return sItemNumName; }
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

        private int iItemId = 0;
        /// <summary>
        /// 使用的物品Id
        /// </summary>
        public int ItemId
        {
            get { return iItemId; }
            set { iItemId = value; }
        }

        private string sItemIdName = "iItemId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string ItemIdName
        {
            get { return sItemIdName; }
        }

        /// <summary>
        /// The names follow their fields exactly, so UserMissionIdName returns "iUserMissionId".
        /// </summary>
        private int iUserMissionId = 0;
        /// <summary>
        /// 目标UserMissionId
        /// </summary>
        public int UserMissionId
        {
            get { return iUserMissionId; }
            set { iUserMissionId = value; }
        }

        private string sUserMissionIdName = "iUserMissionId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string UserMissionIdName
        {
            get { return sUserMissionIdName; }
        }
	}
}
