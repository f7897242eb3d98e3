/*
 * Describes one grid column's saved state: an int Index, a Width kept as a string rather than a
 * number, Visible and Locked flags, and the strings Id and Field.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Options.View_Settings
{
    public class GridColumnSettingsDto
    {
        public int Index { get; set; }
        public string Width { get; set; }
        public bool Visible { get; set; }
        public bool Locked { get; set; }
        public string Id { get; set; }
        public string Field { get; set; }
    }
}
