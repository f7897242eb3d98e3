/*
 * Client-side service that loads income outturn figures for a given year from /api/apologismos/.
 * One call wraps the year in a DataTables-style request and POSTs it, and the other puts the year
 * in a GET path.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Proypologismos.Apologismos;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class ApologismosHttpService
	{
		protected readonly CrudHttpClient _crudHttpClient;
		protected readonly IToaster _toasterSrv;

		private const string _baseUrl = "/api/apologismos/";


		public ApologismosHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
		{
			_toasterSrv = toaster;
			_crudHttpClient = crudHttpClient;
		}

		/// <summary>
		/// Διαβάζει τα έσοδα του συγκεκριμένου έτους
		/// </summary>
		/// <param name="etos"></param>
		/// <returns></returns>
		public async Task<ApologismosEsodonResponseDto> GetApologismoEsodon(string etos)
		{
			// Sorts ascending by column index 0, which is the single "etos" column defined below.
			// That column's search value carries the requested year, so the request filters on it.
			List<OrderT> lOrder = new()
			{
				new OrderT
				{
					Column =	0,
					Dir =	"asc"
				}
			};



			List<ColumnT> lColumns = new()
			{
				new ColumnT
				{
					Data = "etos",
					Name =	"Έτος",
					Orderable = true,
					Searchable = true,
					Search = new SearchT
					{
						Value = etos
					}
				}
			};

			var query = new DataTablesRequestDto
			{
				Order = lOrder,
				Columns = lColumns.ToArray()
			};


			// Being const, the URL is joined at compile time from _baseUrl, giving
			// "/api/apologismos/Esodon".
			const string url = _baseUrl + "Esodon";
			return await _crudHttpClient.PostJson<ApologismosEsodonResponseDto>(url, query, null,
				(url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
		}

		/// <summary>
		/// Διαβάζει τα έσοδα του συγκεκριμένου έτους
		/// </summary>
		/// <param name="etos"></param>
		/// <returns></returns>
		public async Task<ApologismosEsodonResponseDto> GetApologismoEsodonGrouped(string etos)
		{
			// Builds the path from a literal with the same prefix as _baseUrl and appends etos as
			// a path segment. Unlike GetApologismoEsodon, it passes no onError callback.
			var url = "/api/apologismos/EsodonGrouped/" + etos;
			return await _crudHttpClient.GetJson<ApologismosEsodonResponseDto>(url);
		}
	}
}
