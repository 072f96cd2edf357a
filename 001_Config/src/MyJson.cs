using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Config
{
    public static class MyJson
    {
        /// <summary>
        /// Returns UTF-8 JSON for the runtime type of obj, so obj must not be null.
        /// </summary>
        public static string ObjectToJson(object obj)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                js.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
