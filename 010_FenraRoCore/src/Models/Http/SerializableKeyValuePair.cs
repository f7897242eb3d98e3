/*
 * Settable key/value class, serialized as a "KeyValue" element, standing in for KeyValuePair,
 * whose read-only properties XmlSerializer cannot set back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FenraRo.Core.Models.Http
{
    [XmlType("KeyValue")]
    [XmlRoot("KeyValue")]
    public class SerializableKeyValuePair<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }

    public static class SerializableKeyValuePairExtensions
    {
        /// <summary>
        /// Copies the pair's Key and Value into a new serializable instance.
        /// </summary>
        public static SerializableKeyValuePair<TKey, TValue> ToSerializablePair<TKey, TValue>(this KeyValuePair<TKey, TValue> pair)
        {
            return new SerializableKeyValuePair<TKey, TValue>
            {
                Key = pair.Key,
                Value = pair.Value
            };
        }
    }
}
