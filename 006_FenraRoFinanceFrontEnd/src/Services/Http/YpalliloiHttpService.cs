/*
 * Reads Ypalilos data from the /api/ypaliloi routes. GetAll loads the full list, and GetById puts
 * the id into the path, so id 12 requests /api/ypaliloi/GetYpalilos/12. Both await CrudHttpClient
 * with no error callback.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class YpalliloiHttpService
	{
		protected readonly CrudHttpClient _crudHttpClient;
		
		private const string _baseUrl = "/api/ypaliloi";
		public YpalliloiHttpService(CrudHttpClient crudHttpClient)
		{
			this._crudHttpClient = crudHttpClient;
		}

		public async Task<YpalilosListResponce> GetAll()
		{
			string uri = $"{_baseUrl}/GetAll";

			return await _crudHttpClient.GetJson<YpalilosListResponce>(uri);
		}

		public async Task<YpalilosResponce> GetById(int id)
		{
			string uri = $"{_baseUrl}/GetYpalilos/{id}";

			return await _crudHttpClient.GetJson<YpalilosResponce>(uri);
		}
	}
}
