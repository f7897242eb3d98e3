namespace FenraRo.Finance.Revenue.Core.Datasets.Printing.Diakanonismoi;

/// <summary>
///Typed DataSet of the active settlements printout.
///</summary>
public partial class DiakanonismosDataset : global::System.Data.DataSet
{
}
