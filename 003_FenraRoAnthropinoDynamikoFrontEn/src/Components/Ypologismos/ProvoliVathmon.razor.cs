/*
 * Backs a Blazor component that shows an employee's grade decisions grouped by grade and lets the
 * user create, edit, save and delete them through YpologismosHttpService. A create method fills
 * EditVathmosApofasi with a draft, and SaveVathmosApofasi sends it to the server. After a
 * create-save or a delete, the component changes the parent's VathmoiApofasis list in place and
 * raises OnYpologismosChange so the parent can react. Incoming document lists are narrowed to
 * decision documents, and protocol links are built from the front-end options.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    [Layout(typeof(LayoutChooser))]
    public partial class ProvoliVathmon
    {
        /// <summary>
        /// The decision being edited, or null when no edit is open; a default Id marks an unsaved
        /// draft, which SaveVathmosApofasi creates instead of updating.
        /// </summary>
        public VathmosApofasiDto? EditVathmosApofasi;
        [Inject]
        IProsopikoAppStateService _appStateSrv { get; set; } = null!;

        [Parameter]
        public YpologismosProsopikouErgazomenosDto YpologismosProsopikouErgazomenos { get; set; } = null!;
        [Parameter]
        public bool IsYpologismenaData { get; set; }
        [Parameter]
        public EventCallback OnYpologismosChange { get; set; }
        [Parameter]
        public EventCallback OnApofasiCreatedOrDeleted { get; set; }
        [Parameter]
        public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }
        [Parameter]
        public List<ErgazomenosEggrafoListDto>? Eggrafa
        {
            get => null;
            // The getter always returns null, so the component keeps only the filtered copy; every
            // assignment replaces EggrafaApofaseonVathmou with the documents whose domain type is
            // ApofasiVathmou, and a null list sets it to null.
            set => EggrafaApofaseonVathmou = value?.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.ApofasiVathmou.Name!).ToList();
        }

        [Inject]
        YpologismosHttpService ypologismosHttpService { get; set; } = null!;
        [Inject]
        IJSRuntime _jsRuntime { get; set; } = null!;
        [Inject]
        PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
        public List<Pair<int, string>> LogoiApoktisisPairs { get; set; } = null!;
        public List<ErgazomenosEggrafoListDto>? EggrafaApofaseonVathmou { get; set; }
        /// <summary>
        /// Rebuilt on every read: decisions keyed by VathmosId, each list sorted by
        /// ImerominiaIschyos ascending. For VathmosId values 3, 5, 3 the keys are 3 and 5, with two
        /// entries under 3. It is null when VathmoiApofasis is null.
        /// </summary>
        public Dictionary<int, List<VathmosApofasiDto>>? VathmoiApofaseisGrouped => YpologismosProsopikouErgazomenos.VathmoiApofasis?
                                .GroupBy(k => k.VathmosId)
                                .ToDictionary(g => g.Key, g => g.OrderBy(k => k.ImerominiaIschyos).ToList());
        [Inject]
        NavigationManager _navManager { get; set; } = null!;
        [Parameter]
        public bool ShowApofaseisVathmous { get; set; } = true;
        /// <summary>
        /// False when the navigation manager or its URI is null, otherwise true only if the URI
        /// contains "/m/".
        /// </summary>
        public bool IsInMisthodosia => _navManager?.Uri?.Contains("/m/") ?? false;
        protected override async Task OnInitializedAsync()
        {
            LogoiApoktisisPairs = await PairsHttpService.GetEnumPairs(nameof(LogosApoktisisKlimakiouVathmou));
            
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only after the first render, so the element with class active-apofasi is
            // scrolled into view once and later re-renders leave the scroll position alone.
            if (firstRender)
            {
                await _jsRuntime.InvokeVoidAsync("taldevelBlazor.scrollElementIntoViewByClassName", "active-apofasi");
            }
        }

        /// <summary>
        /// Builds an unsaved draft whose effective date comes from the grade's ImerominiaVathmou.
        /// The parent is notified at once, before anything reaches the server.
        /// </summary>
        protected async Task onCreateApofasiClicked(VathmosDto vathmos)
        {
            EditVathmosApofasi = new()
            {
                ErgazomenosId = YpologismosProsopikouErgazomenos.ErgazomenosId,
                VathmosId = vathmos.Id,
                ImerominiaIschyos = vathmos.ImerominiaVathmou,
                ImerominiaApofasis = DateTime.Now,
                VathmosPerigrafi = vathmos.Perigrafi,
                PinakasVathmonPerigrafi = vathmos.PinakasVathmon
            };
            if (OnApofasiCreatedOrDeleted.HasDelegate)
            {
                await OnApofasiCreatedOrDeleted.InvokeAsync();
            }
        }
        /// <summary>
        /// Same draft as the other overload, for callers that have only the id and descriptions;
        /// both dates are set to now.
        /// </summary>
        protected async Task onCreateApofasiClicked(int vathmosId, string vathmosPerigrafi, string? pinakasVathmonPerigrafi)
        {
            EditVathmosApofasi = new()
            {
                ErgazomenosId = YpologismosProsopikouErgazomenos.ErgazomenosId,
                VathmosId = vathmosId,
                ImerominiaIschyos = DateTime.Now,
                ImerominiaApofasis = DateTime.Now,
                VathmosPerigrafi = vathmosPerigrafi,
                PinakasVathmonPerigrafi = pinakasVathmonPerigrafi
            };
            if (OnApofasiCreatedOrDeleted.HasDelegate)
            {
                await OnApofasiCreatedOrDeleted.InvokeAsync();
            }
        }
        protected void onEditApofasiClicked(VathmosApofasiDto vathmosApofasi)
        {
            EditVathmosApofasi = vathmosApofasi;
        }
        protected void onCancelEditApofasiClicked()
        {
            EditVathmosApofasi = null;
        }
        public async Task SaveVathmosApofasi()
        {
            // EditVathmosApofasi must be set before this call, or reading Id throws.
            if (EditVathmosApofasi.Id != default)
            {
                await ypologismosHttpService.UpdateVathmosApofasi(EditVathmosApofasi!);
            }
            else
            {
                // The draft is replaced by the server's result, so it carries the new Id and a
                // second save updates instead of creating a duplicate.
                EditVathmosApofasi = await ypologismosHttpService.CreateVathmosApofasi(EditVathmosApofasi!);
                YpologismosProsopikouErgazomenos.VathmoiApofasis.Add(EditVathmosApofasi);

                // Only the create path raises OnYpologismosChange; an update leaves the parent
                // unnotified.
                await OnYpologismosChange.InvokeAsync();
            }

            StateHasChanged();
        }
        public int? IdVathmosApofasiToDelete { get; set; }
        public async Task DeleteVathmosApofasi()
        {
            if (IdVathmosApofasiToDelete == null) return;

            // The server delete happens first, then the local entry with the same Id is removed so
            // the grouping no longer shows it.
            await ypologismosHttpService.DeleteVathmosApofasi(IdVathmosApofasiToDelete.Value);
            var vathmosApofasi = YpologismosProsopikouErgazomenos.VathmoiApofasis.FirstOrDefault(x => x.Id == IdVathmosApofasiToDelete.Value);
            YpologismosProsopikouErgazomenos.VathmoiApofasis.Remove(vathmosApofasi!);

            // Clearing the id makes a repeated call return early instead of deleting again.
            IdVathmosApofasiToDelete = null;

            await OnYpologismosChange.InvokeAsync();
            if (OnApofasiCreatedOrDeleted.HasDelegate)
            {
                await OnApofasiCreatedOrDeleted.InvokeAsync();
            }

            StateHasChanged();
        }
        public string GetProtocolUrl(string aaProtokollou, DateTime imerominiaProtokollou)
        {
            // A null option yields an empty base, so the result starts with
            // "/Eggrafa/RedirectToProtocol/".
            var url = _appStateSrv.ProsopikoFrontEndOptions.ProtocolApiUrl ?? "";
            var protocolUrl = new StringBuilder();
            protocolUrl.Append(url);
            if (!url.EndsWith('/'))
            {
                protocolUrl.Append("/");
            }

            protocolUrl.Append("Eggrafa/RedirectToProtocol/");
            // Only the year of imerominiaProtokollou is used. For number 125 the path ends in
            // "125/" followed by that year.
            protocolUrl.Append($"{aaProtokollou}/{imerominiaProtokollou.Year}");
            return protocolUrl.ToString();
        }
    }
}
