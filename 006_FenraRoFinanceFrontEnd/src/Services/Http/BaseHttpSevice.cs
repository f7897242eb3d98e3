using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	/// <summary>
	/// Base for services that set baseUrl in an override; the default null! means subclasses must
	/// set it before any call.
	/// </summary>
	public class BaseHttpSevice
	{
		protected readonly CrudHttpClient _crudHttpClient;
		protected readonly IToaster _toasterSrv;
		protected virtual string baseUrl { get; set; } = null!;

		public BaseHttpSevice(CrudHttpClient crudHttpClient, IToaster toaster)
		{
			_toasterSrv = toaster;
			_crudHttpClient = crudHttpClient;
		}

		public async Task<ICollection<T>> GetAll<T>()
		{
			// Trims any trailing "/" from baseUrl before adding "/GetAll", so the path keeps a
			// single separator, for example "/api/apodeixeisesodon/GetAll".
			var url = baseUrl.TrimEnd('/') + "/GetAll";
			return await _crudHttpClient.GetJson<ICollection<T>>(url);
		}
	}
}
