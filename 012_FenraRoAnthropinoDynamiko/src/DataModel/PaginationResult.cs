/*
 * A generic page of results: a Data array with TotalLength and FilteredLength counts;
 * SubSetWithColInfo adds a string-to-string Columns map. Data starts empty, never null unless
 * assigned.
 */
#region

using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

#endregion

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class Subset<T>
    {
        public int TotalLength;
        public int FilteredLength;
        public T[] Data { get; set; }

        public Subset()
        {
            Data = new T[] { };
        }
    }

    public class SubSetWithColInfo<T> : Subset<T>
    {
        public Dictionary<string,string> Columns { get; set; }

    }
}
