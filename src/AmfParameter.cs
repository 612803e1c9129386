/*
 * Encodes one call argument as the AMF0 marker 0x11, which switches the reader to AMF3, followed
 * by the argument as an AMF3 value. Each public constructor boxes its value and passes it to the
 * private constructor, which keeps the finished bytes in BytesContent. WriteValue chooses the type
 * marker and recurses into ArrayList elements. WriteU29 writes integers and lengths in the
 * variable-length form.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Tools
{
	/// <summary>
	/// Amf请求参数类
	/// </summary>
	public class AmfParameter
	{
        /// <summary>
        /// Read-only from outside; filled in by this class's constructors.
        /// </summary>
        private byte[] bAryContent;
        /// <summary>
        /// 参数
        /// </summary>
        public byte[] BytesContent
        {
            get { return bAryContent; }
        }

        /// <summary>
        /// 整型参数
        /// </summary>
        public AmfParameter(int iValue) : this((object)iValue) { }

        /// <summary>
        /// 浮点型参数
        /// </summary>
        public AmfParameter(double dValue) : this((object)dValue) { }

        /// <summary>
        /// 字符串参数
        /// </summary>
        public AmfParameter(string strValue) : this((object)strValue) { }

        /// <summary>
        /// 布尔型参数
        /// </summary>
        public AmfParameter(bool bValue) : this((object)bValue) { }

        /// <summary>
        /// 数组参数，元素为以上各类型
        /// </summary>
        public AmfParameter(ArrayList alValue) : this((object)alValue) { }

        /// <summary>
        /// AMF0切换标识0x11，后跟AMF3数值
        /// </summary>
        private AmfParameter(object oValue)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(0x11);
            WriteValue(ms, oValue);
            bAryContent = ms.ToArray();
        }

        /// <summary>
        /// 写入AMF3数值
        /// </summary>
        private static void WriteValue(MemoryStream ms, object oValue)
        {
            // AMF3 integers hold 29 signed bits, from -0x10000000 to 0x0FFFFFFF. Masking to 29
            // bits stores a negative number as its two's complement: -1 becomes 0x1FFFFFFF, which
            // WriteU29 emits as FF FF FF FF.
            if (oValue is int && (int)oValue >= -0x10000000 && (int)oValue <= 0x0FFFFFFF)
            {
                ms.WriteByte((byte)AmfDefine.AmfType.Integer);
                WriteU29(ms, (int)oValue & 0x1FFFFFFF);
            }
            else if (oValue is int || oValue is double)
            {
                ms.WriteByte((byte)AmfDefine.AmfType.Double);
                byte[] bAry = BitConverter.GetBytes(Convert.ToDouble(oValue));
                // AMF doubles are big-endian, so the BitConverter bytes are reversed on
                // little-endian hosts.
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(bAry);
                ms.Write(bAry, 0, 8);
            }
            else if (oValue is string)
            {
                ms.WriteByte((byte)AmfDefine.AmfType.String);
                byte[] bAry = Encoding.UTF8.GetBytes((string)oValue);
                // The length counts UTF-8 bytes, and the low bit 1 marks an inline string rather
                // than a reference. For example, "abc" gives (3 << 1) | 1 = 7, a single byte 0x07.
                WriteU29(ms, (bAry.Length << 1) | 1);
                ms.Write(bAry, 0, bAry.Length);
            }
            else if (oValue is bool)
            {
                ms.WriteByte((byte)((bool)oValue ? AmfDefine.AmfType.True : AmfDefine.AmfType.False));
            }
            else if (oValue is ArrayList)
            {
                ArrayList alValue = (ArrayList)oValue;
                ms.WriteByte((byte)AmfDefine.AmfType.Array);
                // The dense element count carries the same inline flag, so three elements give
                // 0x07.
                WriteU29(ms, (alValue.Count << 1) | 1);
                // 空的关联部分
                ms.WriteByte(0x01);
                // Elements go back through WriteValue, so nested ArrayLists work. An unsupported
                // element throws partway through, which makes the constructor fail.
                foreach (object oItem in alValue)
                    WriteValue(ms, oItem);
            }
            else
            {
                // Null also reaches this branch, because every is test is false for null.
                throw new ArgumentException("不支持的参数类型: " + oValue);
            }
        }

        /// <summary>
        /// 写入AMF3变长整数（U29，1到4个字节）
        /// </summary>
        private static void WriteU29(MemoryStream ms, int iValue)
        {
            // Values from 0x200000 up take four bytes: three 7-bit groups, each with the 0x80
            // continuation flag, then a last byte carrying 8 bits. Callers pass values from 0 to
            // 0x1FFFFFFF.
            if (iValue >= 0x200000)
            {
                ms.WriteByte((byte)((iValue >> 22) | 0x80));
                ms.WriteByte((byte)((iValue >> 15) | 0x80));
                ms.WriteByte((byte)((iValue >> 8) | 0x80));
                ms.WriteByte((byte)iValue);
                return;
            }
            if (iValue >= 0x4000)
                ms.WriteByte((byte)((iValue >> 14) | 0x80));
            if (iValue >= 0x80)
                ms.WriteByte((byte)((iValue >> 7) | 0x80));
            // Smaller values take 1 to 3 bytes of 7 bits each, most significant first. For 300
            // this gives (300 >> 7) | 0x80 = 0x82, then 300 & 0x7F = 0x2C.
            ms.WriteByte((byte)(iValue & 0x7F));
        }
	}
}
