/*
 * Extends ErgazomenosBaseDto with a Vardies list of ErgazomenosVardiaDto items, which stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class ErgazomenosMeVardiesDto : ErgazomenosBaseDto
{
    public List<ErgazomenosVardiaDto> Vardies { get; set; }
}
