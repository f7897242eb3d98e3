/*
 * Extends YpologismosProgressDto with a list of MergeErgazomenosListDto groups, which starts null.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class MergeErgazomenoiProgressDto : YpologismosProgressDto
	{
		public List<MergeErgazomenosListDto> Ergazomenoi { get; set; }
	}
}
