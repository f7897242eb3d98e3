namespace FenraRo.Finance.Supplies.Core.Datasets.Printing.Parastatika;

/// <summary>
///Typed DataSet of the expense documents list printout.
///</summary>
public partial class Dapanes_ParastatikaListDataSet : global::System.Data.DataSet
{
}
