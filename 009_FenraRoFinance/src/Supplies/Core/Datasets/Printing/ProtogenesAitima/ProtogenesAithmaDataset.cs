namespace FenraRo.Finance.Supplies.Core.Datasets.Printing.ProtogenesAitima;

/// <summary>
///Typed DataSet of the primary request printout.
///</summary>
public partial class ProtogenesAithmaDataset : global::System.Data.DataSet
{
}
