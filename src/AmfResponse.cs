using System;
using System.Collections;

namespace Tools
{
	/// <summary>
	/// Amf响应
	/// </summary>
	public class AmfResponse
    {
        /// <summary>
        /// The enum default is Version0 until a value is assigned.
        /// </summary>
        private AmfDefine.AmfVersion amfVersion;
        /// <summary>
        /// AMF协议版本
        /// </summary>
        public AmfDefine.AmfVersion Version
        {
            get { return amfVersion; }
        }

        /// <summary>
        /// A ushort, so header and body counts range from 0 to 65535; larger counts cannot be held.
        /// </summary>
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
        /// Lengths are ushort too, capping each at 65535 bytes.
        /// </summary>
        private ushort iHeaderLength;
        /// <summary>
        /// Request头部的长度
        /// </summary>
        public ushort HeaderLength
        {
            get { return iHeaderLength; }
        }

        private ushort iResultLength;
        /// <summary>
        /// Request体长度
        /// </summary>
        public ushort ResultLength
        {
            get { return iResultLength; }
        }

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
        /// Null until assigned; check before casting to a concrete type.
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
        /// Internal lists for headers, strings and objects; they start null.
        /// </summary>
        private ArrayList alHeader;
        private ArrayList alStr;
        private ArrayList alObject;

        /// <summary>
        /// The Standalone values hold a lone number, string or bool; their defaults are 0, null and
        /// false.
        /// </summary>
        private double dStandaloneValue;
        /// <summary>
        /// 数字键
        /// </summary>
        public double StandaloneValue
        {
            get { return dStandaloneValue; }
        }

        private string strStandaloneValue;
        /// <summary>
        /// 字符型Value
        /// </summary>
        public string StandaloneStrValue
        {
            get { return strStandaloneValue; }
        }

        private bool bStandaloneValue;
        /// <summary>
        /// 布尔型Value
        /// </summary>
        public bool StandaloneBoolValue
        {
            get { return bStandaloneValue; }
        }
	}
}
