/*
 * Holds a message's send flag, type, message type and sender user id. All are ints defaulting to
 * 0, and each has a read-only property that returns its backing field's name. MessagePageObject
 * inherits all of these.
 */
using System;

namespace Tools
{
	/// <summary>
	/// 系统发的消息体
	/// </summary>
	public class MessageObject
	{
        /// <summary>
        /// Held as an int, so any value other than 0 can be stored.
        /// </summary>
        private int iSendFlag = 0;
        /// <summary>
        /// true-有新消息
        /// </summary>
        public int SendFlag
        {
            get { return iSendFlag; }
            set { iSendFlag = value; }
        }

        private string sSendFlagName = "iSendFlag";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string SendFlagName
        {
            get { return sSendFlagName; }
        }

        /// <summary>
        /// Type and MessageType are separate fields with separate names, "iType" and
        /// "iMessageType".
        /// </summary>
        private int iType = 0;
        /// <summary>
        /// 消息种类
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

        private int iMessageType = 0;
        /// <summary>
        /// 消息种类
        /// </summary>
        public int MessageType
        {
            get { return iMessageType; }
            set { iMessageType = value; }
        }

        private string sMessageTypeName = "iMessageType";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string MessageTypeName
        {
            get { return sMessageTypeName; }
        }

        private int iUserId = 0;
        /// <summary>
        /// 发送者
        /// </summary>
        public int UserId
        {
            get { return iUserId; }
            set { iUserId = value; }
        }

        private string sUserIdName = "iUserId";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string UserIdName
        {
            get { return sUserIdName; }
        }
	}
}
