/*
 * Node in a tree of report field descriptions, where Children holds nested nodes and ParentGuid
 * links upward. Each instance gets a fresh Guid on construction; ParentGuid stays Guid.Empty until
 * set.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class ReportFieldAttributeDto
{
    public ReportFieldAttributeDto()
    {
        Guid = Guid.NewGuid();
    }
    public string Key { get; set; }
    public string GreekDescription { get; set; }
    public string ExampleValue { get; set; }
    public string ReportDataTypeDescription { get; set; }
    public ReportDataType ReportDataType { get; set; }
    public string Comments { get; set; }
    public int Level { get; set; }
    public Guid Guid { get; set; }
    public Guid ParentGuid { get; set; }
    public List<ReportFieldAttributeDto> Children { get; set; }
    
}
