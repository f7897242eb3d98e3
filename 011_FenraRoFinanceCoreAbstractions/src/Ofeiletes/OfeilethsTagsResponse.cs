/*
 * Response carrying a list of TagDefinitionDto; Tags is null until assigned.
 */
using FenraRo.Finance.Core.Abstractions.Tags;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;
public class OfeilethsTagsResponse : FenraRo.Core.Models.Http.Response
{
    public IList<TagDefinitionDto> Tags { get; set; }
}
