/*
 * Holds a request id and string metadata. JSON writes the Metadata dictionary, while XML ignores
 * that dictionary and uses MetadataArray instead.
 */
using FenraRo.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace FenraRo.Core.Models.Http
{
    public class ResponseMetadata
    {
        public ResponseMetadata()
        {
            Metadata = [];
        }

        [XmlIgnore]
        public Dictionary<string, string> Metadata { get; set; }
        public string RequestId { get; set; }

        [XmlArray("Metadata")]
        [JsonIgnore]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public SerializableKeyValuePair<string, string>[] MetadataArray
        {
            get
            {
                // Each read builds a fresh array, or null if Metadata is null, so editing the
                // returned array leaves Metadata unchanged.
                return Metadata?.Select(p => p.ToSerializablePair()).ToArray();
            }
            set
            {
                // A null array sets Metadata to null; ToDictionary throws on a duplicate or null
                // key.
                Metadata = value?.ToDictionary(p => p.Key, p => p.Value);
            }
        }
    }
}
