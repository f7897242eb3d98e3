/*
 * Specializes the generic CRUD HTTP service for MelosAnapiriaDto records with Int32 keys, adding a
 * GET that fetches Int32–decimal pairs by ergazomenos id.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using MelosAnapiriaDto = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.MelosAnapiriaDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AnapiriaMelousHttpService : CrudHttpService<MelosAnapiriaDto, Int32> {
	public AnapiriaMelousHttpService(CrudHttpClient http
		,IServiceProvider serviceProvider)
		: base(http, serviceProvider) {
		baseUrl = "/api/Anapiria/AnapiriaMelous";
	}

	public async Task<List<Pair<Int32, decimal>>> GetPosostoEnergisAnapiriasTeknouByErgazomenosId(Int32 ergazomenosId) {
		// The path segment is the same one AnapiriaErgazomenouHttpService uses, but it sits under
		// this class's AnapiriaMelous base route.
		var url = $"{baseUrl}/GetPosostoEnergisAnapiriasTeknouByErgazomenosId/{ergazomenosId}";
		return (await httpSvc.GetJson<List<Pair<Int32, decimal>>>(url, null, toasterShowError)).Model;
	}
} // class AnapiriaMelousHttpService
