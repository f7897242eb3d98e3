/*
 * Specializes the generic CRUD HTTP service for ErgazomenosAnapiriaDto records with Int32 keys,
 * and adds one GET call that returns Int32–Decimal pairs for a given ergazomenos id.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using ErgazomenosAnapiriaDto = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.ErgazomenosAnapiriaDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AnapiriaErgazomenouHttpService : CrudHttpService<ErgazomenosAnapiriaDto, Int32> {
	public AnapiriaErgazomenouHttpService(CrudHttpClient http
		,IServiceProvider serviceProvider)
		: base(http, serviceProvider) {
		baseUrl = "/api/Anapiria/AnapiriaErgazomenou";
	}

	public async Task<List<Pair<Int32, Decimal>>> GetPosostoEnergisAnapiriasTeknouByErgazomenosId(Int32 ergazomenosId) {
		var url = $"{baseUrl}/GetPosostoEnergisAnapiriasTeknouByErgazomenosId/{ergazomenosId}";
		// Passes toasterShowError for failures and returns only the response's Model.
		return (await httpSvc.GetJson<List<Pair<Int32, Decimal>>>(url, null, toasterShowError)).Model;
	}
} // class AnapiriaErgazomenouHttpService
