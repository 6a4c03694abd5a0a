/*
 * ToJson: an object as JSON text, used for request bodies.
 */
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    public static class ObjectExtensions
    {
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
