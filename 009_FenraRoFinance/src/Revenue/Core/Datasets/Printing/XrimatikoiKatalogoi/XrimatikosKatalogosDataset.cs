namespace FenraRo.Finance.Revenue.Core.Datasets.Printing.XrimatikoiKatalogoi;

/// <summary>
///Typed DataSet of debt register printouts (notices, current charges).
///</summary>
public partial class XrimatikosKatalogosDataset : global::System.Data.DataSet
{
}
