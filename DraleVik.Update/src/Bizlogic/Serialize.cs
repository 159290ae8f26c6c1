/*
 * Converts objects to and from XML strings with XmlSerializer, and to and from JSON with
 * JavaScriptSerializer. UTF-8 byte arrays carry the text between strings and memory streams. Each
 * call builds a new serializer, so instances keep no state between calls.
 */
namespace DraleVik.Update.Bizlogic
{
    using System;
    using System.IO;
    using System.Text;
    using System.Web.Script.Serialization;
    using System.Xml;
    using System.Xml.Serialization;

    public class Serialize
    {
        /// <summary>
        /// Serializes T into a memory stream through a UTF-8 XML writer, then decodes the stream's
        /// bytes back into a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SerializeToXmlString<T>(T ToSerialize)
        {
            string XmlString = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer XmlSer = new
                XmlSerializer(typeof(T));
                XmlTextWriter xmlWriter = new
                  XmlTextWriter(ms, Encoding.UTF8);
                XmlSer.Serialize(xmlWriter, ToSerialize);
                XmlString = UTF8ByteArrayToString(((MemoryStream)
                  (xmlWriter.BaseStream)).ToArray());
            }
            return XmlString;
        }
        //Deserialize String to T
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T DeserializeXmlString<T>(string XmlString)
        {
            T ReturnTemplate;
            ReturnTemplate = default(T);
            using (MemoryStream ms = new
                MemoryStream(StringToUTF8ByteArray(XmlString)))
            {
                XmlSerializer XmlSer = new XmlSerializer(typeof(T));
                XmlTextWriter xmlWriter = new
                  XmlTextWriter(ms, Encoding.UTF8);
                ReturnTemplate = (T)XmlSer.Deserialize(ms);
            }
            return ReturnTemplate;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UTF8ByteArrayToString(Byte[] ArrBytes)
        {
            var utf8 = new UTF8Encoding();
            return utf8.GetString(ArrBytes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Byte[] StringToUTF8ByteArray(string XmlString)
        {
            var utf8 = new UTF8Encoding();
            return utf8.GetBytes(XmlString);
        }

        /// <summary>
        /// Raises the length cap to 100000000 characters so large objects can be written. Output
        /// longer than that still makes Serialize throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Obj2Json(object obj)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            js.MaxJsonLength = 100000000;
            return js.Serialize(obj);
        }


        /// <summary>
        /// Deserializes with the serializer's default length limit. Input longer than that limit,
        /// or text that does not fit T, throws to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T Json2Obj<T>(string obj)
        {

            JavaScriptSerializer js = new JavaScriptSerializer();
            return js.Deserialize<T>(obj);

        } 

    }
}
