/*
 * Fixes the generic ErgazomenosHttpService to ErgazomenosDto, which gives a non-generic type; the
 * constructor only passes its dependencies to the base.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class ErgazomenosHttpService : ErgazomenosHttpService<ErgazomenosDto>
{
    public ErgazomenosHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {

    }
}
