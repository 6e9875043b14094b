/*
 * Carries exceptions across a SOAP web service boundary. SerializeToSoapException turns an
 * exception into SOAP text with SoapFormatter and wraps that text in a CDATA node inside the
 * fault's detail element. On the other side, DeserializeSoapException reads that node back and
 * rebuilds the exception through DeSerializeObject. DeSerializeObject uses a nested binder that
 * only lets the formatter resolve types deriving from Exception. A fault that lacks the detail
 * node is returned to the caller as it is.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.Serialization.Formatters.Soap;

namespace Selletec.ErpLink
{
    /// <summary>
    /// 通过 WEB Service 传送异常
    /// </summary>
    public sealed class ExceptionUtils
    {
        /// <summary>
        /// 把一个对象序列化成为一个字符串
        /// </summary>
        public static string SerializeObject(Object instance)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                SoapFormatter formatter = new SoapFormatter();
                formatter.Serialize(ms, instance);

                // Rewinds the stream after writing, because otherwise ReadToEnd would start at the
                // end and return an empty string.
                ms.Position = 0;

                using (StreamReader sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 把一个序列化之后的字符串反序列化成为一个对象；只读出异常类型
        /// </summary>
        public static Object DeSerializeObject(string data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    sw.Write(data);
                    // Flushes the writer's buffer into the stream before rewinding, or the
                    // formatter would see missing or partial data.
                    sw.Flush();

                    ms.Position = 0;

                    SoapFormatter formatter = new SoapFormatter();
                    formatter.Binder = new ExceptionBinder();

                    // Deserializes while the writer is still open, since disposing the writer also
                    // closes the underlying stream.
                    return formatter.Deserialize(ms);
                }
            }
        }

        /// <summary>
        /// 从SoapException反序列化出实际异常
        /// </summary>
        public static Exception DeserializeSoapException(SoapException ex)
        {
            // The fault carries no serialized exception, for example one raised by the SOAP stack
            // itself, so the SoapException is returned unchanged.
            if (ex.Detail == null || ex.Detail["Serialized-Exception-Info"] == null)
            {
                return ex;
            }

            // The node's first child is the CDATA section added by SerializeToSoapException, and
            // its Value is the raw serialized text.
            string tmp = ex.Detail["Serialized-Exception-Info"].FirstChild.Value;

            //反序列化成实际的异常
            return DeSerializeObject(tmp) as Exception;
        }

        /// <summary>
        /// 把异常序列化成为一个SoapException；SoapException作为一个严重的SOAP错误，将终止客户端
        /// </summary>
        public static SoapException SerializeToSoapException(Exception ex)
        {
            // 把异常对象序列化成为一个字符串
            string tmpException = SerializeObject(ex);

            // 把字符串放置在 SoapException 的自定义节点中
            XmlDocument doc = new XmlDocument();
            // Uses SoapException.DetailElementName so the node is accepted as the fault's standard
            // detail element.
            XmlNode detailNode = doc.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name,
                SoapException.DetailElementName.Namespace);
            XmlNode exceptionNode = doc.CreateNode(XmlNodeType.Element, "Serialized-Exception-Info", "http://erp-client.example/Serialized-Exception-Info");
            exceptionNode.AppendChild(exceptionNode.OwnerDocument.CreateCDataSection(tmpException));
            detailNode.AppendChild(exceptionNode);

            // Keeps the original exception as the inner exception and reports a client fault code.
            SoapException tmpSoapAnyException = new SoapException(ex.Message, SoapException.ClientFaultCode,
                "http://erp-client.example", detailNode, ex);

            return tmpSoapAnyException;
        }

        /// <summary>
        /// 只绑定异常类型，其他类型抛出 SerializationException
        /// </summary>
        private sealed class ExceptionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type from the formatter's type and assembly names; any type that
                // does not resolve or is not an Exception makes deserialization fail with
                // SerializationException.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !typeof(Exception).IsAssignableFrom(type))
                {
                    throw new SerializationException("Type is not an exception: " + typeName);
                }
                return type;
            }
        }
    }
}
