/*
 * A mutable pair of key and value strings; the empty constructor leaves both null.
 */
namespace Sunshine_v5.Utilities
{
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue()
        {
        }

        public KeyValue(string key, string val)
        {
            Key = key;
            Value = val;
        }
    }
}
