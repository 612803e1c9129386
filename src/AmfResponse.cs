/*
 * Decodes an AMF0 remoting response whose result is AMF3 data. The constructor reads, in wire
 * order, the version, the headers with their values kept raw, the body count, and then the first
 * body. For that body it reads the "/N/..." target, the response URI and the length, requires the
 * 0x11 switch marker, and decodes one AMF3 value. Every Read helper consumes bytes at the shared
 * cursor iPos, so the calls must follow the byte layout. ReadValue, ReadObject and AddMember
 * recurse through nested data and share the string, object and trait reference tables, which later
 * bytes can index.
 */
using System;
using System.Collections;
using System.IO;

namespace Tools
{
	/// <summary>
	/// Amf响应
	/// </summary>
	public class AmfResponse
    {
        private AmfDefine.AmfVersion amfVersion;
        /// <summary>
        /// AMF协议版本
        /// </summary>
        public AmfDefine.AmfVersion Version
        {
            get { return amfVersion; }
        }

        private ushort iHeaderCount;
        /// <summary>
        /// Arequest头部的数量
        /// </summary>
        public ushort HeaderCount
        {
            get { return iHeaderCount; }
        }

        private ushort iBodyCount;
        /// <summary>
        /// Request体的数量
        /// </summary>
        public ushort BodyCount
        {
            get { return iBodyCount; }
        }

        /// <summary>
        /// Holds only the length of the last header read, and stays 0 when there are no headers.
        /// </summary>
        private ushort iHeaderLength;
        /// <summary>
        /// Request头部的长度
        /// </summary>
        public ushort HeaderLength
        {
            get { return iHeaderLength; }
        }

        /// <summary>
        /// The value's end is found by decoding it, not from this length.
        /// </summary>
        private ushort iResultLength;
        /// <summary>
        /// Request体长度
        /// </summary>
        public ushort ResultLength
        {
            get { return iResultLength; }
        }

        /// <summary>
        /// The N taken from the body target. By AMF remoting convention it echoes the "/N" response
        /// URI that AmfRequest sent.
        /// </summary>
        private int iTarget;
        /// <summary>
        /// 目标主机
        /// </summary>
        public int Target
        {
            get { return iTarget; }
        }

        private string strTargetStr;
        /// <summary>
        /// 结果返回类型的字符串描述
        /// </summary>
        public string ResultStr
        {
            get { return strTargetStr; }
        }

        private byte[] bAryPayload;
        /// <summary>
        /// 完整的Amf响应对象
        /// </summary>
        public byte[] Payload
        {
            get { return bAryPayload; }
        }

        /// <summary>
        /// Null when the result is AMF3 null or undefined.
        /// </summary>
        private object oDataObj = null;
        /// <summary>
        /// 返回数据对象
        /// </summary>
        public object AmfData
        {
            get { return oDataObj; }
        }

        /// <summary>
        /// One DictionaryEntry per header, mapping its name to the raw value bytes. No member
        /// exposes this list.
        /// </summary>
        private ArrayList alHeader;
        /// <summary>
        /// The string reference table. ReadString adds only non-empty inline strings, and string
        /// references index into it.
        /// </summary>
        private ArrayList alStr;
        /// <summary>
        /// The object reference table. It holds XML text, dates, byte arrays, arrays and objects in
        /// the order they begin, and reference k returns the k-th entry as the same instance.
        /// </summary>
        private ArrayList alObject;
        /// <summary>
        /// 类特征表，以及读取时的当前位置
        /// </summary>
        private ArrayList alTraits;
        private int iPos;

        /// <summary>
        /// Set only when the result is an int or a double; otherwise it stays 0.
        /// </summary>
        private double dStandaloneValue;
        /// <summary>
        /// 数字键
        /// </summary>
        public double StandaloneValue
        {
            get { return dStandaloneValue; }
        }

        /// <summary>
        /// Set only when the result is a string; otherwise it stays null.
        /// </summary>
        private string strStandaloneValue;
        /// <summary>
        /// 字符型Value
        /// </summary>
        public string StandaloneStrValue
        {
            get { return strStandaloneValue; }
        }

        /// <summary>
        /// Set only when the result is a bool; otherwise it stays false.
        /// </summary>
        private bool bStandaloneValue;
        /// <summary>
        /// 布尔型Value
        /// </summary>
        public bool StandaloneBoolValue
        {
            get { return bStandaloneValue; }
        }

