/*
 * Thin wrapper that turns objects into JSON strings and back using Json.NET's default settings.
 */
using Newtonsoft.Json;

namespace AGInterfaces.Models
{
    public class Serializer
    {
        public string
                    Serialize<T>(T @object)
        {
            return JsonConvert.SerializeObject(@object);
        }

        public T 
                    Deserialize<T>(string @object)
        {
            return JsonConvert.DeserializeObject<T>(@object);
        }
    }
}
