namespace FenraRo.Finance.Revenue.Core.Datasets.Printing.Oikothen;

/// <summary>
///Typed DataSet of an ex-officio charge printout.
///</summary>
public partial class PrintEsodaDataset : global::System.Data.DataSet
{
}