        /// <summary>
        /// 构造函数：按AMF0读取响应包，结果为AMF0切换标识0x11后的AMF3数值
        /// </summary>
        /// <param name="bAryPayload">完整的Amf响应包</param>
        public AmfResponse(byte[] bAryPayload)
        {
            this.bAryPayload = bAryPayload;
            amfVersion = (AmfDefine.AmfVersion)ReadUInt(2);
            iHeaderCount = (ushort)ReadUInt(2);
            alHeader = new ArrayList();
            for (int i = 0; i < iHeaderCount; i++)
            {
                // 头部：名称、必须理解标识、长度、数值（保留原始字节）
                string strHeaderName = ReadUtf8((int)ReadUInt(2));
                // Steps over the one-byte flag without reading its value.
                iPos++;
                iHeaderLength = (ushort)ReadUInt(4);
                // Header values are kept as bytes and never decoded, so they add nothing to the
                // AMF3 tables.
                alHeader.Add(new DictionaryEntry(strHeaderName, ReadBytes(iHeaderLength)));
            }
            // Only the first body is parsed.
            iBodyCount = (ushort)ReadUInt(2);
            // 目标为"/N/onResult"或"/N/onStatus"
            string[] strAryTarget = ReadUtf8((int)ReadUInt(2)).Split('/');
            // The target begins with "/", so segment 0 is empty. "/7/onResult" splits into "", "7"
            // and "onResult", giving Target 7 and ResultStr "onResult". A non-numeric N throws
            // FormatException, and fewer than three segments throw IndexOutOfRangeException.
            iTarget = int.Parse(strAryTarget[1]);
            strTargetStr = strAryTarget[2];
            // The response URI is read only to move past it.
            ReadUtf8((int)ReadUInt(2));
            iResultLength = (ushort)ReadUInt(4);
            // A wrong marker throws before any AMF3 decoding begins.
            if (bAryPayload[iPos++] != 0x11)
                throw new InvalidDataException("结果不是AMF3数值");
            alStr = new ArrayList();
            alObject = new ArrayList();
            alTraits = new ArrayList();
            oDataObj = ReadValue(null);
            if (oDataObj is int || oDataObj is double)
                dStandaloneValue = Convert.ToDouble(oDataObj);
            else if (oDataObj is string)
                strStandaloneValue = (string)oDataObj;
            else if (oDataObj is bool)
                bStandaloneValue = (bool)oDataObj;
        }

        /// <summary>
        /// 读取大端无符号数
        /// </summary>
        private uint ReadUInt(int iSize)
        {
            uint iValue = 0;
            for (int i = 0; i < iSize; i++)
                iValue = (iValue << 8) | bAryPayload[iPos++];
            return iValue;
        }

        /// <summary>
        /// 读取UTF-8字符串
        /// </summary>
        private string ReadUtf8(int iLength)
        {
            string str = Common.Byte2string(bAryPayload, iPos, iLength);
            iPos += iLength;
            return str;
        }

        /// <summary>
        /// 读取AMF3变长整数（U29）
        /// </summary>
        private int ReadU29()
        {
            // Common.AmfBytes2int decodes without moving iPos, so the loop then counts the bytes
            // used: up to three bytes carrying the 0x80 flag, plus the last byte. For example, 82
            // 2C gives 300 and moves 2, and FF FF FF FF moves 4.
            int iValue = Common.AmfBytes2int(bAryPayload, iPos);
            for (int i = 0; i < 3 && (bAryPayload[iPos] & 0x80) != 0; i++)
                iPos++;
            iPos++;
            return iValue;
        }

        /// <summary>
        /// 读取AMF3字符串，解析字符串引用
        /// </summary>
        private string ReadString()
        {
            int iRef = ReadU29();
            // A low bit of 0 means a reference into alStr, so 0x00 returns alStr[0] and 0x02
            // returns alStr[1].
            if ((iRef & 1) == 0)
                return (string)alStr[iRef >> 1];
            string str = ReadUtf8(iRef >> 1);
            // Empty strings are never referenced in AMF3, so they are not stored; 0x01 reads as ""
            // and leaves the table unchanged.
            if (str.Length > 0)
                alStr.Add(str);
            return str;
        }

        /// <summary>
        /// 读取指定数量的原始字节
        /// </summary>
        private byte[] ReadBytes(int iLength)
        {
            byte[] bAry = new byte[iLength];
            Array.Copy(bAryPayload, iPos, bAry, 0, iLength);
            iPos += iLength;
            return bAry;
        }

        /// <summary>
        /// 读取大端浮点数
        /// </summary>
        private double ReadDouble()
        {
            byte[] bAry = ReadBytes(8);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bAry);
            return BitConverter.ToDouble(bAry, 0);
        }

