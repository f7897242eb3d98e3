/*
 * Wraps five endpoints of the MazikesEnergeiesMisthodosias API. Every method joins its action name
 * onto baseUrl and posts through the inherited httpSvc with toasterShowError as the error
 * callback. Each returns only the Model of the reply. Four methods send their request as JSON.
 * MazikiAnathesiApdApoExcel instead uploads one stream as a file alongside the request. Return
 * types differ by endpoint: an int count-like value, a detail DTO, a list of error entries, or a
 * bool.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{

	public class MazikesEnergeiesMisthodosiasHttpService : BaseHttpService 
	{


		public MazikesEnergeiesMisthodosiasHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
		{
			baseUrl = "/api/MazikesEnergeiesMisthodosias";
		}

		public async Task<int> MazikiAnathesiApd(MazikiAnathesiApdRequest request)
		{
			string url = $"{baseUrl}/MazikiAnathesiApd";

			return (await httpSvc.PostJson<int>(url, request, onError: toasterShowError)).Model;
		}


		/// <summary>
		/// Takes the same request type as MazikiAnathesiApd, but sends file content together with
		/// it.
		/// </summary>
		public async Task<int> MazikiAnathesiApdApoExcel(MazikiAnathesiApdRequest request, TaldevelStreamContent streamContent)
		{
			string url = $"{baseUrl}/MazikiAnathesiApdApoExcel";

			// PostFiles takes a collection of contents, so the single stream is wrapped in a
			// one-element list.
			return (await httpSvc.PostFiles<int>(url, request, new List<TaldevelStreamContent>() { streamContent }, onError: toasterShowError)).Model;
		}

		public async Task<MergeErgazomenoiDetailDto> GetMergeErgazomenoiDetailInfo(ErgazomenoiDetailRequest request)
		{
			string url = $"{baseUrl}/GetMergeErgazomenoiDetailInfo";

			return (await httpSvc.PostJson<MergeErgazomenoiDetailDto>(url, request, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Returns the error entries reported for the operation rather than a number, so an empty
		/// list means none were reported.
		/// </summary>
		public async Task<List<MazikiEnergeiaErrorDto>> MazikiProsthikiStoichion(MazikiAnathesiStoicheionMisthodosiasRequest request)
		{
			string url = $"{baseUrl}/MazikiProsthikiStoichion";

			return (await httpSvc.PostJson<List<MazikiEnergeiaErrorDto>>(url, request, onError: toasterShowError)).Model;
		}

		public async Task<bool> MergeErgazomenous(MergeErgazomenosRequest request)
		{
			string url = $"{baseUrl}/MergeErgazomenous";

			return (await httpSvc.PostJson<bool>(url, request, onError: toasterShowError)).Model;
		}
	}
}
