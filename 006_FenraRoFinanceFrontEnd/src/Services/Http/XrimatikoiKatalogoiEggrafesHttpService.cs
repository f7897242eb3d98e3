/*
 * Calls the XrimatikoiKatalogoiEggrafes API for a paged list view through CrudHttpClient,
 * implementing IHttpListService for that list's DTO. Every request path is the fixed base route
 * plus an action name, and every request failure is reported to the user through the toaster with
 * the exception text. The two menu methods return new empty lists whatever the selection flag.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class XrimatikoiKatalogoiEggrafesHttpService : IHttpListService<XrimatikosKatalogosEggrafhListDto>
	{
		protected readonly CrudHttpClient _crudHttpClient;
		protected readonly IToaster _toasterSrv;


		private const string _baseUrl = "/api/XrimatikoiKatalogoiEggrafes/";

		public XrimatikoiKatalogoiEggrafesHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
		{
			this._toasterSrv = toaster;
			this._crudHttpClient = crudHttpClient;
		}


		public async Task<Subset<XrimatikosKatalogosEggrafhListDto>> PagedAndSorted(SubsetRequest subset)
		{
			// nameof makes the route segment follow the method name, so renaming the method
			// changes the endpoint it calls.
			string uri = $"{_baseUrl}{nameof(PagedAndSorted)}";

			return await _crudHttpClient.PostJson<Subset<XrimatikosKatalogosEggrafhListDto>>(uri, subset, onError: (url, ex) =>
			{
				// The toast message embeds the exception's text; what the call returns after an
				// error is decided by CrudHttpClient.
				this._toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}");
			});
		}

		/// <summary>
		/// Without presets, the filters come from a GET; the overload below POSTs the preset list
		/// to the same GetDynamicFilters route.
		/// </summary>
		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
		{
			string uri = $"{_baseUrl}GetDynamicFilters";

			return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(uri, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}");
			});
		}

		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
		{
			string uri = $"{_baseUrl}GetDynamicFilters";

			return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(uri, presetFilters, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}");
			});
		}


		public async Task<ICollection<string>> GetColumnOrderings()
		{
			// The same nameof rule applies as in PagedAndSorted: the route segment is
			// GetColumnOrderings.
			string uri = $"{_baseUrl}{nameof(GetColumnOrderings)}";

			return await _crudHttpClient.GetJson<ICollection<string>>(uri, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}");
			});
		}

		public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
		{
			return new List<MenuItem>();
		}

		public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
		{
			return new List<MenuItem>();
		}

	}
}
