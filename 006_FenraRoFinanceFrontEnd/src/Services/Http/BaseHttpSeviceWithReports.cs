/*
 * Extends the base HTTP service with report calls that each derived service gets against its own
 * baseUrl. The main GetPdf overload builds a query string and POSTs a SubsetRequest to the
 * PdfBytes action, returning the PDF bytes. The two shorter overloads supply an empty entityId or
 * a new SubsetRequest and delegate to it. Print filter data sets are fetched by POSTing the
 * current filters to a path that ends in the document type.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Subset;
using Sotsera.Blazor.Toaster;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class BaseHttpSeviceWithReports : BaseHttpSevice
	{
		public BaseHttpSeviceWithReports(CrudHttpClient crudHttpClient, IToaster toaster) : base(crudHttpClient, toaster)
		{
		}


		/// <summary>
		/// Διαβάζει το pdf από το server μέσα από POST
		/// </summary>
		/// <param name="tiposEggrafou"></param>
		/// <param name="entityId"></param>
		/// <param name="subsetRequest"></param>
		/// <param name="reportId"></param>
		/// <returns></returns>
		public async Task<byte[]> GetPdf(TiposEggrafou tiposEggrafou, string entityId, SubsetRequest subsetRequest, int? reportId)
		{
			// Parameters are appended in a fixed order with tiposEggrafou always first. For
			// example, reportId 5 and entityId "12" give
			// "?tiposEggrafou=Esoda_ApodeixhEsodon&reportId=5&entityId=12", and a null reportId or
			// empty entityId is left out.
			var qryParams = $"?tiposEggrafou={tiposEggrafou}";
			if (reportId.HasValue)
			{
				qryParams += $"&reportId={reportId}";
			}
			if (!string.IsNullOrEmpty(entityId))
			{
				qryParams += $"&entityId={entityId}";
			}
			// A null subset is replaced with an empty request, so a JSON body is still sent.
			subsetRequest = subsetRequest ?? new SubsetRequest();
			var url = baseUrl + "PdfBytes" + qryParams;
			return await _crudHttpClient.PostJson<byte[]>(url, subsetRequest,
				() => { },
				(url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατά την άντληση του εκτυπωτικού"));
		}

		public async Task<byte[]> GetPdf(TiposEggrafou tiposEggrafou, SubsetRequest subsetRequest, int? reportId)
		{
			return await GetPdf
			(
				tiposEggrafou,
				null!,
				subsetRequest,
				reportId
			);
		}

		public async Task<byte[]> GetPdf(TiposEggrafou tiposEggrafou, string entityId, int? reportId)
		{
			return await GetPdf
			(
				tiposEggrafou,
				entityId,
				new SubsetRequest(),
				reportId
			);
		}

		public async Task<ICollection<FilterCriteriaDto>> GetDynamicPrintFiltersDataSets(List<FilterCriteriaDto> filters, TiposEggrafou tiposEggrafou)
		{
			// The enum is interpolated by name into the path, so each document type gets its own
			// endpoint.
			var url = baseUrl + $"DynamicPrintFiltersDataSets/{tiposEggrafou}";
			return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, filters, null,
				(url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}"));
		}
	}
}
