/*
 * Calls the XrimatikoiKatalogoiEispraxeis API to split collection amounts across
 * XreoseisGiaEispraxhKatalogouDto items and to load those items. The two calculation methods skip
 * the request when there is nothing to send, and all three report failures through the toaster.
 * Routes are fixed strings under the base URL and do not follow the method names.
 */
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class XrimatikoiKatalogoiEispraxeisHttpService
	{
		protected readonly CrudHttpClient _crudHttpClient;
		protected readonly IToaster _toasterSrv;


		private const string _baseUrl = "/api/XrimatikoiKatalogoiEispraxeis/";


		public XrimatikoiKatalogoiEispraxeisHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
		{
			this._toasterSrv = toaster;
			this._crudHttpClient = crudHttpClient;
		}



		public async Task<List<XreoseisGiaEispraxhKatalogouDto>> AnalisiPosouEispraxisEggrafis(List<XreoseisGiaEispraxhKatalogouDto> items)
		{
			// A null list comes back as null and an empty list as the same empty instance, with no
			// request made.
			if (items is null || !items.Any())
			{
				return items;
			}

			string uri = $"{_baseUrl}AnalisiPosonEispraxisEggrafonKatalogou";

			return await _crudHttpClient.PostJson<List<XreoseisGiaEispraxhKatalogouDto>>(uri, items, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα κατά την ανάλυση του ποσού είσπραξης");
			});

		}

		public async Task<List<XreoseisGiaEispraxhKatalogouDto>> EispraxiSpecificAmout(EispraxiSpecificAmountRequest req)
		{
			// req itself must not be null. With no charges or a zero amount, a new empty list is
			// returned without calling the server.
			if (req.Xreoseis is null || !req.Xreoseis.Any() || req.PosoProsEispraxi == 0)
			{
				return [];
			}

			string uri = $"{_baseUrl}CalculateEispraxiSpecificAmount";

			return await _crudHttpClient.PostJson<List<XreoseisGiaEispraxhKatalogouDto>>(uri, req, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα κατά την ανάλυση του ποσού είσπραξης");
			});
		}

		public async Task<Response<List<XreoseisGiaEispraxhKatalogouDto>>> GetEggrafesGiaEispraxhKatalogou(SearchPagingDto searchPagingDto)
		{

			// Unlike the calculation calls, this one posts without checking its input and returns
			// the server's Response wrapper.
			string uri = $"{_baseUrl}Eggrafes/ForEispraxi";

			return await _crudHttpClient.PostJson<Response<List<XreoseisGiaEispraxhKatalogouDto>>>(uri, searchPagingDto, onError: (url, ex) =>
			{
				this._toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των χρεώσεων: {ex}");
			});
		}

	}
}
