/*
 * Describes one column by id, name and group type, as listed in AnadromikoAnalysiDto.Columns.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoAnalysiColumnDto
    {
        public int Id { get; set; }
        public string ColumnName { get; set; }
        public MisthodosiaApp.DataModel.TyposOmadasStoicheiouMisthodosias ColumnType { get; set; }
	}
}
