/*
 * Defines a typed DataSet that holds one table, EisprakseisPerOfeili. Its rows are
 * EisprakseisPerOfeiliRow objects, each with a decimal EispraksiKatharou accessor.
 */
using System.Data;

namespace FenraRo.Finance.Revenue.Core.Models
{
    public class DiefkolinsiDataset : DataSet
    {
        public DiefkolinsiDataset()
        {
            EisprakseisPerOfeili = new EisprakseisPerOfeiliDatatable();
        }

        public EisprakseisPerOfeiliDatatable EisprakseisPerOfeili { get; set; }
    }

    public class EisprakseisPerOfeiliDatatable : DataTable
    {
        public EisprakseisPerOfeiliDatatable() : base("EisprakseisPerOfeili")
        {
            Columns.Add("EispraksiKatharou", typeof(decimal));
        }

        /// <summary>
        /// These two overrides make NewRow and the table's internal row creation produce
        /// EisprakseisPerOfeiliRow, so every row can be cast to that type.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new EisprakseisPerOfeiliRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(EisprakseisPerOfeiliRow);
        }
    }

    public class EisprakseisPerOfeiliRow : DataRow
    {
        public EisprakseisPerOfeiliRow(DataRowBuilder builder) : base(builder)
        {
        }

        public decimal EispraksiKatharou
        {
            get
            {
                // The column has no default, so a new row holds DBNull and this cast throws until
                // a value is assigned.
                return (decimal)this["EispraksiKatharou"];
            }
            set
            {
                this["EispraksiKatharou"] = value;
            }
        }
    }
}
