/*
 * A marker attribute that holds an Order number and Perigafi and GroupPerigafi strings; it has no
 * behaviour of its own.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class TaldevelExportExcelAttribute : Attribute
    {
        public int Order { get; set; }
        public string Perigafi { get; set; }
        public string GroupPerigafi { get; set; }
    }
}
