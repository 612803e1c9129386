using System.Windows.Forms;
using System.Threading;     // 线程
using System.Text;          // 字符串
using System.Web;



namespace Tools
{
	/// <summary>
	/// 通用工具类
	/// </summary>
	public static partial class Common
	{
        /// <summary>
        ///  刷新步骤为 秒
        /// </summary>
        /// <param name="time">延迟时间</param>
        public static void Sleep(int time)
        {
            // Takes seconds, not milliseconds: Sleep(3) blocks 3000 ms. A time above 2147483
            // overflows int, and any negative time gives a negative delay that Thread.Sleep
            // rejects.
            Thread.Sleep(time*1000);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <param name="enc">编码格式</param>
        /// <param name="start">保存起始位</param>
        /// <param name="length">字符串长度</param>
        /// <returns></returns>
        public static string Byte2string(byte[] bAry, string enc, int start, int length)
        {
            return Encoding.GetEncoding(enc).GetString(bAry, start, length);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <param name="start">保存起始位</param>
        /// <param name="length">字符串长度</param>
        /// <returns></returns>
        public static string Byte2string(byte[] bAry, int start, int length)
        {
            // This overload alone defaults to UTF-8; every shorter overload falls back to gb2312.
            return Common.Byte2string(bAry, "UTF-8", start, length);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <param name="enc">编码格式</param>
        /// <param name="start">保存起始位</param>
        /// <returns></returns>
        public static string Byte2string(byte[] bAry, string enc, int start)
        {
            // Reads to the end of the array: 10 bytes from start 4 gives length 6. A null array
            // throws here on bAry.Length, and a start past the end yields a negative length.
            return Common.Byte2string(bAry, enc, start, bAry.Length - start);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <param name="start">保存起始位</param>
        /// <returns>字符串</returns>
        public static string Byte2string(byte[] bAry, int start)
        {
            return Common.Byte2string(bAry, "gb2312", start);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <param name="enc">编码格式</param>
        /// <returns></returns>
        public static string Byte2string(byte[] bAry, string enc)
        {
            return Common.Byte2string(bAry, enc, 0);
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="bAry">字符串</param>
        /// <returns></returns>
        public static string Byte2string(byte[] bAry)
        {
            return Common.Byte2string(bAry, "gb2312");
        }

        /// <summary>
        /// Amf对象转int
        /// </summary>
        /// <param name="bAry"></param>
        /// <returns></returns>
        public static int AmfBytes2int(byte[] bAry)
        {
            return Common.AmfBytes2int(bAry, 0);
        }

        /// <summary>
        /// Amf对象转int：读取从start开始的AMF3变长整数（U29，1到4个字节）
        /// </summary>
        /// <param name="bAry"></param>
        /// <param name="start">起始位</param>
        /// <returns></returns>
        public static int AmfBytes2int(byte[] bAry, int start)
        {
            int iValue = 0;
            for (int i = 0; i < 3; i++)
            {
                byte b = bAry[start + i];
                if ((b & 0x80) == 0)
                    return (iValue << 7) | b;
                iValue = (iValue << 7) | (b & 0x7F);
            }
            return (iValue << 8) | bAry[start + 3];
        }

        /// <summary>
        /// Amf对象中的字符串长度转int
        /// </summary>
        /// <param name="bAry"></param>
        /// <returns></returns>
        public static int AmfBytes2AmfStringInt(byte[] bAry)
        {
            // Reads from index 1, one byte later than AmfBytes2int(bAry).
            return Common.AmfBytes2int(bAry, 1);
        }
	}
}
