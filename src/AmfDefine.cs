using System;

namespace Tools
{
	/// <summary>
	/// Amf的数据类型标识定义
	/// </summary>
	public class AmfDefine
	{
        /// <summary>
        /// AMF 版本
        /// </summary>
        public enum AmfVersion
        {
            /// <summary>
            /// 请求解析
            /// </summary>
            Version0 = 0,
            /// <summary>
            /// 响应解析
            /// </summary>
            Version3 = 3,
        }

        /// <summary>
        /// AMF数据类型
        /// </summary>
        public enum AmfType
        {
            /// <summary>
            /// 不存在
            /// </summary>
            Undefine = 0,
            /// <summary>
            /// 空
            /// </summary>
            Null = 1,
            /// <summary>
            /// 假
            /// </summary>
            False = 2,
            /// <summary>
            /// 真
            /// </summary>
            True = 3,
            /// <summary>
            /// 整型
            /// </summary>
            Integer = 4,
            /// <summary>
            /// 浮点型
            /// </summary>
            Double = 5,
            /// <summary>
            /// 字符串
            /// </summary>
            String = 6,
            /// <summary>
            /// XML文档
            /// </summary>
            XmlDoc = 7,
            /// <summary>
            /// 日期类
            /// </summary>
            Date = 8,
            /// <summary>
            /// 数组
            /// </summary>
            Array = 9,
            /// <summary>
            /// 对象
            /// </summary>
            Object = 10,
            /// <summary>
            /// XML文件
            /// </summary>
            Xml = 11,
            /// <summary>
            /// 二进制数组
            /// </summary>
            ByteArray = 12,
        }
	}
}
