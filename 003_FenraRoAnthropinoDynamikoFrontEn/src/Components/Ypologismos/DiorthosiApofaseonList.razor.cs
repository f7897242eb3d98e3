/*
 * Code-behind for a Blazor component that lets a user pick which decision to keep for each
 * employee group needing correction. Loading fetches the grouped decisions from the HTTP service
 * and rebuilds the request with default choices. User changes edit that request, and submitting it
 * sends the request and then reloads.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using System.Runtime.CompilerServices;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    public partial class DiorthosiApofaseonList
    {
        [Inject]
        private YpologismosHttpService _ypologismosHttpService { get; set; }

        public List<GroupedErgazomenosKlimakioApofaseisDto> Apofaseis { get; set; }
		public bool IsLoading { get; set; }

		public DiorthosiApofaseonRequestDto Request { get; set; } = new DiorthosiApofaseonRequestDto();

		protected async override Task OnInitializedAsync()
		{
			// Only the first load sets IsLoading; reloads after a submit do not.
			IsLoading = true;
			await LoadApofaseis();
			IsLoading = false;
		}

		private void OnApofasiChanged(int ergazomenosId, int apofasiToKeepId)
		{
			// Matches on employee id alone, so the first entry for that employee is updated even
			// if it has several grades.
			Request.ErgazomenoiApofasiToKeep.FirstOrDefault(r => r.ErgazomenosId == ergazomenosId).ApofasiToKeepId = apofasiToKeepId;
			StateHasChanged();
		}

		private async Task OnDiorthosiApofaseonClicked()
		{
			await _ypologismosHttpService.DiorthosiApofaseon(Request);

			// Reloading refreshes the list and rebuilds the request from the new data.
			await LoadApofaseis();
		}

		private async Task LoadApofaseis()
		{
			Apofaseis = await _ypologismosHttpService.GetApofaseisProsDiorthosi();
			_fillRequest();
		}

		private void _fillRequest()
		{
			// Groups flagged for manual checking get no default entry. The default is the first
			// decision used in payroll or personnel calculation, otherwise the lowest Id: with ids
			// 7, 3 and 5, none flagged, 3 is kept.
			List<ErgazomenosApofasiToKeepDto> DefaultErgazomenoiApofasiToKeep = Apofaseis.Where(a => !a.XreiazetaiCheirokinitoElegxo).Select(a => new ErgazomenosApofasiToKeepDto
			{
				ErgazomenosId = a.ErgazomenosId,
				KlimakioId = a.KlimakioId,
				ApofasiToKeepId = a.Apofaseis.FirstOrDefault(c => c.ChrisiStiMisthodosia || c.XrisimopoieitaiSeYpologismoProsopikou)?.Id ?? a.Apofaseis.Min(x => x.Id)
			}).ToList();

			// Replaces the whole list, so earlier user choices are discarded on each load.
			Request.ErgazomenoiApofasiToKeep = DefaultErgazomenoiApofasiToKeep;

			StateHasChanged();
		}
    }
}
