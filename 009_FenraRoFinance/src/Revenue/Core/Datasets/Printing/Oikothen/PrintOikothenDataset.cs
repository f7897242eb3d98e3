namespace FenraRo.Finance.Revenue.Core.Datasets.Printing.Oikothen;

/// <summary>
///Typed DataSet of the ex-officio charge list printout.
///</summary>
public partial class PrintOikothenDataset : global::System.Data.DataSet
{
}
