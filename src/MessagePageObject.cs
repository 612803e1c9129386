/*
 * Extends MessageObject with a page number, whose read-only companion PageNoName returns
 * "iPageNo".
 */
namespace Tools
{
	/// <summary>
	/// 消息页信息对象
	/// </summary>
	public class MessagePageObject : MessageObject
	{
        /// <summary>
        /// Has no initializer, so the page starts at 0.
        /// </summary>
        private int iPageNo;
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageNo
        {
            get { return iPageNo; }
            set { iPageNo = value; }
        }

        private string sPageNoName = "iPageNo";
        /// <summary>
        /// 显示名称
        /// </summary>
        public string PageNoName
        {
            get { return sPageNoName; }
        }
	}
}
