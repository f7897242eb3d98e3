/*
 * Class attribute that can be repeated on one class and tags it with a Perigrafi and a
 * TiposEggrafou. The TiposEggrafou is fixed by the constructor, while Perigrafi stays publicly
 * settable.
 */
using System;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class ReportDatasourceAttribute : Attribute
{
    public ReportDatasourceAttribute(string perigrafi, FenraRo.Finance.Core.Abstractions.Printing.TiposEggrafou tiposEggrafou)
    {
        this.TiposEggrafou = tiposEggrafou;
        this.Perigrafi = perigrafi;
    }
    public FenraRo.Finance.Core.Abstractions.Printing.TiposEggrafou TiposEggrafou { get; private set; }
    public string Perigrafi { get; set; }
}