        /// <summary>
        /// 读取一个AMF3数值
        /// </summary>
        /// <param name="strName">数值所在的成员名</param>
        private object ReadValue(string strName)
        {
            byte bType = bAryPayload[iPos++];
            // Markers above 12 throw here rather than being read with the wrong layout.
            if (!Enum.IsDefined(typeof(AmfDefine.AmfType), (int)bType))
                throw new InvalidDataException("未知的AMF3类型标识: " + bType);
            switch ((AmfDefine.AmfType)bType)
            {
                case AmfDefine.AmfType.Undefine:
                case AmfDefine.AmfType.Null:
                    return null;
                case AmfDefine.AmfType.False:
                    return false;
                case AmfDefine.AmfType.True:
                    return true;
                case AmfDefine.AmfType.Integer:
                    // 29位有符号整数
                    return (ReadU29() << 3) >> 3;
                case AmfDefine.AmfType.Double:
                    return ReadDouble();
                case AmfDefine.AmfType.String:
                    return ReadString();
            }
            // 其余类型可以是对象表的引用
            int iRef = ReadU29();
            if ((iRef & 1) == 0)
                return alObject[iRef >> 1];
            switch ((AmfDefine.AmfType)bType)
            {
                case AmfDefine.AmfType.XmlDoc:
                case AmfDefine.AmfType.Xml:
                    // For XML, the rest of the U29 is the UTF-8 byte length.
                    string strXml = ReadUtf8(iRef >> 1);
                    alObject.Add(strXml);
                    return strXml;
                case AmfDefine.AmfType.Date:
                    // A date's U29 carries no length. Eight bytes follow, holding milliseconds
                    // since the Unix epoch in UTC.
                    DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ReadDouble());
                    alObject.Add(date);
                    return date;
                case AmfDefine.AmfType.ByteArray:
                    byte[] bAry = ReadBytes(iRef >> 1);
                    alObject.Add(bAry);
                    return bAry;
                case AmfDefine.AmfType.Array:
                    AmfDataArray array = new AmfDataArray();
                    array.Name = strName;
                    array.AlList = new ArrayList();
                    // The array enters alObject before its contents are read, so a nested
                    // reference back to it resolves, and RefIndex equals its table index.
                    array.RefIndex = alObject.Count;
                    alObject.Add(array);
                    // 关联部分只读过，数组只保留密集部分
                    for (string strKey = ReadString(); strKey.Length > 0; strKey = ReadString())
                        ReadValue(strKey);
                    // The dense count is iRef >> 1, and its elements get no member name.
                    for (int i = 0; i < iRef >> 1; i++)
                        array.AlList.Add(ReadValue(null));
                    return array;
            }
            // Only the Object marker reaches this point, because every other defined marker has
            // already returned.
            return ReadObject(strName, iRef);
        }

        /// <summary>
        /// 读取AMF3对象，解析类特征引用
        /// </summary>
        private AmfDataObject ReadObject(string strName, int iRef)
        {
            object[] oAryTraits;
            // With bit 1 clear, the traits are a reference: alTraits[iRef >> 2].
            if ((iRef & 2) == 0)
                oAryTraits = (object[])alTraits[iRef >> 2];
            else
            {
                if ((iRef & 4) != 0)
                    throw new NotSupportedException("不支持可外部化的对象");
                // The class name is read only to advance, though a non-empty name still enters
                // alStr.
                ReadString();
                // The sealed member count is iRef >> 4. For example, 0x0B means inline traits, not
                // externalizable, dynamic (bit 3) and no sealed members: an anonymous dynamic
                // object.
                string[] strAryName = new string[iRef >> 4];
                for (int i = 0; i < strAryName.Length; i++)
                    strAryName[i] = ReadString();
                // Stores the dynamic flag and the sealed names so that later objects can reuse
                // them by trait reference.
                oAryTraits = new object[] { (iRef & 8) != 0, strAryName };
                alTraits.Add(oAryTraits);
            }
            AmfDataObject obj = new AmfDataObject();
            obj.Name = strName;
            obj.AlName = new ArrayList();
            obj.AlValue = new ArrayList();
            obj.RefIndex = alObject.Count;
            // Registered before its members are read, as with arrays.
            alObject.Add(obj);
            // Sealed values follow in trait order, with no names on the wire.
            foreach (string strMember in (string[])oAryTraits[1])
                AddMember(obj, strMember);
            // Dynamic members follow as name/value pairs and end at an empty name.
            if ((bool)oAryTraits[0])
                for (string strKey = ReadString(); strKey.Length > 0; strKey = ReadString())
                    AddMember(obj, strKey);
            return obj;
        }

        /// <summary>
        /// 读取对象成员的数值并加入对象
        /// </summary>
        private void AddMember(AmfDataObject obj, string strMember)
        {
            // The member name becomes the Name of any nested array or object.
            object oValue = ReadValue(strMember);
            obj.Hash[strMember] = oValue;
            obj.AlName.Add(strMember);
            obj.AlValue.Add(oValue);
        }
	}
}
