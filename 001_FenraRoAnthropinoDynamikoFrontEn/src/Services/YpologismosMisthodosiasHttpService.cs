/*
 * Wraps the payroll-calculation HTTP API for the front end. Each method builds a route, sends
 * either a GET or a JSON POST through the inherited httpSvc, and, where it returns something,
 * unwraps the reply's Model for the caller. Most routes are built from the baseUrl set in the
 * constructor, but four methods address the YpologismosMisthodosiasPublic route instead. Every
 * call passes the inherited toasterShowError as its error handler. Write operations also pass a
 * callback that raises a success or warning toast, so the user sees feedback from here rather than
 * from the calling component.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Dtos.Ypologismos;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster.Core.Models;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
	/// <summary>
	/// The base CrudHttpService is typed for YpologismosMisthodosiasDto keyed by int. httpSvc,
	/// toaster, toasterShowError and baseUrl are used below but not declared here, so they come
	/// from that base class.
	/// </summary>
	public class YpologismosMisthodosiasHttpService : CrudHttpService<YpologismosMisthodosiasDto, int>
	{
		/// <summary>
		/// baseUrl must be set here because most routes below are interpolated from it, so changing
		/// this string moves all of them at once; the four Public routes are written out in full
		/// and are not affected.
		/// </summary>
		public YpologismosMisthodosiasHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
		{
			this.baseUrl = "/api/YpologismosMisthodosias";
		}
		/// <summary>
		/// The id is placed in the path, not the query. This read passes no success callback, so
		/// only errors produce a toast.
		/// </summary>
		public async Task<YpologismosMisthodosiasListDto> GetPreviousMisthodosia(int ypologismosMisthodosiasId)
		{
			return (await httpSvc.GetJson<YpologismosMisthodosiasListDto>($"{baseUrl}/GetPreviousMisthodosia/{ypologismosMisthodosiasId}", onError: toasterShowError)).Model;
		}

		/// <summary>
		/// The paging and filter request travels as a JSON body, which is why this read is a POST
		/// rather than a GET. The same pattern repeats for every SubsetRequest method below.
		/// </summary>
		public async Task<Subset<YpologismosMisthodosiasListDto>> GetSubsetYpologismosMisthodosias(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/GetSubset";
			return (await httpSvc.PostJson<Subset<YpologismosMisthodosiasListDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Same subset pattern as GetSubsetYpologismosMisthodosias, but under the Ergazomenos
		/// sub-route and returning YpologismosMisthodosiasErgazomenosListDto rows.
		/// </summary>
		public async Task<Subset<YpologismosMisthodosiasErgazomenosListDto>> GetSubsetYpologismosMisthodosiasErgazomenos(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/Ergazomenos/GetSubset";
			return (await httpSvc.PostJson<Subset<YpologismosMisthodosiasErgazomenosListDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Subset read whose rows are SyndesiParousiologiouDto rather than calculation rows.
		/// </summary>
		public async Task<Subset<SyndesiParousiologiouDto>> GetSubsetMisthodosiaParousiologiaProsXrisi(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/GetSubsetMisthodosiaParousiologiaProsXrisi";
			return (await httpSvc.PostJson<Subset<SyndesiParousiologiouDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Returns nothing to the caller. The only visible result is the toast raised by the lambda
		/// passed before toasterShowError, so a caller that needs the saved state has to read it
		/// again.
		/// </summary>
		public async Task SaveParousiologiaProsXrisiSeMisthodosiesAsync(ParousiologiaProsXrisiRequestDto dto)
		{
			var url = $"{baseUrl}/SaveParousiologiaProsXrisiSeMisthodosies";
			await httpSvc.PostJson(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
			}, toasterShowError);
		}
		
		/// <summary>
		/// Follows the same post-and-toast pattern as the method above, posting a
		/// YpologismosMisthodosiasParousiologioDto to its own route.
		/// </summary>
		public async Task UpdateYMParousiologioAsync(YpologismosMisthodosiasParousiologioDto dto)
		{
			var url = $"{baseUrl}/UpdateYMParousiologio";
			await httpSvc.PostJson(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
			}, toasterShowError);
		}

		/// <summary>
		/// Unlike the other subset reads, the body type here is SubsetRequestIndex, and the reply
		/// is a PreviousNextInfoResponse rather than a Subset.
		/// </summary>
		public async Task<PreviousNextInfoResponse> GetPreviousNextInfoYpologismosMisthodosiasErgazomenos(SubsetRequestIndex subsetRequest)
		{
			var url = $"{baseUrl}/GetPreviousNextInfoYpologismosMisthodosiasErgazomenos";
			return (await httpSvc.PostJson<PreviousNextInfoResponse>(url, subsetRequest, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Subset read under the Ergazomenos sub-route that returns
		/// ErgazomenosMisthodosiaForYpologismoDto rows.
		/// </summary>
		public async Task<Subset<ErgazomenosMisthodosiaForYpologismoDto>> GetEksaireteousYpologismou(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/Ergazomenos/GetEksaireteousYpologismou";
			return (await httpSvc.PostJson<Subset<ErgazomenosMisthodosiaForYpologismoDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Takes the same SubsetRequest type as the list reads. DownloadFile is awaited but nothing
		/// is returned, so the caller learns of failure only through the error toast.
		/// </summary>
		public async Task DownloadYpologismosMisthodosiasErgazomenoiToExcel(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/DownloadYpologismosMisthodosiasErgazomenoiToExcel";
			await httpSvc.DownloadFile(url, subsetRequest, onError: toasterShowError);
		}
		
		/// <summary>
		/// Same download pattern as above, sent to the DownloadEapErgazomenoiToExcel route.
		/// </summary>
		public async Task DownloadEapErgazomenoiToExcel(SubsetRequest subsetRequest)
		{
			var url = $"{baseUrl}/DownloadEapErgazomenoiToExcel";
			await httpSvc.DownloadFile(url, subsetRequest, onError: toasterShowError);
		}

		/// <summary>
		/// ypologismosId goes in the path while the list of ids is the JSON body. An empty list is
		/// still posted as-is, with no local check.
		/// </summary>
		public async Task EpanaforaEkseretaionErgazomenonYpologismou(int ypologismosId, List<int> ergazomenoiIds)
		{
			var url = $"{baseUrl}/Ergazomenos/EpanaforaEkseretaionErgazomenonYpologismou/{ypologismosId}";
			await httpSvc.PostJson(url, ergazomenoiIds, () =>
			{
				toaster.Success("Οι Εργαζόμενοι επανεφέρθηκαν επιτυχώς στον Υπολογισμό");
			}, toasterShowError);
		}
		
		/// <summary>
		/// Sends only the calculation id as a GET, unlike the method above, which posts a list. The
		/// int in the reply is awaited but not returned.
		/// </summary>
		public async Task EpanaforaOlwnTonEkseretaionErgazomenonYpologismou(int ypologismosId)
		{
			var url = $"{baseUrl}/Ergazomenos/EpanaforaOlwnTonEkseretaionErgazomenonYpologismou/{ypologismosId}";
			await httpSvc.GetJson<int>(url, () =>
			{
				toaster.Success("Οι Εργαζόμενοι επανεφέρθηκαν επιτυχώς στον Υπολογισμό");
			}, toasterShowError);
		}

		/// <summary>
		/// The id goes in the path. The detail DTO it returns is the same type that the update and
		/// draft calls below return.
		/// </summary>
		public async Task<YpologismosMisthodosiasErgazomenosDetailDto> GetYpologismoErgazomenouById(int id)
		{
			var url = $"{baseUrl}/Ergazomenos/GetYpologismos/{id}";
			return (await httpSvc.GetJson<YpologismosMisthodosiasErgazomenosDetailDto>(url, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Returns the detail DTO from the reply, so the caller can refresh its view from what the
		/// server sent back rather than from what it posted.
		/// </summary>
		public async Task<YpologismosMisthodosiasErgazomenosDetailDto> UpdateYpologismoMisthodosiasErgazomenos(YpologismosMisthodosiasErgazomenosEditRequest dto)
		{
			var url = $"{baseUrl}/Ergazomenos/UpdateYpologismo";
			return (await httpSvc.PostJson<YpologismosMisthodosiasErgazomenosDetailDto>(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Αποθήκευση");
			}, toasterShowError)).Model;
		}
		
		/// <summary>
		/// The decimal returned is the reply's Model, handed to the caller unchanged after the
		/// success toast.
		/// </summary>
		public async Task<decimal> UpdatePosoYpologismenouStoicheiouPliromisAnadromikou(YpologismenoStoicheioMisthodosiasDto dto)
		{
			var url = $"{baseUrl}/Stoicheia/UpdatePosoYpologismenouStoicheiouPliromisAnadromikou";
			return (await httpSvc.PostJson<decimal>(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Αποθήκευση");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// A deletion issued as a GET with the id in the path. The int reply is awaited but not
		/// returned, so callers rely on the toast.
		/// </summary>
		public async Task DeleteYpologismoMisthodosiasErgazomenos(int id)
		{
			var url = $"{baseUrl}/Ergazomenos/DeleteYpologismo/{id}";
			await httpSvc.GetJson<int>(url, () =>
			{
				toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError);
		}

		/// <summary>
		/// Bulk variant of the delete: the ids travel as a JSON body instead of in the path.
		/// </summary>
		public async Task DeleteYpologismoiMisthodosiasErgazomenoi(List<int> ids)
		{
			var url = $"{baseUrl}/Ergazomenos/DeleteYpologismoiMisthodosiasErgazomenoi";
			await httpSvc.PostJson<int>(url, ids, () =>
			{
				toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError);
		}

		/// <summary>
		/// Takes the parent calculation id rather than row ids, and puts it in the path.
		/// </summary>
		public async Task DeleteAllYpologismoiMisthodosiasErgazomenoi(int ypologismosMisthodosiasId)
		{
			var url = $"{baseUrl}/Ergazomenos/DeleteAllYpologismoiMisthodosiasErgazomenoi/{ypologismosMisthodosiasId}";
			await httpSvc.GetJson<int>(url, () =>
			{
				toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError);
		}


		/// <summary>
		/// Posts the same edit request as UpdateYpologismoMisthodosiasErgazomenos but to the
		/// ProxeirosYpologismos route. It raises a warning toast instead of a success toast, whose
		/// text says the calculation finished without being saved, and returns the computed detail
		/// for display.
		/// </summary>
		public async Task<YpologismosMisthodosiasErgazomenosDetailDto> YpologismoMisthodosiasErgazomenosProxeirosYpologismos(YpologismosMisthodosiasErgazomenosEditRequest dto)
		{
			var url = $"{baseUrl}/Ergazomenos/ProxeirosYpologismos";
			return (await httpSvc.PostJson<YpologismosMisthodosiasErgazomenosDetailDto>(url, dto, () =>
			{
				toaster.Warning("O υπολογισμός ολοκληρώθηκε χωρίς να αποθηκευτεί", "Προχειρος Υπολογισμός");
			}, toasterShowError)).Model;
		}
		
		/// <summary>
		/// Returns the list from the reply's Model, keyed by the id placed in the path.
		/// </summary>
		public async Task<List<YpologismenoStoicheioMisthodosiasExtendedDto>> GetYpologismenaStoicheiaByYpologismosErgazomenosId(int id)
		{
			var url = $"{baseUrl}/Ergazomenos/GetYpologismenaStoicheiaByYpologismosErgazomenosId/{id}";
			return (await httpSvc.GetJson<List<YpologismenoStoicheioMisthodosiasExtendedDto>>(url, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Shares its response type with CalculateMisthodosiaAsync, but this call also shows a
		/// success toast.
		/// </summary>
		public async Task<YpologismosMisthodosiasResponceDto> CreateYpologismoMisthodosiasAsync(YpologismosMisthodosiasDto dto)
		{
			var url = $"{baseUrl}/CreateYpologismoMisthodosias";
			return (await httpSvc.PostJson<YpologismosMisthodosiasResponceDto>(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
			}, toasterShowError)).Model;
		}
		
		/// <summary>
		/// The enum is interpolated into the path, so it is sent by member name, not by number,
		/// because interpolation calls the enum's ToString.
		/// </summary>
		public async Task UpdateKatastasiYpologismouMisthodosiasAsync(int ypologismosMisthodosiasId, KatastasiYpologismouMisthodosias katastasiYpologismou)
		{
			var url = $"{baseUrl}/UpdateKatastasiYpologismouMisthodosias/{ypologismosMisthodosiasId}/{katastasiYpologismou}";
			await httpSvc.Get(url, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Αποθήκευση");
			}, toasterShowError);
		}

		/// <summary>
		/// Posts an update-request DTO but returns the full YpologismosMisthodosiasDto from the
		/// reply.
		/// </summary>
		public async Task<YpologismosMisthodosiasDto> UpdateYpologismoMisthodosiasAsync(YpologismosMisthodosiasUpdateRequestDto dto)
		{
			var url = $"{baseUrl}/UpdateYpologismoMisthodosias";
			return (await httpSvc.PostJson<YpologismosMisthodosiasDto>(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Αποθήκευση");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// Posted to the Cal route with no success callback, so a finished calculation raises no
		/// toast here; only errors are shown.
		/// </summary>
		public async Task<YpologismosMisthodosiasResponceDto> CalculateMisthodosiaAsync(YpologismosMisthodosiasRequestDto request)
		{
			var url = $"{baseUrl}/Cal";
			return (await httpSvc.PostJson<YpologismosMisthodosiasResponceDto>(url, request, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// The bool returned is the reply's Model, passed to the caller after the success toast.
		/// </summary>
		public async Task<bool> SaveAnadromikaProsPliromiAsync(AnadromikaProsPliromiRequestDto dto)
		{
			var url = $"{baseUrl}/SaveAnadromikaProsPliromi";
			return (await httpSvc.PostJson<bool>(url, dto, () =>
			{
				toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// Posts the same request type as SaveAnadromikaProsPliromiAsync but to the delete route,
		/// with a deletion toast.
		/// </summary>
		public async Task<bool> DeleteAnadromikoProsPliromiAsync(AnadromikaProsPliromiRequestDto dto)
		{
			var url = $"{baseUrl}/DeleteAnadromikoProsPliromi";
			return (await httpSvc.PostJson<bool>(url, dto, () =>
			{
				toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// Posts to the top-level ProxeirosYpologismos route with a
		/// QuickProxeirosYpologismosMisthodosiasRequestDto. The Ergazomenos-level draft call above
		/// uses a different request type, and this call shows a success toast rather than a
		/// warning.
		/// </summary>
		public async Task<YpologismosMisthodosiasErgazomenosDetailDto> CalculateProxeiriMisthodosiaAsync(QuickProxeirosYpologismosMisthodosiasRequestDto request)
		{
			var url = $"{baseUrl}/ProxeirosYpologismos";
			return (await httpSvc.PostJson<YpologismosMisthodosiasErgazomenosDetailDto>(url, request, () =>
			{
				toaster.Success("Ο υπολογισμός ολοκληρώθηκε με επιτυχία", "Επιτυχής υπολογισμός");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// Shares its request type with YpologismosByEidikiForma. This route returns only the list
		/// of calculated items instead of the full detail DTO.
		/// </summary>
		public async Task<List<YpologismenoStoicheioMisthodosiasExtendedDto>> YpologismosStoicheionByEidikiForma(ProxeirosYpologismosMisthodosiasByDedomenaFormasRequestDto request)
		{
			var url = $"{baseUrl}/YpologismosStoicheionByEidikiForma";
			return (await httpSvc.PostJson<List<YpologismenoStoicheioMisthodosiasExtendedDto>>(url, request, () =>
			{
				toaster.Success("Ο υπολογισμός ολοκληρώθηκε με επιτυχία", "Επιτυχής υπολογισμός");
			}, toasterShowError)).Model;
		}
		
		/// <summary>
		/// Same request as the method above, sent to a separate route that returns the full detail
		/// DTO.
		/// </summary>
		public async Task<YpologismosMisthodosiasErgazomenosDetailDto> YpologismosByEidikiForma(ProxeirosYpologismosMisthodosiasByDedomenaFormasRequestDto request)
		{
			var url = $"{baseUrl}/YpologismosByEidikiForma";
			return (await httpSvc.PostJson<YpologismosMisthodosiasErgazomenosDetailDto>(url, request, () =>
			{
				toaster.Success("Ο υπολογισμός ολοκληρώθηκε με επιτυχία", "Επιτυχής υπολογισμός");
			}, toasterShowError)).Model;
		}

		/// <summary>
		/// Read-only report query: no success toast, and the reply's list is returned as-is.
		/// </summary>
		public async Task<List<YpologismosMisthodosiasListDto>> GetYpologismousGiaProvoliTameion(ProvoliMisthodosiasRequest request)
		{
			var url = $"{baseUrl}/GetYpologismousGiaProvoliTameion";
			return (await httpSvc.PostJson<List<YpologismosMisthodosiasListDto>>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Same ProvoliMisthodosiasRequest as the method above, but the reply is a list of
		/// ErgazomenosProsopikoListDto.
		/// </summary>
		public async Task<List<ErgazomenosProsopikoListDto>> GetErgazomenousGiaProvoliTameion(ProvoliMisthodosiasRequest request)
		{
			var url = $"{baseUrl}/GetErgazomenousGiaProvoliTameion";
			return (await httpSvc.PostJson<List<ErgazomenosProsopikoListDto>>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Takes an EktyposiGiaTameiaRequest instead of a ProvoliMisthodosiasRequest, while
		/// returning the same list type as GetYpologismousGiaProvoliTameion.
		/// </summary>
		public async Task<List<YpologismosMisthodosiasListDto>> GetYpologismousGiaProvoliTameionMeStoicheia(EktyposiGiaTameiaRequest request)
		{
			var url = $"{baseUrl}/GetYpologismousGiaProvoliTameionMeStoicheia";
			return (await httpSvc.PostJson<List<YpologismosMisthodosiasListDto>>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Same request type as the method above, returning a summary response object instead of a
		/// list.
		/// </summary>
		public async Task<EktyposiTameioSynoptikaResponse> GetApotelesmataGiaProvoliTameionSynoptika(EktyposiGiaTameiaRequest request)
		{
			var url = $"{baseUrl}/GetApotelesmataGiaProvoliTameionSynoptika";
			return (await httpSvc.PostJson<EktyposiTameioSynoptikaResponse>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Report read that posts its own request type and returns the reply's Model unchanged.
		/// </summary>
		public async Task<SynolaKatastaseonMisthodosiasResponse> GetApotelesmataGiaProvoliSynolonKatastaseon(SynolaKatastaseonMisthodosiasRequest request)
		{
			var url = $"{baseUrl}/GetApotelesmataGiaProvoliSynolonKatastaseon";
			return (await httpSvc.PostJson<SynolaKatastaseonMisthodosiasResponse>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// Report read that posts a YpologismosMisthodosiasReportFormRequest.
		/// </summary>
		public async Task<ProvoliSygkrisisMisthodosionResponse> GetApotelesmataSygkrisisMisthodosion(YpologismosMisthodosiasReportFormRequest request)
		{
			var url = $"{baseUrl}/GetApotelesmataSygkrisisMisthodosion";
			return (await httpSvc.PostJson<ProvoliSygkrisisMisthodosionResponse>(url, request, onError: toasterShowError)).Model;
		}
		
		/// <summary>
		/// The id goes in the path. GetSynolaYpologismenonMisthodosionErgazomenoByEtos below
		/// returns the same DTO type but posts a SubsetRequest instead.
		/// </summary>
		public async Task<SynolaYpologismonMisthodosiasByEtosDto> GetSynolaYpologismenouMisthodosias(int ypologismosId)
		{
			var url = $"{baseUrl}/GetSynolaYpologismenouMisthodosias/{ypologismosId}";
			return (await httpSvc.GetJson<SynolaYpologismonMisthodosiasByEtosDto>(url, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Posts a SubsetRequest to get the same totals DTO that GetSynolaYpologismenouMisthodosias
		/// fetches by id.
		/// </summary>
		public async Task<SynolaYpologismonMisthodosiasByEtosDto> GetSynolaYpologismenonMisthodosionErgazomenoByEtos(SubsetRequest request)
		{
			var url = $"{baseUrl}/GetSynolaYpologismenonMisthodosionErgazomenoByEtos";
			return (await httpSvc.PostJson<SynolaYpologismonMisthodosiasByEtosDto>(url, request, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Sent as a GET with the id in the path. The reply is kept in a local and its bool Model
		/// is returned after the success callback has been passed.
		/// </summary>
		public async Task<bool> AntlisiProkatavolonApoOikonomiki(int ypologismosMisthodosiasId)
		{
			var url = $"{baseUrl}/AntlisiProkatavolonApoOikonomiki/{ypologismosMisthodosiasId}";
			var result = await httpSvc.GetJson<bool>(url, () =>
			{
				toaster.Success("Οι προκαταβολές αντλήθηκαν με επιτυχία.", "Επιτυχής υπολογισμός");
			}, toasterShowError);

			return result.Model;
		}

		/// <summary>
		/// Uses the YpologismosMisthodosiasPublic route rather than baseUrl, as the next three
		/// methods do.
		/// </summary>
		public async Task<Subset<YpologismosMisthodosiasErgazomenosListDto>> GetMyMisthodosiesSubset(SubsetRequest subsetRequest)
		{
			var url = $"api/YpologismosMisthodosiasPublic/GetMyMisthodosiesSubset";
			return (await httpSvc.PostJson<Subset<YpologismosMisthodosiasErgazomenosListDto>>(url, subsetRequest, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Both ids go into the path in this order: calculation id first, then ergazomenosId.
		/// </summary>
		public async Task<YpologismoiErgazomenouGroupedDto> GetYpologismousErgazomenouByErgazomenosId(int ypologismosId,int ergazomenosId)
		{
			var url = $"api/YpologismosMisthodosiasPublic/GetYpologismousErgazomenouByErgazomenosId/{ypologismosId}/{ergazomenosId}";
			return (await httpSvc.GetJson<YpologismoiErgazomenouGroupedDto>(url, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Fetches by id from the Public route and returns the same DTO type this service's base is
		/// typed for.
		/// </summary>
		public async Task<YpologismosMisthodosiasDto> GetYpologismosMisthodosiasById(int id)
		{
			var url = $"api/YpologismosMisthodosiasPublic/GetYpologismosMisthodosiasById/{id}";
			return (await httpSvc.GetJson<YpologismosMisthodosiasDto>(url, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Builds the query by hand. The date is written as a four-digit year followed by two-digit
		/// month and day, and the time of day is dropped, so any time on the same day produces the
		/// same request.
		/// </summary>
		public async Task<EidosMisthodosiasIstorikoDto> GetIstorikoOnDate(int eidosMisthodosiasId, DateTime imerominia)
		{
			var query = $"eidosMisthodosiasId={eidosMisthodosiasId}";
			var date = "&imerominia=" + imerominia.ToString("yyyy-MM-dd");

			var url = $"api/YpologismosMisthodosiasPublic/GetIstorikoOnDate?{query}{date}";
			return (await httpSvc.GetJson<EidosMisthodosiasIstorikoDto>(url, onError: toasterShowError)).Model;
		}

		/// <summary>
		/// Uses baseUrl again and returns the int from the reply. No success toast is raised, so
		/// the caller has to report that count itself.
		/// </summary>
		public async Task<int> SendApodeixiPliromisEmails(SubsetRequest request)
		{
			var url = $"{baseUrl}/SendApodeixiPliromisEmails";
			return (await httpSvc.PostJson<int>(url, request, onError: toasterShowError)).Model;
		}
	}
}
