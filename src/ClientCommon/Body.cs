using System;
using System.Text;
using LitJson;

namespace ClientCommon
{
    /// <summary>
    /// Base of every command, response and event body. A body travels as the UTF-8 JSON of its public
    /// fields.
    /// </summary>
    public class Body
    {
        static Body()
        {
            // Guids travel as their string form.
            JsonMapper.RegisterExporter<Guid>((value, writer) => writer.Write(value.ToString()));
            JsonMapper.RegisterImporter<string, Guid>(value => new Guid(value));
        }

        public static byte[] SerializeRaw(Body body)
        {
            return Encoding.UTF8.GetBytes(JsonMapper.ToJson(body));
        }

        /// <summary>An empty pack gives null: the reply carried no body.</summary>
        public static T DeserializeRaw<T>(byte[] pack) where T : Body
        {
            if (pack == null || pack.Length == 0) return null;
            return JsonMapper.ToObject<T>(Encoding.UTF8.GetString(pack));
        }
    }
}
