namespace Tools
{
	/// <summary>
	/// Amf请求参数类
	/// </summary>
	public class AmfParameter
	{
        /// <summary>
        /// Read-only from outside; null until filled in by this class.
        /// </summary>
        private byte[] bAryContent;
        /// <summary>
        /// 参数
        /// </summary>
        public byte[] BytesContent
        {
            get { return bAryContent; }
        }
	}
}
