/*
 * Builds a filter card for a list of positions and reports each edit to the parent as a
 * PropertyFilter, one property at a time, through FilterChanged. OnInitializedAsync loads the
 * option lists for the combo boxes and the multi-select. BuildRenderTree then lays out three rows
 * of filters through shared helpers. Every control reads its shown value back from the
 * SubsetRequest parameter, so a selection only sticks once the parent updates that request and
 * re-renders this component. The unit filter is left out when IsInMonada is set.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis
{
    /// <summary>
    /// Written by hand against RenderTreeBuilder instead of Razor markup. Each filter is wrapped in
    /// its own region so the helpers can reuse the same inner sequence numbers.
    /// </summary>
    [Authorize]
    [Layout(typeof(MainLayout))]
    public class TheseisFilters : ComponentBase
    {
        /// <summary>
        /// Shared placeholder text for every combo box and the unit multi-select.
        /// </summary>
        private const string Placeholder = "Επιλογή...";

        /// <summary>
        /// Added with AddMarkupContent, so it is emitted as raw HTML and not escaped.
        /// </summary>
        private const string HeaderMarkup =
            "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\">" +
            "<h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>" +
            "<div class=\"ml-2\"></div></div>";

        [Parameter] public EventCallback<PropertyFilter> FilterChanged { get; set; }
        [Parameter] public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
        [Inject] private OrganogrammaFiltersHttpService _organogrammaFiltersHttpService { get; set; }
        [Inject] private MonadaHttpService _monadaHttpService { get; set; }
        [Parameter] public SubsetRequest SubsetRequest { get; set; }
        [Parameter] public bool IsInMonada { get; set; }
        [Inject] public PairsHttpService OrganogrammaPairsHttpService { get; set; }

        private List<OrganogrammaDto> Organogrammata { get; set; }
        private List<MonadaDto> Monades { get; set; }
        private List<Pair<int, string>> TypoiThesis { get; set; }
        public List<Pair<int, string>> Kladoi { get; set; }
        public List<Pair<int, string>> Eidikotites { get; set; }

        /// <summary>
        /// Blazor renders once when the first await yields and again after this method finishes.
        /// Until then the lists are null, and the controls get null Data on that first render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Organogrammata = await _organogrammaFiltersHttpService.GetOrganogrammataCachedAsync();
            Kladoi = await OrganogrammaPairsHttpService.GetKladousCached();
            Eidikotites = await OrganogrammaPairsHttpService.GetEidikotitesCached();
            // Length 9999 asks for the units in one page so the multi-select can offer them all.
            var req = new SubsetRequest()
            {
                Length = 9999,
            };
            var subs = await _monadaHttpService.GetSubset(req);

            // Stays null if the response or its Data is null.
            Monades = subs?.Data?.ToList();
            // Turns the enum description pairs into int-keyed pairs so the type combo box can bind
            // an int? value like the other lookup filters.
            TypoiThesis = EnumHelper.GetDescriptionsListEnumNullable<TyposThesis>().Select(i => new Pair<int, string>()
            {
                Key = (int)i.Key.Value,
                Value = i.Value
            }).ToList();
        }

        /// <summary>
        /// The outer sequence numbers 0 to 27 are unique at this level. Each helper call takes one
        /// of them for its region, and the numbers inside a region count only within that region.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(2, HeaderMarkup);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row");
            // The method group ToFilterValue resolves to the bool? overload because TValue is
            // bool?. Selecting Yes sends the string "True", and clearing sends "".
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 7, "Ενεργή", UIUtils.YesNoPairs, "Key", "Value", "Energi", true, false, ToFilterValue);
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 8, "Έχει Κωδικό", UIUtils.YesNoPairs, "Key", "Value", "ExeiKodiko", true, false, ToFilterValue);
            RenderTextFilter(builder, 9, "Κωδικός", "Kodikos");
            RenderTextFilter(builder, 10, "Τίτλος", "Titlos");
            RenderComboBoxFilter<OrganogrammaDto, int?>(builder, 11, "Οργανόγραμμα", Organogrammata, "Id", "Perigrafi", "OrganogrammaId", true, false, ToFilterValue);
            // Inside a unit the unit is already fixed, so no unit picker is rendered.
            if (!IsInMonada)
            {
                RenderMonadaFilter(builder, 12);
            }
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "row");
            // Type and branch use ToNullableFilterValue, so clearing them sends a null value
            // instead of "". Selecting key 5 sends "5".
            RenderComboBoxFilter<Pair<int, string>, int?>(builder, 15, "Τύπος", TypoiThesis, "Key", "Value", "Typos", true, true, ToNullableFilterValue);
            RenderComboBoxFilter<Pair<int, string>, int?>(builder, 16, "Κλάδος", Kladoi, "Key", "Value", "KladosId", true, true, ToNullableFilterValue);
            RenderComboBoxFilter<Pair<int, string>, int?>(builder, 17, "Ειδικότητα", Eidikotites, "Key", "Value", "EidikotitaId", true, true, ToFilterValue);
            // Property names here are lowercase, unlike the other filters. They are passed as they
            // stand to FilterHelper and PropertyFilter.
            RenderTextFilter(builder, 18, "Επώνυμο", "eponimo");
            RenderTextFilter(builder, 19, "Όνομα", "onoma");
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row");
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 22, "Κενή", UIUtils.YesNoPairs, "Key", "Value", "Keni", true, false, ToFilterValue);
            // Filterable is false for this one and the next, so their combo boxes show no search
            // box. Other settings match the yes/no filters above.
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 23, "Δεσμευμένη", UIUtils.YesNoPairs, "Key", "Value", "Desmevmeni", false, false, ToFilterValue);
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 24, "Επίσημη", UIUtils.YesNoPairs, "Key", "Value", "Episimi", false, false, ToFilterValue);
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 25, "Αιρετού", UIUtils.YesNoPairs, "Key", "Value", "Airetou", true, false, ToFilterValue);
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 26, "Προισταμένου", UIUtils.YesNoPairs, "Key", "Value", "Proistamenou", true, false, ToFilterValue);
            RenderComboBoxFilter<Pair<bool, string>, bool?>(builder, 27, "Επόπτη", UIUtils.YesNoPairs, "Key", "Value", "Epoptis", true, false, ToFilterValue);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Opens a column wrapper and a label, using sequence numbers 0 to 3. The caller must close
        /// the wrapper after adding its control, which is why the helpers begin their own numbering
        /// at 4.
        /// </summary>
        private static void OpenFilterGroup(RenderTreeBuilder builder, string label)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group col");
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
        }

        /// <summary>
        /// valueField and textField name properties of TItem that the Telerik combo box reads.
        /// property is the filter key used both to read the current value from SubsetRequest and to
        /// label the outgoing PropertyFilter. toFilterValue turns the typed selection into the
        /// filter string.
        /// </summary>
        private void RenderComboBoxFilter<TItem, TValue>(RenderTreeBuilder builder, int sequence, string label,
            IEnumerable<TItem> data, string valueField, string textField, string property,
            bool filterable, bool clearButton, Func<TValue, string> toFilterValue)
        {
            builder.OpenRegion(sequence);
            OpenFilterGroup(builder, label);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(4);
            builder.AddAttribute(5, "Class", "w-100");
            builder.AddAttribute(6, "Data", data);
            // The attributes are left off when the flag is false, so the component's own defaults
            // apply.
            if (filterable)
            {
                builder.AddAttribute(7, "Filterable", true);
            }
            if (clearButton)
            {
                builder.AddAttribute(8, "ClearButton", true);
            }
            builder.AddAttribute(9, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(10, "Placeholder", Placeholder);
            builder.AddAttribute(11, "ValueField", valueField);
            builder.AddAttribute(12, "TextField", textField);
            // The value is taken from SubsetRequest on every render and is not held in this
            // component.
            builder.AddAttribute(13, "Value", FilterHelper.GetFilterSingle<TValue>(SubsetRequest, property, true));
            builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<TValue>(this, async e =>
            {
                // The lambda captures property and toFilterValue per call, so each combo box
                // reports under its own key.
                await FilterChanged.InvokeAsync(new PropertyFilter(property, toFilterValue(e)));
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a plain input whose value also comes from SubsetRequest.
        /// </summary>
        private void RenderTextFilter(RenderTreeBuilder builder, int sequence, string label, string property)
        {
            builder.OpenRegion(sequence);
            OpenFilterGroup(builder, label);
            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "class", "form-control");
            builder.AddAttribute(6, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, property, true));
            // onchange fires when the user commits the edit, not on each keystroke. A null value
            // is sent as an empty string.
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
            {
                await FilterChanged.InvokeAsync(new PropertyFilter(property, e.Value?.ToString() ?? ""));
            }));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Multi-select over units keyed by Id. AutoClose false keeps the popup open so several
        /// units can be picked in one go.
        /// </summary>
        private void RenderMonadaFilter(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            OpenFilterGroup(builder, "Μονάδα");
            builder.OpenComponent<TelerikMultiSelect<MonadaDto, int>>(4);
            builder.AddAttribute(5, "Class", "w-100");
            builder.AddAttribute(6, "AutoClose", false);
            builder.AddAttribute(7, "Filterable", true);
            builder.AddAttribute(8, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(9, "Data", Monades);
            builder.AddAttribute(10, "ValueField", "Id");
            builder.AddAttribute(11, "TextField", "Titlos");
            builder.AddAttribute(12, "Placeholder", Placeholder);
            builder.AddAttribute(13, "ClearButton", true);
            // Reads the current selection as a list of ints from the MonadaId filter in
            // SubsetRequest.
            builder.AddAttribute(14, "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "MonadaId", true));
            builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, async values =>
            {
                // The whole list is packed into a single filter value by FilterHelper, so one
                // PropertyFilter carries every selected unit.
                await FilterChanged.InvokeAsync(new PropertyFilter("MonadaId", FilterHelper.EnumerableToPropertyFilterValue<int>(values, false)));
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Null becomes "". A value becomes its bool.ToString form, "True" or "False".
        /// </summary>
        private static string ToFilterValue(bool? value)
        {
            return value.HasValue ? value.Value.ToString() : "";
        }

        /// <summary>
        /// Same as above for ints: 12 becomes "12" and null becomes "".
        /// </summary>
        private static string ToFilterValue(int? value)
        {
            return value.HasValue ? value.Value.ToString() : "";
        }

        /// <summary>
        /// Unlike ToFilterValue, null stays null here instead of becoming "".
        /// </summary>
        private static string ToNullableFilterValue(int? value)
        {
            return value?.ToString();
        }
    }
}
