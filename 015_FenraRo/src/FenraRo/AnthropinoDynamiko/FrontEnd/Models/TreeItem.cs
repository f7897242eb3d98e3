/*
 * Holds one node of a display tree: a label, an id, a child list that starts empty, and expanded
 * and selected flags.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Models
{
    public class TreeItem
    {
        public string Text { get; set; }
        public int Id { get; set; }
        public List<TreeItem> Items { get; set; } = new List<TreeItem>();
        public bool Expanded { get; set; }
        /// <summary>
        /// Both a null and an empty Items list give false, because a null count compares as false.
        /// </summary>
        public bool HasChildren => Items?.Count > 0;
        public bool Selected { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
