/*
 * Result types for those actions, built on MethodResult. The base adds a RedirectToUrl, one
 * subclass adds a list of per-ErgazomenosMinimalDto results, and each item of that list is a
 * MethodResult typed to ErgazomenosMinimalDto.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class EkkremotitaActionResponse : MethodResult
    {
        public string RedirectToUrl { get; set; }
    }

    public class EkkremotitaActionResponseMeErgazomenous : EkkremotitaActionResponse
    {
        /// <summary>
        /// Starts as an empty list, so results can be added without a null check.
        /// </summary>
        public List<ErgazomenosEkkremotitaActionResponse> Ergazomenoi { get; set; } = new List<ErgazomenosEkkremotitaActionResponse>();
    }

    public class ErgazomenosEkkremotitaActionResponse : MethodResult<ErgazomenosMinimalDto>
    {
    }
}
