/*
 * Builds the employee filter card by writing a Blazor render tree by hand. The card has a header
 * with a view-mode toggle, a clear button and optional report actions, and a body whose content
 * depends on SelectedFiltersMode. BuildRenderTree decides which sections to emit, and the three
 * Render methods lay out their form groups through shared helpers that wrap Telerik combo boxes,
 * multi-selects, check boxes and date pickers. Most controls read their current value from
 * SubsetRequest through FilterHelper and report edits either through OnFilterChangedAsync or
 * straight to FilterChanged as a PropertyFilter. Each helper opens its own region, so the sequence
 * number a caller passes only needs to be unique among that caller's siblings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Enum = System.Enum;
using FilterHelper = FenraRo.AnthropinoDynamiko.DataModel.FilterHelper;
using OrganogrammaFiltersComponent = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Authorize]
    [Authorize]
    public partial class ErgazomenosFilters : ComponentBase
    {
        /// <summary>
        /// Default placeholder text. AddMultiSelect always uses it, and AddComboBox uses it unless
        /// a caller passes another value; passing null leaves the placeholder attribute out.
        /// </summary>
        private const string FilterPlaceholder = "Επιλογή...";
        /// <summary>
        /// Placeholder for the free-text description inputs in the additional filters, passed to
        /// AddFilterInput.
        /// </summary>
        private const string FreeTextPlaceholder = "Ελευθερο κείμενο";
        /// <summary>
        /// Caption shown beside the check boxes that narrow a filter to the active contract.
        /// AddCheckBoxLabel callers and AddInactiveItemsHeader share it, so changing it relabels
        /// all of them.
        /// </summary>
        private const string ActiveContractText = "Στην Ενεργή Σύμβαση";
        /// <summary>
        /// Caption beside the calculation-mode check boxes, where each check box toggles a property
        /// ending in SeOlesTisApofaseis.
        /// </summary>
        private const string AllDecisionsText = "ΟΛΕΣ ΑΠΟΦΑΣΕΙΣ";

        /// <summary>
        /// Sequence numbers here are fixed literals so the renderer can match frames between
        /// renders. Nodes that appear only under a condition keep their own numbers, so showing or
        /// hiding them does not shift the frames that follow.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mt-0 mb-0");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(4, "<h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-end");
            // The toggle's SelectionChanged event is sent to ErgazomenoiFiltersViewModeChanged.
            // The body further down chooses its sections by comparing SelectedFiltersMode against
            // fixed strings.
            builder.OpenComponent<EgMultiToggleButton>(7);
            builder.AddAttribute(8, "Data", ErgazomenoiFiltersViewModes);
            builder.AddAttribute(9, "HorizontalAlignment", "Center");
            builder.AddAttribute(10, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, args => { ErgazomenoiFiltersViewModeChanged(args); }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "d-flex");
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "btn btn-danger mb-0");
            builder.AddAttribute(16, "title", "Καθαρισμός Φίλτρων");
            // The callback is created with this component as receiver, so the component re-renders
            // after ClearFilters completes and every control picks up the values from
            // SubsetRequest again.
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ClearFilters()));
            builder.AddMarkupContent(18, "<i class=\"fas fa-times\"></i>");
            builder.CloseElement();
            // The wrapper div is emitted only when ShowReportsAndActions is true. Inside it,
            // ReportsHandler appears only when Reports is not null; otherwise the div is rendered
            // empty.
            if (ShowReportsAndActions)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "ml-1 d-flex");
                if (Reports != null)
                {
                    builder.OpenComponent<ReportsHandler<ErgazomenosProsopikoFormRequest>>(21);
                    builder.AddAttribute(22, "ReportItems", Reports);
                    builder.AddAttribute(23, "SubsetRequest", SubsetRequest);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card-body");
            // The loader is emitted in every mode, before any filter section, and receives
            // IsLoading each render.
            builder.OpenComponent<EgLoader>(26);
            builder.AddAttribute(27, "IsLoading", IsLoading);
            builder.CloseComponent();
            // "Βασικά" shows the basic filters only, and "Πρόσθετα" shows the basic filters
            // followed by the additional ones. "Υπολογισμού" shows the calculation filters, and
            // "Μισθοδοσίας" defers to YpologismosMisthodosiasFilters. Any other value, or
            // "Μισθοδοσίας" when that fragment is null, leaves the body holding only the loader.
            if (SelectedFiltersMode == "Βασικά" || SelectedFiltersMode == "Πρόσθετα")
            {
                RenderBasicFilters(builder, 28);
                if (ExtraVasikaFiltra != null)
                {
                    // ExtraVasikaFiltra is inserted directly after the basic filters, so in
                    // "Πρόσθετα" mode it sits between the basic and the additional sections.
                    builder.AddContent(29, ExtraVasikaFiltra);
                }
                if (SelectedFiltersMode == "Πρόσθετα")
                {
                    RenderAdditionalFilters(builder, 30);
                }
            }
            else if (SelectedFiltersMode == "Υπολογισμού")
            {
                RenderCalculationFilters(builder, 31);
            }
            else if (SelectedFiltersMode == "Μισθοδοσίας" && YpologismosMisthodosiasFilters != null)
            {
                // YpologismosMisthodosiasFilters is a function; it is called with true and the
                // fragment it returns is added as content.
                builder.AddContent(32, YpologismosMisthodosiasFilters(true));
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Everything is wrapped in one region at the caller's sequence, so the numbers inside
        /// start again from zero. The row div opened here is closed only at the end of the method,
        /// so the organisation filter and every form group below share one Bootstrap row.
        /// </summary>
        private void RenderBasicFilters(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group col-md-12");
            builder.OpenComponent<OrganogrammaFiltersComponent>(4);
            // FilterChanged is also invoked directly with a PropertyFilter elsewhere in this
            // class. Passing it and FiltersChanged through the factory forwards the organisation
            // filter's events to these callbacks with this component as receiver.
            builder.AddAttribute(5, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, FilterChanged));
            builder.AddAttribute(6, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, FiltersChanged));
            builder.AddAttribute(7, "SelectedFilters", OrganogrammaFilters);
            builder.AddAttribute(8, "FiltersAccessRegion", FiltersAccessRegion);
            builder.AddAttribute(9, "IsTheseisVisible", false);
            builder.AddAttribute(10, "IsErgazomenoiVisible", true);
            // A manual two-way binding: the child reports its setup state through the Changed
            // callback, the value is stored in IsSettingUpOrganogrammaFilters, and it is handed
            // back to the child on the next render.
            builder.AddAttribute(11, "IsSettingUpComponent", IsSettingUpOrganogrammaFilters);
            builder.AddAttribute(12, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, value => IsSettingUpOrganogrammaFilters = value));
            builder.CloseComponent();
            builder.CloseElement();

            // A single-value combo typed int?. Its current selection is read from SubsetRequest
            // under KatastasiErgazomenou, and a new selection is turned into text by
            // CreateFilterCallback before it reaches OnFilterChangedAsync.
            AddFormGroup(builder, 13, "form-group col-md-2", "Κατάσταση", b =>
                AddComboBox(b, 0, Katastaseis, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "KatastasiErgazomenou", false),
                    CreateFilterCallback<int?>("KatastasiErgazomenou"), filterable: true));

            AddFormGroup(builder, 14, "form-group col-md-2", null, b =>
            {
                // Two properties share this group. The check box toggles PeriexeiTonKodiko and the
                // text input below edits Kodikos, each going through OnFilterChangedAsync under
                // its own name.
                AddCheckBoxLabel(b, 0, "Κωδ. Εργ.", true, "Περιέχει", "PeriexeiTonKodiko", CreateFilterCallback<bool>("PeriexeiTonKodiko"));
                AddFilterInput(b, 1, "Kodikos");
            });

            // Plain text filters. Each input takes its value from SubsetRequest and sends a change
            // only when the browser fires onchange, not on every keystroke.
            AddFormGroup(builder, 15, "form-group col-md-2", "Αριθμ. Μητρ. ΙΚΑ", b => AddFilterInput(b, 0, "ArithmosMitroouIka"));
            AddFormGroup(builder, 16, "form-group col-md-3", "Α.Φ.Μ", b => AddFilterInput(b, 0, "Afm"));
            AddFormGroup(builder, 17, "form-group col-md-3", "Α.Μ.Κ.Α", b => AddFilterInput(b, 0, "Amka"));

            // autoClose: false keeps the dropdown open after each pick, so several values can be
            // chosen in one go. Every change sends the whole key list.
            AddFormGroup(builder, 18, "form-group col-md-3", "Φύλο", b =>
                AddMultiSelect(b, 0, Fyla, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "Fyla", false),
                    CreateListFilterCallback("Fyla"), filterable: true, autoClose: false, clearButton: true));

            // DummyDropdown supplies the items for the bool? combos here. The items are read
            // through AddComboBox's default Key and Value fields.
            AddFormGroup(builder, 19, "form-group col-md-3", "Παλαιός Ασφαλισμένος", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "PalaiosAsfalismenos", false),
                    CreateFilterCallback<bool?>("PalaiosAsfalismenos"), filterable: true, clearButton: true));

            AddFormGroup(builder, 20, "form-group col-md-3", "Ονομα Πατρος", b => AddFilterInput(b, 0, "OnomaPatros"));
            AddFormGroup(builder, 21, "form-group col-md-3", "Ονομα Μητρός", b => AddFilterInput(b, 0, "OnomaMitros"));

            // This combo is disabled when DefaultAndLockedFilterList contains an entry for
            // NaExeiEnergiSymvasi. It stays editable when the list is null or has no such entry.
            AddFormGroup(builder, 22, "form-group col-md-3", "Έχει Ενεργή Σύμβαση", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExeiEnergiSymvasi", false),
                    CreateFilterCallback<bool?>("NaExeiEnergiSymvasi"), filterable: true, clearButton: true,
                    enabled: IsFilterEditable("NaExeiEnergiSymvasi")));

            AddFormGroup(builder, 23, "form-group col-md-3", null, b =>
            {
                // The check box narrows the NaExeiVarea filter to the active contract. It edits
                // its own boolean property, which is separate from the combo's value.
                AddCheckBoxLabel(b, 0, "Βαρέα", true, ActiveContractText, "VareaStinEnergiSymvasi", CreateFilterCallback<bool>("VareaStinEnergiSymvasi"));
                AddComboBox(b, 1, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExeiVarea", false),
                    CreateFilterCallback<bool?>("NaExeiVarea"), filterable: true, clearButton: true);
            });

            AddFormGroup(builder, 24, "form-group col-md-3", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Είδος Σύμβασης", true, ActiveContractText, "EidosSymvasisStinEnergiSymvasi", CreateFilterCallback<bool>("EidosSymvasisStinEnergiSymvasi"));
                // Only the multi-select is locked by IsFilterEditable. The active-contract check
                // box above it stays editable even when EidosSymvasis is locked.
                AddMultiSelect(b, 1, EidiSymvasis, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "EidosSymvasis", false),
                    CreateListFilterCallback("EidosSymvasis"), filterable: true, clearButton: true, enabled: IsFilterEditable("EidosSymvasis"));
            });

            AddFormGroup(builder, 25, "form-group col-md-3", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Είδος Απασχόλησης", true, ActiveContractText, "EidosApascholisisStinEnergiSymvasi", CreateFilterCallback<bool>("EidosApascholisisStinEnergiSymvasi"));
                AddMultiSelect(b, 1, EidiApascholisis, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "EidosApascholisis", false),
                    CreateListFilterCallback("EidosApascholisis"), filterable: true, clearButton: true);
            });
            // Closes the row div opened at sequence 0, after all the form groups have been added
            // inside it.
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits the additional filter rows inside one region. Most controls read and write
        /// SubsetRequest. The contract-date pickers, and the worked and not-worked year and month
        /// combos, are bound to fields of this component instead.
        /// </summary>
        private void RenderAdditionalFilters(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            AddFormGroup(builder, 2, "form-group col-md-3", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Κατηγορία Εκπαίδευσης", true, ActiveContractText, "KatigoriaEkpaidefsisStinEnergiSymvasi", CreateFilterCallback<bool>("KatigoriaEkpaidefsisStinEnergiSymvasi"));
                AddMultiSelect(b, 1, KatigoriaEkpaidefsis, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "KatigoriaEkpaidefsis", false),
                    CreateListFilterCallback("KatigoriaEkpaidefsis"), filterable: true, clearButton: true);
            });
            AddFormGroup(builder, 3, "form-group col-md-3", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Είδος Εργαζομένου", true, ActiveContractText, "EidosErgazomenouStinEnergiSymvasi", CreateFilterCallback<bool>("EidosErgazomenouStinEnergiSymvasi"));
                AddMultiSelect(b, 1, EidiErgazomenou, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "EidosErgazomenou", false),
                    CreateListFilterCallback("EidosErgazomenou"), filterable: true, clearButton: true);
            });
            AddFormGroup(builder, 4, "form-group col-md-3", null, b =>
            {
                // The header has two check boxes. The first shows inactive items: it sets
                // IsEmfanisiAnenergonKladonEnabled and then runs OnEmfanisiAnenergonKladonChanged.
                // The second writes KladosStinEnergiSymvasi to the filter. The multi-select below
                // lists FilteredKladoi, not a full list.
                AddInactiveItemsHeader(b, 0, "Κλάδος", "Ανενεργοί", IsEmfanisiAnenergonKladonEnabled,
                    value => IsEmfanisiAnenergonKladonEnabled = value, () => IsEmfanisiAnenergonKladonEnabled,
                    () => OnEmfanisiAnenergonKladonChanged(), "KladosStinEnergiSymvasi");
                AddMultiSelect(b, 1, FilteredKladoi, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "Klados", false),
                    CreateListFilterCallback("Klados"), filterable: true, clearButton: true);
            });
            AddFormGroup(builder, 5, "form-group col-md-3", null, b =>
            {
                // The same header pattern as for the previous group, driven by
                // IsEmfanisiAnenergonEidikotitonEnabled, with the multi-select listing
                // FilteredEidikotites.
                AddInactiveItemsHeader(b, 0, "Ειδικότητα", "Ανενεργές", IsEmfanisiAnenergonEidikotitonEnabled,
                    value => IsEmfanisiAnenergonEidikotitonEnabled = value, () => IsEmfanisiAnenergonEidikotitonEnabled,
                    () => OnEmfanisiAnenergonEidikotitonChanged(), "EidikotitaStinEnergiSymvasi");
                AddMultiSelect(b, 1, FilteredEidikotites, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "Eidikotita", false),
                    CreateListFilterCallback("Eidikotita"), filterable: true, clearButton: true);
            });
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            AddFormGroup(builder, 8, "form-group col", null, b =>
            {
                // All four date groups in this row put their check box on
                // ImerominiaSymvasisStinTeleftaiaSymvasi. Ticking any one of them sets that single
                // property, so after the re-render all four show as checked.
                AddCheckBoxLabel(b, 0, "Από Ημ. Έναρξης Σύμβασης", false, "Τελευταία", "ImerominiaSymvasisStinTeleftaiaSymvasi", CreateFilterCallback<bool>("ImerominiaSymvasisStinTeleftaiaSymvasi"));
                // The date is held in ApoImerominiaApoSymvasisFilter. ValueChanged writes the
                // field, and OnChange sends its value to the filter under
                // ApoImerominiaApoSymvasis.
                AddBoundDatePicker(b, 1, () => ApoImerominiaApoSymvasisFilter, value => ApoImerominiaApoSymvasisFilter = value,
                    () => ApoImerominiaApoSymvasisFilter, "ApoImerominiaApoSymvasis");
            });
            AddFormGroup(builder, 9, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Έως Ημ.Έναρξης Σύμβασης", false, "Τελευταία", "ImerominiaSymvasisStinTeleftaiaSymvasi", CreateFilterCallback<bool>("ImerominiaSymvasisStinTeleftaiaSymvasi"));
                AddBoundDatePicker(b, 1, () => EosImerominiaApoSymvasisFilter, value => EosImerominiaApoSymvasisFilter = value,
                    () => EosImerominiaApoSymvasisFilter, "EosImerominiaApoSymvasis");
            });
            AddFormGroup(builder, 10, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Από Ημ.Λήξης Σύμβασης", false, "Τελευταία", "ImerominiaSymvasisStinTeleftaiaSymvasi", CreateFilterCallback<bool>("ImerominiaSymvasisStinTeleftaiaSymvasi"));
                AddBoundDatePicker(b, 1, () => ApoImerominiaEosSymvasisFilter, value => ApoImerominiaEosSymvasisFilter = value,
                    () => ApoImerominiaEosSymvasisFilter, "ApoImerominiaEosSymvasis");
            });
            AddFormGroup(builder, 11, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Έως Ημ.Λήξης Σύμβασης", false, "Τελευταία", "ImerominiaSymvasisStinTeleftaiaSymvasi", CreateFilterCallback<bool>("ImerominiaSymvasisStinTeleftaiaSymvasi"));
                AddBoundDatePicker(b, 1, () => EosImerominiaEosSymvasisFilter, value => EosImerominiaEosSymvasisFilter = value,
                    () => EosImerominiaEosSymvasisFilter, "EosImerominiaEosSymvasis");
            });
            // These year combos are bound to component fields with a plain setter. A selection
            // here updates NaEcheiErgasteiStoEtosFilter or DenEcheiErgasteiStoEtosFilter but makes
            // no OnFilterChangedAsync call in this method.
            AddFormGroup(builder, 12, "form-group col", "Έχει εργαστεί στο Έτος", b =>
                AddComboBox(b, 0, UIUtils.YearPairs, NaEcheiErgasteiStoEtosFilter,
                    EventCallback.Factory.Create<int?>(this, value => NaEcheiErgasteiStoEtosFilter = value),
                    filterable: true, clearButton: true, valueExpression: () => NaEcheiErgasteiStoEtosFilter));
            AddFormGroup(builder, 13, "form-group col", "Δεν έχει εργαστεί στο Έτος", b =>
                AddComboBox(b, 0, UIUtils.YearPairs, DenEcheiErgasteiStoEtosFilter,
                    EventCallback.Factory.Create<int?>(this, value => DenEcheiErgasteiStoEtosFilter = value),
                    filterable: true, clearButton: true, valueExpression: () => DenEcheiErgasteiStoEtosFilter));
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "row");
            // This row shows the same two year fields again, next to the month combos. Both year
            // combos write the same field, so a choice in one appears in the other after the
            // re-render.
            AddFormGroup(builder, 16, "form-group col", "Έχει εργαστεί στο Έτος", b =>
                AddComboBox(b, 0, UIUtils.YearPairs, NaEcheiErgasteiStoEtosFilter,
                    EventCallback.Factory.Create<int?>(this, value => NaEcheiErgasteiStoEtosFilter = value),
                    filterable: true, clearButton: true, valueExpression: () => NaEcheiErgasteiStoEtosFilter));
            // The month combo is enabled only while NaEcheiErgasteiStoEtosFilter has a value.
            // Clearing the year disables the month but leaves the stored month unchanged here.
            AddFormGroup(builder, 17, "form-group col", "Έχει εργαστεί στον Μήνα", b =>
                AddComboBox(b, 0, UIUtils.MonthPairs, NaEcheiErgasteiStonMinaFilter,
                    EventCallback.Factory.Create<int?>(this, value => NaEcheiErgasteiStonMinaFilter = value),
                    filterable: true, clearButton: true, enabled: NaEcheiErgasteiStoEtosFilter.HasValue,
                    valueExpression: () => NaEcheiErgasteiStonMinaFilter));
            AddFormGroup(builder, 18, "form-group col", "Δεν έχει εργαστεί στο Έτος", b =>
                AddComboBox(b, 0, UIUtils.YearPairs, DenEcheiErgasteiStoEtosFilter,
                    EventCallback.Factory.Create<int?>(this, value => DenEcheiErgasteiStoEtosFilter = value),
                    filterable: true, clearButton: true, valueExpression: () => DenEcheiErgasteiStoEtosFilter));
            // Follows the same rule as the worked-month combo, but is gated on
            // DenEcheiErgasteiStoEtosFilter.
            AddFormGroup(builder, 19, "form-group col", "Δεν έχει εργαστεί στον Μήνα", b =>
                AddComboBox(b, 0, UIUtils.MonthPairs, DenEcheiErgasteiStonMinaFilter,
                    EventCallback.Factory.Create<int?>(this, value => DenEcheiErgasteiStonMinaFilter = value),
                    filterable: true, clearButton: true, enabled: DenEcheiErgasteiStoEtosFilter.HasValue,
                    valueExpression: () => DenEcheiErgasteiStonMinaFilter));
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row");
            // These pickers go through AddDatePicker, which stores each date in SubsetRequest in
            // yyyy-MM-dd form. The contract-date pickers above use a different format.
            AddFormGroup(builder, 22, "form-group col-md-2", "Από Ημ. Γέννησης", b => AddDatePicker(b, 0, "ApoImerominiaGennisis"));
            AddFormGroup(builder, 23, "form-group col-md-2", "Έως Ημ. Γέννησης", b => AddDatePicker(b, 0, "EosImerominiaGennisis"));
            AddFormGroup(builder, 24, "form-group col-md-2", "Από Ημ. Διορισμού", b => AddDatePicker(b, 0, "ApoImerominiaDiorismou"));
            AddFormGroup(builder, 25, "form-group col-md-2", "Έως Ημ. Διορισμού", b => AddDatePicker(b, 0, "EosImerominiaDiorismou"));
            AddFormGroup(builder, 26, "form-group col-md-2", "Από Ημ. Αν/ψης Καθηκόντων", b => AddDatePicker(b, 0, "ApoImerominiaAnalipsis"));
            AddFormGroup(builder, 27, "form-group col-md-2", "Έως Ημ. Αν/ψης Καθηκόντων", b => AddDatePicker(b, 0, "EosImerominiaAnalipsis"));
            builder.CloseElement();

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "row");
            AddFormGroup(builder, 30, "form-group col-md-2", "Έχει Ενεργή Αναπηρία", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExeiEnergiAnapiria", false),
                    CreateFilterCallback<bool?>("NaExeiEnergiAnapiria"), clearButton: true, placeholder: null));
            AddFormGroup(builder, 31, "form-group col-md-2", "Μέλη Εργαζομένου", b =>
                AddComboBox(b, 0, MeloiErgazomenou, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "MeloiErgazomenou", false),
                    CreateFilterCallback<int?>("MeloiErgazomenou"), filterable: true, clearButton: true));
            AddFormGroup(builder, 32, "form-group col-md-2", "Από Ημ. Γέννησης Μέλους", b => AddDatePicker(b, 0, "ApoImerominiaGennisisMelous"));
            AddFormGroup(builder, 33, "form-group col-md-2", "Έως Ημ. Γέννησης Μέλους", b => AddDatePicker(b, 0, "EosImerominiaGennisisMelous"));
            AddFormGroup(builder, 34, "form-group col-md-2", "Οικογενειακή Κατάσταση", b =>
                AddMultiSelect(b, 0, OikogeneiakiKatastasi, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "OikogeneiakiKatastasi", false),
                    CreateListFilterCallback("OikogeneiakiKatastasi"), filterable: true, clearButton: true));
            AddFormGroup(builder, 35, "form-group col-md-2", null, b =>
            {
                // The label reads "Ωράριο" when IsVardiologio is true and "Ωράρια" otherwise; the
                // check box writes StoEnergoOrario either way.
                AddCheckBoxLabel(b, 0, IsVardiologio ? "Ωράριο" : "Ωράρια", true, "Στο Ενεργό Ωράριο", "StoEnergoOrario", CreateFilterCallback<bool>("StoEnergoOrario"));
                // Unlike the other multi-selects, this one reads OrarioIds with true as the third
                // argument. Its changes go to OrarioChangedAsync as an array copied from the key
                // list, not through CreateListFilterCallback.
                AddMultiSelect(b, 1, Oraria, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "OrarioIds", true),
                    EventCallback.Factory.Create<List<int>>(this, async keys => await OrarioChangedAsync(keys.ToArray())), filterable: true);
            });
            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "row");
            AddFormGroup(builder, 38, "form-group col-md-3", "Έχει Κάρτα Ωρομέτρησης", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExounKarta", false),
                    CreateFilterCallback<bool?>("NaExounKarta"), filterable: true, clearButton: true));
            AddFormGroup(builder, 39, "form-group col-md-3", "Αριθμός Κάρτας Ωρομέτρησης", b => AddFilterInput(b, 0, "ArithmosKartas"));
            AddFormGroup(builder, 40, "form-group col-md-3", "Αυτοδιοίκηση", b =>
                AddComboBox(b, 0, Autodioikiseis, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "AutodioikisiId", false),
                    CreateFilterCallback<int?>("AutodioikisiId"), filterable: true, clearButton: true));
            AddFormGroup(builder, 41, "form-group col-md-3", "Έχει Ποινές/Αμοιβές", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExeiAmoivesPoines", false),
                    CreateFilterCallback<bool?>("NaExeiAmoivesPoines"), filterable: true, clearButton: true));
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "row");
            AddFormGroup(builder, 44, "form-group col", "Έχει Προϋπηρεσία", b =>
                AddComboBox(b, 0, DummyDropdown, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "NaExeiProipiresia", false),
                    CreateFilterCallback<bool?>("NaExeiProipiresia"), filterable: true, clearButton: true));
            AddFormGroup(builder, 45, "form-group col", "Αναγνώριση Προϋπηρεσίας Από", b => AddDatePicker(b, 0, "ApoAnagnorisiProypiresias"));
            AddFormGroup(builder, 46, "form-group col", "Αναγνώριση Προϋπηρεσίας Έως", b => AddDatePicker(b, 0, "EosAnagnorisiProypiresias"));
            AddFormGroup(builder, 47, "form-group col", "Χωρίς Τοποθέτηση Στις", b => AddDatePicker(b, 0, "ChrorisTopothetisiStis"));
            AddFormGroup(builder, 48, "form-group col", "Με Τοποθέτηση Στις", b => AddDatePicker(b, 0, "MeTopothetisiStis"));
            AddFormGroup(builder, 49, "form-group col", "Ένταξη/Αποχώρηση", b =>
                AddComboBox(b, 0, EntaksiApospasiFilters, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "EntaksiApochorisiFilter", false),
                    CreateFilterCallback<int?>("EntaksiApochorisiFilter"), filterable: true));
            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "row");
            AddFormGroup(builder, 52, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Ετικέτες", false, ActiveContractText, "EtiketesSymvasisStinEnergiSymvasi", CreateFilterCallback<bool>("EtiketesSymvasisStinEnergiSymvasi"));
                AddMultiSelect(b, 1, Etiketes, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "EtiketesIdsSymvasis", false),
                    CreateListFilterCallback("EtiketesIdsSymvasis"), filterable: true, autoClose: false, clearButton: true);
            });
            AddFormGroup(builder, 53, "form-group col", null, b =>
            {
                // This check box writes the same property as the Ετικέτες check box in the
                // previous group, so both show the same state. This one is also given that
                // property name as its element id.
                AddCheckBoxLabel(b, 0, "Έχει ετικέτα", false, ActiveContractText, "EtiketesSymvasisStinEnergiSymvasi",
                    CreateFilterCallback<bool>("EtiketesSymvasisStinEnergiSymvasi"), "EtiketesSymvasisStinEnergiSymvasi");
                // ExeiEtiketa uses a direct callback: the value goes to FilterChanged as a new
                // PropertyFilter without passing through OnFilterChangedAsync.
                AddComboBox(b, 1, UIUtils.YesNoPairs, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "ExeiEtiketa", true),
                    CreateDirectFilterCallback<bool?>("ExeiEtiketa"), filterable: true);
            });
            AddFormGroup(builder, 54, "form-group col", "Εκπαιδευτικά Ιδρύματα", b =>
                AddMultiSelect(b, 0, EkpaideftikaIdrymata, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "EkpaideftikaIdrymataIds", false),
                    CreateListFilterCallback("EkpaideftikaIdrymataIds"), filterable: true, autoClose: false, clearButton: true));
            AddFormGroup(builder, 55, "form-group col", "Είδος τίτλων σπουδών", b =>
                AddMultiSelect(b, 0, EidiTitlonSpoudon, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "EidiTitlouSpoudonIds", false),
                    CreateListFilterCallback("EidiTitlouSpoudonIds"), filterable: true, autoClose: false, clearButton: true));
            AddFormGroup(builder, 56, "form-group col", "Ειδικός Τύπος Τίτλου", b =>
                AddMultiSelect(b, 0, EidikoiTypoiTitlonGiaYpologismo, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "EidikosTyposTitlouGiaYpologismo", false),
                    CreateListFilterCallback("EidikosTyposTitlouGiaYpologismo"), filterable: true, autoClose: false, clearButton: true));
            // Like ExeiEtiketa, this combo reads its value with true as the third argument and
            // reports changes directly through FilterChanged.
            AddFormGroup(builder, 57, "form-group col", "Τίτλος Σπουδών με Συνάφεια για ΜΚ", b =>
                AddComboBox(b, 0, UIUtils.YesNoPairs, FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "TitlosSpoudonSynafeiaGiaMK", true),
                    CreateDirectFilterCallback<bool?>("TitlosSpoudonSynafeiaGiaMK"), filterable: true));
            AddFormGroup(builder, 58, "form-group col", "Τίτλος σπουδών περιγραφή", b => AddFilterInput(b, 0, "TitlosSpoudonPerigrafi", FreeTextPlaceholder));
            builder.CloseElement();

            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "row");
            AddFormGroup(builder, 61, "form-group col", "Επιμόρφωση", b => AddFilterInput(b, 0, "EpimorfosiPerigrafi", FreeTextPlaceholder));
            // The items come from EcheiKseniGlossaFilters, and the int? value is sent directly
            // through FilterChanged.
            AddFormGroup(builder, 62, "form-group col", "Έχει Ξένη Γλώσσα", b =>
                AddComboBox(b, 0, EcheiKseniGlossaFilters, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "EcheiKseniGlossa", true),
                    CreateDirectFilterCallback<int?>("EcheiKseniGlossa"), filterable: true));
            AddFormGroup(builder, 63, "form-group col", "Έχει Επιμορφώσεις", b =>
                AddComboBox(b, 0, EcheiEpimorfoseisFilters, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "EcheiEpimorfoseis", true),
                    CreateDirectFilterCallback<int?>("EcheiEpimorfoseis"), filterable: true));
            AddFormGroup(builder, 64, "form-group col", "Φορέας Επιμόρφωσης", b =>
                AddMultiSelect(b, 0, ForeisEpimorfosisDtoList, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "ForeasEpimorfosisIds", false),
                    CreateListFilterCallback("ForeasEpimorfosisIds"), filterable: true, autoClose: false, clearButton: true));
            AddFormGroup(builder, 65, "form-group col", "Δεξιότητα", b => AddFilterInput(b, 0, "DeksiotitesPerigrafi", FreeTextPlaceholder));
            builder.CloseElement();

            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "row");
            // The property names in this row start with a lowercase letter. They are passed
            // exactly as written, both when reading SubsetRequest and when reporting a change.
            AddFormGroup(builder, 68, "form-group col-md-4 d-flex flex-column", "Εξαίρεση Ενταγμένων με Τρόπο Ένταξης", b =>
                AddMultiSelect(b, 0, EksairesiEntagmenonTropoiEntaksis, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "eksairesiEntagmenon", false),
                    CreateListFilterCallback("eksairesiEntagmenon"), filterable: true, clearButton: true));
            AddFormGroup(builder, 69, "form-group col-md-4 d-flex flex-column", "Αποσπασμένοι Εργαζόμενοι Φορέα μας", b =>
                AddComboBox(b, 0, EksairesiApospasmenonTypes, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "eksairesiApospasmenon", false),
                    CreateFilterCallback<int?>("eksairesiApospasmenon"), filterable: true, clearButton: true));
            AddFormGroup(builder, 70, "form-group col-md-4 d-flex flex-column", "Αιτιολογία Αποχώρησης", b =>
                AddComboBox(b, 0, AitiologiesApochorisis, FilterHelper.GetFilterSingle<int?>(SubsetRequest, "aitiologiaApochorisis", false),
                    CreateFilterCallback<int?>("aitiologiaApochorisis"), filterable: true, clearButton: true));
            builder.CloseElement();

            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "row");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "form-group col");
            // HrApp picks which comments field is shown. Each branch has its own sequence numbers
            // (75–76 and 77–78), so switching apps replaces the frames instead of reusing them.
            if (HrApp != HrApp.Misthodosia)
            {
                builder.AddMarkupContent(75, "<label>Σχόλια Προσωπικού</label>");
                AddFilterInput(builder, 76, "Scholia");
            }
            else
            {
                builder.AddMarkupContent(77, "<label>Σχόλια Μισθοδοσίας</label>");
                AddFilterInput(builder, 78, "ScholiaMisthodosias");
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseRegion();
        }

        /// <summary>
        /// Emits the calculation filters. Each control here uses the direct callbacks, so changes
        /// reach FilterChanged without going through OnFilterChangedAsync.
        /// </summary>
        private void RenderCalculationFilters(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            AddFormGroup(builder, 2, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Κλιμάκιο", true, AllDecisionsText, "KlimakioSearchSeOlesTisApofaseis", CreateDirectFilterCallback<bool>("KlimakioSearchSeOlesTisApofaseis"));
                // The item template shows the description followed by the table in parentheses.
                // For Perigrafi "K1" and PinakasKlimakion "2", the item reads "K1 (2)".
                AddMultiSelect(b, 1, Klimakia, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "Klimakio", false),
                    CreateDirectListFilterCallback("Klimakio"), filterable: true, clearButton: true,
                    itemTemplate: klimakio => itemBuilder => itemBuilder.AddContent(0, klimakio.Perigrafi + " (" + klimakio.PinakasKlimakion + ")"));
            });
            AddFormGroup(builder, 3, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Λόγος Απόκτησης Κλιμακίου", true, AllDecisionsText, "LogosApoktisisKlimakiouSeOlesTisApofaseis", CreateDirectFilterCallback<bool>("LogosApoktisisKlimakiouSeOlesTisApofaseis"));
                // The two "Λόγος Απόκτησης" groups share LogosApoktisisPairs as data but store
                // their selections under different property names.
                AddMultiSelect(b, 1, LogosApoktisisPairs, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "LogosApoktisisKlimakiou", false),
                    CreateDirectListFilterCallback("LogosApoktisisKlimakiou"), filterable: true, clearButton: true);
            });
            AddFormGroup(builder, 4, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Βαθμός", true, AllDecisionsText, "VathmosSearchSeOlesTisApofaseis", CreateDirectFilterCallback<bool>("VathmosSearchSeOlesTisApofaseis"));
                AddMultiSelect(b, 1, Vathmoi, "Id", "Perigrafi", FilterHelper.GetFilterList<int>(SubsetRequest, "Vathmos", false),
                    CreateDirectListFilterCallback("Vathmos"), filterable: true, clearButton: true,
                    itemTemplate: vathmos => itemBuilder => itemBuilder.AddContent(0, vathmos.Perigrafi + " (" + vathmos.PinakasVathmon + ")"));
            });
            AddFormGroup(builder, 5, "form-group col", null, b =>
            {
                AddCheckBoxLabel(b, 0, "Λόγος Απόκτησης Βαθμού", true, AllDecisionsText, "LogosApoktisisVathmouSeOlesTisApofaseis", CreateDirectFilterCallback<bool>("LogosApoktisisVathmouSeOlesTisApofaseis"));
                AddMultiSelect(b, 1, LogosApoktisisPairs, "Key", "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "LogosApoktisisVathmou", false),
                    CreateDirectListFilterCallback("LogosApoktisisVathmou"), filterable: true, clearButton: true);
            });
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Returns true when DefaultAndLockedFilterList is null or has no entry whose PropertyName
        /// exactly matches the argument; the comparison is case-sensitive. For a list holding
        /// "EidosSymvasis", the result is false for that name and true for "NaExeiVarea".
        /// </summary>
        private bool IsFilterEditable(string propertyName)
        {
            return DefaultAndLockedFilterList == null || !DefaultAndLockedFilterList.Any(f => f.PropertyName == propertyName);
        }

        /// <summary>
        /// Converts the new value with ToString and passes it, with the property name, to
        /// OnFilterChangedAsync. In this class it is used only with int?, bool and bool?; for
        /// example, a bool true is sent as "True".
        /// </summary>
        private EventCallback<TValue> CreateFilterCallback<TValue>(string propertyName)
        {
            return EventCallback.Factory.Create<TValue>(this, async value => await OnFilterChangedAsync(value.ToString(), propertyName));
        }

        /// <summary>
        /// Converts the selected keys to one filter value with
        /// FilterHelper.EnumerableToPropertyFilterValue, passing false, and sends it through
        /// OnFilterChangedAsync.
        /// </summary>
        private EventCallback<List<int>> CreateListFilterCallback(string propertyName)
        {
            return EventCallback.Factory.Create<List<int>>(this, async keys =>
                await OnFilterChangedAsync(FilterHelper.EnumerableToPropertyFilterValue<int>(keys, false), propertyName));
        }

        /// <summary>
        /// Does the same conversion as CreateFilterCallback, but raises FilterChanged directly with
        /// a new PropertyFilter and skips OnFilterChangedAsync and whatever that method does.
        /// </summary>
        private EventCallback<TValue> CreateDirectFilterCallback<TValue>(string propertyName)
        {
            return EventCallback.Factory.Create<TValue>(this, async value =>
                await FilterChanged.InvokeAsync(new PropertyFilter(propertyName, value.ToString())));
        }

        /// <summary>
        /// The list version of the direct callback. It converts the keys the same way as
        /// CreateListFilterCallback, then raises FilterChanged directly.
        /// </summary>
        private EventCallback<List<int>> CreateDirectListFilterCallback(string propertyName)
        {
            return EventCallback.Factory.Create<List<int>>(this, async keys =>
                await FilterChanged.InvokeAsync(new PropertyFilter(propertyName, FilterHelper.EnumerableToPropertyFilterValue<int>(keys, false))));
        }

        /// <summary>
        /// Wraps one form group in its own region: a div with the given class, an optional label,
        /// then the content fragment. A null labelText leaves the label element out, which the
        /// callers use when the fragment draws its own header.
        /// </summary>
        private static void AddFormGroup(RenderTreeBuilder builder, int sequence, string cssClass, string labelText, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            if (labelText != null)
            {
                builder.OpenElement(2, "label");
                builder.AddContent(3, labelText);
                builder.CloseElement();
            }
            // Adding a RenderFragment as content lets the fragment write into a region of its own,
            // so the helpers called inside it can number their frames from 0 again.
            builder.AddContent(4, content);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a plain text input that shows the string stored in SubsetRequest for the
        /// property. On the browser's change event it sends the new text, or null when the event
        /// carries no value.
        /// </summary>
        private void AddFilterInput(RenderTreeBuilder builder, int sequence, string propertyName, string placeholder = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "class", "form-control");
            if (placeholder != null)
            {
                // The placeholder attribute is added only when a caller passes one. Its fixed
                // sequence number keeps the value and onchange frames stable either way.
                builder.AddAttribute(2, "placeholder", placeholder);
            }
            builder.AddAttribute(3, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, propertyName, false));
            builder.AddAttribute(4, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e => await OnFilterChangedAsync(e.Value?.ToString(), propertyName)));
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Every optional setting is a nullable or nullable-reference parameter, and its attribute
        /// is emitted only when set, so Telerik's defaults apply otherwise. Value and ValueChanged
        /// are always passed; ValueExpression only when given. ValueField and TextField default to
        /// Key and Value.
        /// </summary>
        private static void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data, TValue value,
            EventCallback<TValue> valueChanged, bool? filterable = null, bool? clearButton = null, bool? enabled = null,
            string placeholder = FilterPlaceholder, Expression<Func<TValue>> valueExpression = null,
            string valueField = "Key", string textField = "Value")
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            // Typed text filters the items with a contains match rather than a starts-with match.
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Data", data);
            builder.AddAttribute(4, "ValueField", valueField);
            builder.AddAttribute(5, "TextField", textField);
            if (placeholder != null)
            {
                builder.AddAttribute(6, "Placeholder", placeholder);
            }
            if (filterable.HasValue)
            {
                builder.AddAttribute(7, "Filterable", filterable.Value);
            }
            if (clearButton.HasValue)
            {
                builder.AddAttribute(8, "ClearButton", clearButton.Value);
            }
            if (enabled.HasValue)
            {
                builder.AddAttribute(9, "Enabled", enabled.Value);
            }
            builder.AddAttribute(10, "Value", value);
            builder.AddAttribute(11, "ValueChanged", valueChanged);
            if (valueExpression != null)
            {
                builder.AddAttribute(12, "ValueExpression", valueExpression);
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a multi-select whose values are always int and whose selection is a
        /// List&lt;int&gt;. Its optional attributes follow the same emit-only-when-set rule as
        /// AddComboBox, and an item template can replace the default item text.
        /// </summary>
        private static void AddMultiSelect<TItem>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data, string valueField, string textField,
            List<int> value, EventCallback<List<int>> valueChanged, bool? filterable = null, bool? clearButton = null,
            bool? autoClose = null, bool? enabled = null, RenderFragment<TItem> itemTemplate = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikMultiSelect<TItem, int>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Placeholder", FilterPlaceholder);
            builder.AddAttribute(4, "Data", data);
            builder.AddAttribute(5, "ValueField", valueField);
            builder.AddAttribute(6, "TextField", textField);
            if (filterable.HasValue)
            {
                builder.AddAttribute(7, "Filterable", filterable.Value);
            }
            if (autoClose.HasValue)
            {
                builder.AddAttribute(8, "AutoClose", autoClose.Value);
            }
            if (clearButton.HasValue)
            {
                builder.AddAttribute(9, "ClearButton", clearButton.Value);
            }
            if (enabled.HasValue)
            {
                builder.AddAttribute(10, "Enabled", enabled.Value);
            }
            builder.AddAttribute(11, "Value", value);
            builder.AddAttribute(12, "ValueChanged", valueChanged);
            if (itemTemplate != null)
            {
                builder.AddAttribute(13, "ItemTemplate", itemTemplate);
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a bound Telerik check box in its own region. The Id attribute is added only when
        /// an id is given.
        /// </summary>
        private static void AddCheckBox(RenderTreeBuilder builder, int sequence, bool value, EventCallback<bool> valueChanged, string id = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikCheckBox<bool>>(0);
            if (id != null)
            {
                builder.AddAttribute(1, "Id", id);
            }
            builder.AddAttribute(2, "Class", "ml-1");
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", valueChanged);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws a label holding the title and a small caption followed by a check box. The check
        /// box value is read from SubsetRequest under propertyName. titleInSpan chooses between
        /// wrapping the title in a span and placing it directly in the label, and the two branches
        /// use separate sequence numbers.
        /// </summary>
        private void AddCheckBoxLabel(RenderTreeBuilder builder, int sequence, string title, bool titleInSpan, string checkBoxText,
            string propertyName, EventCallback<bool> valueChanged, string checkBoxId = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            if (titleInSpan)
            {
                builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-between");
                builder.OpenElement(2, "span");
                builder.AddContent(3, title);
                builder.CloseElement();
            }
            else
            {
                builder.AddAttribute(4, "class", "d-flex justify-content-between align-items-center");
                builder.AddContent(5, title);
            }
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex align-items-center ml-1");
            builder.OpenElement(8, "small");
            builder.AddContent(9, checkBoxText);
            builder.CloseElement();
            AddCheckBox(builder, 10, FilterHelper.GetFilterSingle<bool>(SubsetRequest, propertyName, false), valueChanged, checkBoxId);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws a header with two check boxes. The first is bound to component state through
        /// setShowInactive and showInactiveExpression, and its OnChange runs onShowInactiveChanged.
        /// The second reads and writes activeContractPropertyName in the filter, like
        /// AddCheckBoxLabel.
        /// </summary>
        private void AddInactiveItemsHeader(RenderTreeBuilder builder, int sequence, string title, string inactiveText, bool showInactive,
            Action<bool> setShowInactive, Expression<Func<bool>> showInactiveExpression, Action onShowInactiveChanged,
            string activeContractPropertyName)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(2, "label");
            builder.AddContent(3, title);
            builder.CloseElement();
            builder.OpenElement(4, "label");
            builder.AddAttribute(5, "class", "d-flex justify-content-end");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "d-flex align-items-center ml-1");
            builder.OpenElement(8, "small");
            builder.AddContent(9, inactiveText);
            builder.CloseElement();
            builder.OpenComponent<TelerikCheckBox<bool>>(10);
            builder.AddAttribute(11, "Class", "ml-1");
            // Both events are wired on the first check box. ValueChanged stores the new flag
            // through the setter, and OnChange runs the caller's refresh action.
            builder.AddAttribute(12, "OnChange", EventCallback.Factory.Create<object>(this, onShowInactiveChanged));
            builder.AddAttribute(13, "Value", showInactive);
            builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, setShowInactive));
            builder.AddAttribute(15, "ValueExpression", showInactiveExpression);
            builder.CloseComponent();
            builder.CloseElement();
            // An empty bordered span that draws a vertical divider between the two check boxes.
            builder.AddMarkupContent(16, "<span class=\"border border-1 border-secondary ml-1 mb-1 mt-1\"></span>");
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", "d-flex align-items-center ml-1");
            builder.OpenElement(19, "small");
            builder.AddContent(20, ActiveContractText);
            builder.CloseElement();
            // The active-contract check box writes through CreateFilterCallback, so its change
            // goes through OnFilterChangedAsync as "True" or "False".
            AddCheckBox(builder, 21, FilterHelper.GetFilterSingle<bool>(SubsetRequest, activeContractPropertyName, false),
                CreateFilterCallback<bool>(activeContractPropertyName));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The date is read from SubsetRequest as DateTime?. A picked date is sent in yyyy-MM-dd
        /// form, and clearing the picker sends null.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder builder, int sequence, string propertyName)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
            builder.AddAttribute(1, "Value", FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, propertyName, false));
            builder.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, async date =>
                await OnFilterChangedAsync(date?.ToString("yyyy-MM-dd"), propertyName)));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The value lives in a caller field reached through getValue and setValue, not in
        /// SubsetRequest. ValueChanged writes the field, and OnChange reads it back and sends it in
        /// the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss, so what OnChange sends is whatever the
        /// field holds when it runs.
        /// </summary>
        private void AddBoundDatePicker(RenderTreeBuilder builder, int sequence, Func<DateTime?> getValue, Action<DateTime?> setValue,
            Expression<Func<DateTime?>> valueExpression, string propertyName)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
            builder.AddAttribute(1, "OnChange", EventCallback.Factory.Create<object>(this, async () =>
                await OnFilterChangedAsync(getValue()?.ToString("s"), propertyName)));
            builder.AddAttribute(2, "Value", getValue());
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
