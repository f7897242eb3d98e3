/*
 * Wraps the EAP file endpoints of a web API as typed async calls for the front end. Each method
 * appends an action name to the base route set in the constructor, and per-file calls also append
 * the file id as a path segment. The call goes through the inherited httpSvc, and the method
 * returns the result's Model. Failures are routed to the inherited toasterShowError callback, and
 * only the delete call also passes a success callback.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class EapArcheiaHttpService : CrudHttpService<EapArcheioDto, int>
{
	public EapArcheiaHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
	{
		// Every URL in this class is built on this route; for example, ExportEapArcheio(5)
		// requests /api/EapArcheia/ExportEapArcheio/5.
		this.baseUrl = $"/api/EapArcheia";
	}

	public async Task<List<EapPeriodosPliromisDto>> GetEapPeriodosPliromis()
	{
		var url = this.baseUrl + "/GetEapPeriodoiPliromis";
		var method = await this.httpSvc.GetJson<List<EapPeriodosPliromisDto>>(url, null, this.toasterShowError);
		return method.Model;
	}

	public async Task<AddYpologismousErgazomenonInEapArcheioResponse> AddYpologismousErgazomenonInEapArcheio(AddYpologismousErgazomenonInEapArcheioRequest request)
	{
		var url = this.baseUrl + "/AddYpologismousErgazomenonInEapArcheio";
		var method = await this.httpSvc.PostJson<AddYpologismousErgazomenonInEapArcheioResponse>(url, request, null, this.toasterShowError);
		return method.Model;
	}

	public async Task<ArcheioEapSumsDetailDto> GetSynolaPosaErgazomenonMisthodosiasArcheiou(int eapArcheioId)
	{
		var url = $"{this.baseUrl}/GetSynolaPosaErgazomenonMisthodosiasArcheiou/{eapArcheioId}";
		var method = await this.httpSvc.GetJson<ArcheioEapSumsDetailDto>(url, null, this.toasterShowError);
		return method.Model;
	}
	
	public async Task<RemoveYpologismousErgazomenonInEapArcheioResponse> RemoveYpologismousErgazomenonInEapArcheio(RemoveYpologismousErgazomenonInEapArcheioRequest request)
	{
		var url = this.baseUrl + "/RemoveYpologismousErgazomenonInEapArcheio";
		var method = await this.httpSvc.PostJson<RemoveYpologismousErgazomenonInEapArcheioResponse>(url, request, null, this.toasterShowError);
		return method.Model;
	}
	
	public async Task<DeletedYpologismousMisthodosiasInEapArcheioResponse> DeletedYpologismousMisthodosiasInEapArcheio(DeletedYpologismousMisthodosiasInEapArcheioRequest request)
	{
		var url = this.baseUrl + "/DeletedYpologismousMisthodosiasInEapArcheio";
		// Unlike the other calls, this one passes ShowDeleteYpologismosSuccess in the success
		// slot, so the user sees a confirmation toast after deletion.
		var method = await this.httpSvc.PostJson<DeletedYpologismousMisthodosiasInEapArcheioResponse>(url, request, this.ShowDeleteYpologismosSuccess, this.toasterShowError);
		return method.Model;
	}

	// Επιτυχείς διαγραφή υπολογισμού αρχείου ΕΑΠ
	private void ShowDeleteYpologismosSuccess()
	{
		this.toaster.Success("Η διαγραφή του υπολογισμού από το αρχείο ΕΑΠ έγινε με επιτυχία", "Υπολογισμός Δεδομένων");
	}

	public async Task ExportEapArcheio(int eapArcheioId)
	{
		var url = $"{this.baseUrl}/ExportEapArcheio/{eapArcheioId}";
		// No model is returned here; the download itself is the result, and the caller gets no
		// value back.
		await this.httpSvc.DownloadFile(url, null, this.toasterShowError);
	}
	
	public async Task<List<EapSfalma>> RecalcProkatavolesEapArcheio(int eapArcheioId)
	{
		var url = $"{this.baseUrl}/RecalcProkatavolesEapArcheio/{eapArcheioId}";
		// The recalculation is triggered by a GET, and the caller receives the list of EapSfalma
		// entries the server returns.
		var method = await this.httpSvc.GetJson<List<EapSfalma>>(url, null, this.toasterShowError);
		return method.Model;
	}
	
	public async Task<List<EapSfalma>> GetExportEapArcheioSfalmata(int eapArcheioId)
	{
		var url = $"{this.baseUrl}/GetExportEapArcheioSfalmata/{eapArcheioId}";
		var method = await this.httpSvc.GetJson<List<EapSfalma>>(url, null, this.toasterShowError);
		return method.Model;
	}
}
