namespace Tools
{
	/// <summary>
	/// Amf请求
	/// </summary>
	public partial class AmfRequest
    {
        /// <summary>
        /// The short constructor sets AMF version 3, zero headers and one body; only the target,
        /// parameter count and parameters vary.
        /// </summary>
        private AmfDefine.AmfVersion amfVersion;
        private ushort iHeaderCount;
        private ushort iBodyCount;
        private string sTargetStr;
        private int iResponseIndex;
        private byte[] bAryParameterCount;
        private byte[] bAryParameter;

        /// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="strTargetStr">目标响应方法</param>
		/// <param name="pamCount">参数数量</param>
		/// <param name="bAryParameter">请求参数</param>
        public AmfRequest(string strTargetStr, int pamCount, byte[] bAryParameter)
            : this(AmfDefine.AmfVersion.Version3, 0, 1, strTargetStr, pamCount, bAryParameter)
        {

        }
	}
}
