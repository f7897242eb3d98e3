/*
 * Posts subset requests to the KlimakesForou API and returns typed subsets of rows. Each method
 * appends an action name to baseUrl and posts the SubsetRequest as JSON through the inherited
 * httpSvc, with toasterShowError as the error callback. It returns only the Model of the reply.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class KlimakesForouHttpService : BaseHttpService
    {
        public KlimakesForouHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
            baseUrl = "/api/KlimakesForou";
        }

		public async Task<Subset<ForosKlimakaDto>> GetSubsetForosKlimaka(SubsetRequest subsetRequest)
		{
			string url = $"{baseUrl}/GetSubsetForosKlimaka";
			// The call is awaited before Model is read, so callers receive the unwrapped subset
			// and never see the response wrapper.
			return (await httpSvc.PostJson<Subset<ForosKlimakaDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}

		public async Task<Subset<EisforaAllilengyisKlimakaDto>> GetSubsetEisforaAllilengyisKlimaka(SubsetRequest subsetRequest)
		{
			string url = $"{baseUrl}/GetSubsetEisforaAllilengyisKlimaka";
			return (await httpSvc.PostJson<Subset<EisforaAllilengyisKlimakaDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}
	}
}
