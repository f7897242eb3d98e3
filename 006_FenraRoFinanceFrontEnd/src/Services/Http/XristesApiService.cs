/*
 * Wraps the user endpoints through CrudHttpClient and defines AppUserDto, the user shape
 * AppStateService stores. GetAll uses the /api/Xristes route, while the other calls go under
 * /api/Users. None of the calls passes an onError callback.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Xristes;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class XristesApiService
	{
		protected readonly CrudHttpClient _crudHttpClient;

		const string _baseUrl = "/api/Users";
		const string _alternativeUrl = "/api/Xristes";

		public XristesApiService(CrudHttpClient crudHttpClient)
		{
			_crudHttpClient = crudHttpClient;
		}

		public Task<XristisListResponse> GetAll()
		{
			string url = $"{_alternativeUrl}/GetAll/";
			return _crudHttpClient.GetJson<XristisListResponse>(url);
		}

		public Task Update(XristisDto body)
		{
			string url = $"{_baseUrl}/Update";
			// PutJson reads a typed XristisResponse, but the method returns a plain Task, so
			// callers cannot see it.
			return _crudHttpClient.PutJson<XristisResponse>(url, body);
		}

		public Task Delete(int id)
		{
			// The id goes into the path; for example, id 7 gives /api/Users/Delete/7.
			string url = $"{_baseUrl}/Delete/{id}";
			return _crudHttpClient.Delete(url);
		}

		public Task<ICollection<AppUserDto>> GetMissingUsers()
		{
			string url = $"{_baseUrl}/GetMissingUsers";
			return _crudHttpClient.GetJson<ICollection<AppUserDto>>(url);
		}

		public Task<ApplicationUserDto> ImportMissingUser(AppUserDto body)
		{
			string url = $"{_baseUrl}/ImportUserFromAuth";
			return _crudHttpClient.PostJson<ApplicationUserDto>(url, body);
		}
	}

	public class AppUserDto
	{
		public string UserId { get; set; }
		public string UserName { get; set; }
		public string FullName { get; set; }
		public int? ErgazomenosId { get; set; }
		public int? OrganizationId { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string LegalName { get; set; }
		public int PersonType { get; set; }
		public string Tin { get; set; }
		public string Email { get; set; }
		public string[] Roles { get; set; }
	}
}
