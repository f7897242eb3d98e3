/*
 * Attribute describing a report field: description, example value, data type and comments.
 */
using System;

namespace FenraRo.Core.Models;

public class ReportFieldAttribute : Attribute
{
    public string GreekDescription { get; set; }
    public string ExampleValue { get; set; }
    public ReportDataType ReportDataType { get; set; }
    public string Comments { get; set; }
}
