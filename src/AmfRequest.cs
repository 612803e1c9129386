/*
 * Builds an AMF0 remoting message with the given version and counts and writes one body. The body
 * holds the target method name, a response URI "/N" where N numbers the request, and a data block.
 * That block is an AMF0 strict-array header carrying pamCount, followed by the caller's parameter
 * bytes. The constructors only store values; Payload assembles fresh bytes on each read, using
 * WriteBigEndian for counts and lengths and WriteString for the two names.
 */
using System.IO;
using System.Text;
using System.Threading;

namespace Tools
{
	/// <summary>
	/// Amf请求
	/// </summary>
	public partial class AmfRequest
    {
        private AmfDefine.AmfVersion amfVersion;
        private ushort iHeaderCount;
        private ushort iBodyCount;
        private string sTargetStr;
        private int iResponseIndex;
        private byte[] bAryParameterCount;
        private byte[] bAryParameter;
        /// <summary>
        /// 已创建的请求数量，用于给请求编号
        /// </summary>
        private static int iRequestCount;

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

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="amfVersion">AMF协议版本</param>
        /// <param name="iHeaderCount">头部数量</param>
        /// <param name="iBodyCount">请求体数量</param>
        /// <param name="strTargetStr">目标响应方法</param>
        /// <param name="pamCount">参数数量</param>
        /// <param name="bAryParameter">请求参数</param>
        public AmfRequest(AmfDefine.AmfVersion amfVersion, ushort iHeaderCount, ushort iBodyCount, string strTargetStr, int pamCount, byte[] bAryParameter)
        {
            this.amfVersion = amfVersion;
            this.iHeaderCount = iHeaderCount;
            this.iBodyCount = iBodyCount;
            this.sTargetStr = strTargetStr;
            // Interlocked.Increment on the static counter gives each instance its own number,
            // starting at 1, even when instances are created on several threads.
            this.iResponseIndex = Interlocked.Increment(ref iRequestCount);
            // AMF0严格数组标识，后跟32位大端参数数量
            this.bAryParameterCount = new byte[] { 0x0A, (byte)(pamCount >> 24), (byte)(pamCount >> 16), (byte)(pamCount >> 8), (byte)pamCount };
            // The reader takes as many values as the strict-array count says, so pamCount should
            // equal the number of encoded values concatenated in bAryParameter. For example, a
            // count of 2 is written as 0A 00 00 00 02.
            this.bAryParameter = bAryParameter;
        }

        /// <summary>
        /// 完整的Amf请求包，响应返回到"/请求编号"
        /// </summary>
        public byte[] Payload
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                // Version3 is written as 00 03.
                WriteBigEndian(ms, (int)amfVersion, 2);
                WriteBigEndian(ms, iHeaderCount, 2);
                WriteBigEndian(ms, iBodyCount, 2);
                WriteString(ms, sTargetStr);
                // A reply names this number in its target, and AmfResponse exposes it as Target.
                WriteString(ms, "/" + iResponseIndex);
                // The body length is the 5-byte array header plus the parameter bytes. A single
                // AmfParameter(5), encoded as 11 04 05, gives 8, written as 00 00 00 08.
                WriteBigEndian(ms, bAryParameterCount.Length + bAryParameter.Length, 4);
                ms.Write(bAryParameterCount, 0, bAryParameterCount.Length);
                ms.Write(bAryParameter, 0, bAryParameter.Length);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 写入大端数字
        /// </summary>
        private static void WriteBigEndian(MemoryStream ms, int iValue, int iSize)
        {
            // Writes the most significant byte first and drops bits above iSize bytes, e.g. 0x0102
            // with size 2 gives 01 02.
            for (int i = iSize - 1; i >= 0; i--)
                ms.WriteByte((byte)(iValue >> (8 * i)));
        }

        /// <summary>
        /// 写入AMF0字符串：16位长度加UTF-8字节
        /// </summary>
        private static void WriteString(MemoryStream ms, string str)
        {
            byte[] bAry = Encoding.UTF8.GetBytes(str);
            // The prefix counts UTF-8 bytes, not characters, so each Chinese character adds 3.
            WriteBigEndian(ms, bAry.Length, 2);
            ms.Write(bAry, 0, bAry.Length);
        }
	}
}
