/*
 * A Blazor component that edits one insurance-fund row (Model) with Telerik controls, drawn by
 * hand in BuildRenderTree. OnInitializedAsync loads the template list, the Kad codes and the
 * special cases, and builds their display lists with BuildDropDownList. AllIkaEidikotites caches
 * Eidikotites by Kad code, filled by LoadIkaEidikotites. Picking a template (ApdProtypoId) clears
 * the Kad-related codes, and picking a Kad code clears the template, so the form shows either a
 * template or a Kad section. Save sends Model to Create or Update and replaces it with the reply;
 * delete only passes Model.Id to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis.Partials
{
    /// <summary>
    /// A layout attribute takes effect only when the component is rendered as a routed page; when
    /// it is used as a child component, no layout is applied.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class StoicheioTameiouAsfalisisDetail : ComponentBase
    {
        #region Parameters 
        /// <summary>
        /// The row being edited. Bindings in BuildRenderTree write straight into this object, and
        /// OnSaveClicked may swap it for the server reply. Because it is a parameter, a later
        /// render of the parent sets it again from the parent's value.
        /// </summary>
        [Parameter]
        public SymvasiStoicheiaTameiouAsfalisisDto Model { get; set; }

        /// <summary>
        /// The contract whose StoicheiaTameion rows supply the Kad codes that LoadIkaEidikotites
        /// requests in one call; when null, that method sends an empty request instead.
        /// </summary>
        [Parameter]
        public SymvasiMisthodosiasMePeriferiakousDto Symvasi { get; set; }

        /// <summary>
        /// Gets Model.Id when the delete button is pressed; this component removes nothing itself
        /// and leaves the delete to the parent.
        /// </summary>
        [Parameter]
        public EventCallback<int> OnDeleteClicked { get; set; }

        /// <summary>
        /// When true, the date pickers and the save and delete buttons are not rendered, so only
        /// the fund fields remain.
        /// </summary>
        [Parameter]
        public bool IsFromMazikiEnergeia { get; set; }
        #endregion

        #region Injects 
        [Inject]
        public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

        [Inject]
        public IkaHttpService IkaHttpService { get; set; }

        [Inject]
        public SymvasiStoicheiaTameiouAsfalisisHttpService SymvasiStoicheiaTameiouAsfalisisHttpService { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Template (id, text) pairs for the template combo box, loaded once during initialisation.
        /// </summary>
        public List<Pair<int, string>> ProtypaApd { get; set; }
        /// <summary>
        /// Display pairs for the Eidikotites of the current Kad code. It stays null until a Kad
        /// code is present at initialisation or chosen through OnKadChanged.
        /// </summary>
        public List<Pair<string, string>> IkaEidikotitesList { get; set; }
        public List<Pair<string, string>> IkaKadList { get; set; }
        public List<Pair<string, string>> IkaEidikesPeriptoseisList { get; set; }
        /// <summary>
        /// Raw DTO lists from the cached service calls; BuildDropDownList turns them into the code
        /// and text pairs that the combo boxes use.
        /// </summary>
        public List<IkaKadApdDto> IkaKads { get; set; }
        public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }
        #endregion



        #region Life cycle events  
        protected override async Task OnInitializedAsync()
        {
            // The three loads run one after another, because each call is awaited before the next
            // starts.
            ProtypaApd = await PairsMisthodosiaHttpService.GetProtypaApdAsync();
            IkaKads = await IkaHttpService.GetIkaKadApdCached();
            IkaEidikesPeriptoseis = await IkaHttpService.GetIkaEidikesPeriptoseisCached();

            // Eidikotites are fetched here only for a row that already has a Kad code; for a new
            // row the list is built later by OnKadChanged.
            if (Model.IkaKadKodikos != null)
            {
                await LoadIkaEidikotites();

                // Reads the entry for the model's code from the dictionary that LoadIkaEidikotites
                // just filled from the contract's rows.
                IkaEidikotitesList = BuildDropDownList(AllIkaEidikotites[Model.IkaKadKodikos]);
            }

            // Kad items are formatted with or without Kpk, depending on whether the first item has
            // that property (see BuildDropDownList).
            IkaKadList = BuildDropDownList(IkaKads);

            IkaEidikesPeriptoseisList = BuildDropDownList(IkaEidikesPeriptoseis);
        }

        #endregion

        #region blazor events

        /// <summary>
        /// An Id of zero or less marks a row that has not been saved yet. For example, Id -3 is
        /// reset to 0 and sent to Create, while Id 12 goes to Update. When the reply is null, the
        /// edited Model stays as it is.
        /// </summary>
        public async Task OnSaveClicked()
        {
            if (Model.Id <= 0)
            {
                Model.Id = 0;
                var result = await SymvasiStoicheiaTameiouAsfalisisHttpService.Create(Model);
                if (result != null)
                {
                    // The new Id is written to the old object before Model is replaced, so
                    // anything else holding that object, such as the parent's list, also sees the
                    // saved Id.
                    Model.Id = result.Id;
                    Model = result;
                }
            }
            else
            {
                var result = await SymvasiStoicheiaTameiouAsfalisisHttpService.Update(Model);
                if (result != null)
                {
                    Model = result;
                }
            }
            // Re-renders so the controls show the reply's values, since Model may now be a
            // different object.
            StateHasChanged();
        }

        /// <summary>
        /// Cache keyed by Kad code. A value is null from the moment its key is added until a reply
        /// fills it, and keys are never removed, so later loads request every code seen so far.
        /// </summary>
        public Dictionary<string, List<IkaEidikotitaDto>> AllIkaEidikotites { get; set; } = new();

        /// <summary>
        /// With a contract, it adds any new row codes as keys, requests all keys at once and
        /// overwrites their values from the reply. For example, rows A and B plus C added by
        /// OnKadChanged lead to one request for A, B and C. Without a contract, it sends an empty
        /// request and stores whatever codes come back.
        /// </summary>
        public async Task LoadIkaEidikotites()
        {
            if (this.Symvasi != null)
            {
                if (Symvasi.StoicheiaTameion != null && Symvasi.StoicheiaTameion.Count > 0)
                {

                    foreach (var item in Symvasi.StoicheiaTameion)
                    {
                        // Skips blank codes. The ContainsKey check is needed because
                        // Dictionary.Add throws on a key that already exists, for example when two
                        // rows share a code.
                        if (!string.IsNullOrEmpty(item.IkaKadKodikos) &&
                            !AllIkaEidikotites.ContainsKey(item.IkaKadKodikos))
                        {
                            AllIkaEidikotites.Add(item.IkaKadKodikos, null);
                        }

                    }

                    // The request carries every cached key, not only the new ones, so codes that
                    // were already loaded are fetched again and refreshed.
                    var req = new IkaEidikotitaRequestDto
                    {
                        IkaKadKodikoi = AllIkaEidikotites.Select(x => x.Key).ToList()
                    };

                    // No service call is made when every row has a blank code and nothing else has
                    // been cached.
                    if (req.IkaKadKodikoi.Any())
                    {
                        var ikaEidikotitaDtosResult = await IkaHttpService.GetIkaEidikotites(req);

                        foreach (var v in ikaEidikotitaDtosResult.IkaEidikotites)
                        {
                            // The indexer adds a key the reply brings that was not requested and
                            // overwrites existing ones. A requested code missing from the reply
                            // keeps its null value.
                            AllIkaEidikotites[v.Key] = v.Value;
                        }
                    }
                }
            }
            else
            {


                // The request's code list is left unset here.
                var req = new IkaEidikotitaRequestDto();

                var ikaEidikotitaDtosResult = await IkaHttpService.GetIkaEidikotites(req);

                foreach (var v in ikaEidikotitaDtosResult.IkaEidikotites)
                {
                    AllIkaEidikotites[v.Key] = v.Value;
                }

            }

        }

        /// <summary>
        /// Choosing a template clears all five Ika codes, so the saved row carries template-based
        /// settings rather than mixed values. Clearing the template, when ApdProtypoId is null,
        /// leaves the codes untouched.
        /// </summary>
        public void OnProtypoApdChanged()
        {
            if (Model.ApdProtypoId.HasValue)
            {
                Model.IkaKadKodikos = null;
                Model.IkaEidikiPeriptosiKodikos = null;
                Model.IkaEidikotitaKodikos = null;
                Model.IkaSynoloApodochonEidikotitaKodikos = null;
                Model.IkaDoraEidikotitaKodikos = null;
            }
            StateHasChanged();
        }

        /// <summary>
        /// Runs after the Kad combo box commits. A non-blank code clears the template and rebuilds
        /// the Eidikotites list. A cleared code changes nothing here, and the render simply hides
        /// the Eidikotita box.
        /// </summary>
        public async Task OnKadChanged()
        {
            if (!string.IsNullOrEmpty(Model.IkaKadKodikos))
            {
                // With the template cleared and a Kad code set, the render shows only the Kad
                // section (see the conditions in BuildRenderTree).
                Model.ApdProtypoId = null;

                // The chosen code is added as a key so that LoadIkaEidikotites requests it even
                // when no saved row of the contract uses it yet.
                if (!AllIkaEidikotites.ContainsKey(Model.IkaKadKodikos))
                {
                    AllIkaEidikotites.Add(Model.IkaKadKodikos, null);
                }

                await LoadIkaEidikotites();

                // Same lookup as on initialise. The chosen code is always a key here; if the
                // service reply lacks it, its value stays null. Model.IkaKadKodikos here is
                // the unsaved value just picked.
                IkaEidikotitesList = BuildDropDownList(AllIkaEidikotites[Model.IkaKadKodikos]);
            }

            StateHasChanged();
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Members are resolved at run time through dynamic, so each item must expose Kodikos and
        /// Perigrafi. Items with a blank Kodikos are dropped, and runs of spaces in Perigrafi
        /// collapse to one. For example, Kodikos "101", Kpk "5" and Perigrafi "ab   cd" give
        /// ("101", "101 - 5 - ab cd"). Null input returns null, and an empty list returns an empty
        /// list.
        /// </summary>
        public List<Pair<string, string>> BuildDropDownList(IEnumerable<dynamic> list)
        {
            if (list == null)
                return null;

            // Matches two or more consecutive spaces. Single spaces and other whitespace are left
            // alone.
            Regex r = new Regex("[ ]{2,}");
            var firstItem = list.FirstOrDefault();
            // Only the first item is inspected, so the whole list gets one format. An empty list
            // has a null first item, which leads to the format without Kpk.
            if (HasProperty(firstItem, "Kpk"))
            {
                return list == null
                        ? null
                        : list.Where(ie => !string.IsNullOrWhiteSpace(ie.Kodikos)).Select(ie => new Pair<string, string>(ie.Kodikos, $"{ie.Kodikos} - {ie.Kpk} - {r.Replace(ie.Perigrafi, " ")}")).ToList();
            }
            else
            {
                return list == null
                        ? null
                        : list.Where(ie => !string.IsNullOrWhiteSpace(ie.Kodikos)).Select(ie => new Pair<string, string>(ie.Kodikos, $"{ie.Kodikos} - {r.Replace(ie.Perigrafi, " ")}")).ToList();

            }
        }
        /// <summary>
        /// A null item yields false. An ExpandoObject is checked through its key dictionary,
        /// because its members are not CLR properties. Any other object is checked by reflection
        /// for a public property with exactly that name (case-sensitive).
        /// </summary>
        public bool HasProperty(dynamic item, string propertyName)
        {
            if (item == null)
                return false;

            // Expando object need to be handled special.
            if (item is System.Dynamic.ExpandoObject)
                return ((IDictionary<string, object>)item).ContainsKey(propertyName);

            // If we can find this property on the current type, it's a POCO, return true.
            if (item.GetType().GetProperty(propertyName) != null)
                return true;
            // Also reached for types whose member exists only as a field or as a dynamic member,
            // not as a property.
            return false;
        }
        #endregion

        #region Rendering
        /// <summary>
        /// Render tree written by hand. The sequence numbers are fixed per source position and
        /// increase down the method, which lets the renderer's diff match elements even when
        /// conditional blocks appear or disappear. New elements need new numbers in that order;
        /// numbers need not be contiguous.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row taldevel-list-item mx-2 p-1 mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-11 row mb-1");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-12 row mb-1");
            // In bulk mode (IsFromMazikiEnergeia) the validity dates are left out.
            if (!IsFromMazikiEnergeia)
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "col");
                builder.AddMarkupContent(8, "<label>Ημ. Από</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime>>(9);
                builder.AddAttribute(10, "Class", "form-control");
                builder.AddAttribute(11, "Value", Model.ImerominiaApo);
                // ValueChanged and ValueExpression together are the manual form of @bind-Value;
                // the expression tells the Telerik input which model field it is bound to.
                builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApo = value));
                builder.AddAttribute(13, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "col");
                builder.AddMarkupContent(16, "<label>Ημ. Έως</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(17);
                builder.AddAttribute(18, "Class", "form-control");
                builder.AddAttribute(19, "Value", Model.ImerominiaEos);
                builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaEos = value));
                builder.AddAttribute(21, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaEos));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col");
            // The icon's id is the selector the tooltip below attaches to; the tooltip opens on
            // click, above the icon.
            builder.AddMarkupContent(24, "<label>\r\n                    Παράρτημα Επιχ.\r\n                    <span id=\"ParartimaToolTip\" class=\"text-info ml-1\"><i id=\"ParartimaToolTip\" class=\"far fa-question-circle\"></i></span></label>");
            builder.OpenComponent<TelerikTooltip>(25);
            builder.AddAttribute(26, "TargetSelector", "#ParartimaToolTip");
            builder.AddAttribute(27, "ShowOn", TooltipShowEvent.Click);
            builder.AddAttribute(28, "Width", "300px");
            builder.AddAttribute(29, "Position", TooltipPosition.Top);
            builder.AddAttribute(30, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
            {
                tooltipBuilder.AddMarkupContent(31, "<p>Ο Αριθμός Παραρτήματος Εργοδότη στο οποίο απασχολείται ο ασφαλισμένος.Επισημαίνεται ότι για κάθε Παράρτημα του Εργοδότη (εγκατάσταση της επιχείρησης) ως Αριθμός Παραρτήματος, θα πρέπει να αναφερθεί από τον εργοδότη, ο ίδιος που χρησιμοποιήθηκε στο Έντυπο Βεβαίωσης Στοιχείων Εργοδότη ή στο Έντυπο Αίτηση Απογραφής.</p>");
            }));
            builder.CloseComponent();
            builder.OpenElement(32, "input");
            builder.AddAttribute(33, "class", "form-control");
            // The manual form of @bind on a plain input. The value is formatted for the DOM, the
            // binder writes it back on change (when the field is committed), and
            // SetUpdatesAttributeName tells the renderer that this handler updates the value
            // attribute.
            builder.AddAttribute(34, "value", BindConverter.FormatValue(Model.ParartimaEpixirisis));
            builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ParartimaEpixirisis = value, Model.ParartimaEpixirisis));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col d-flex flex-column");
            builder.OpenElement(38, "label");
            // Model.Id in the id ties the label to this row's switch when several rows are on one
            // page.
            builder.AddAttribute(39, "for", $"OlesOiErgasimes-{Model.Id}");
            builder.AddMarkupContent(40, "Όλες οι μέρες Εργάσιμες");
            builder.CloseElement();
            builder.OpenComponent<TelerikSwitch<bool>>(41);
            builder.AddAttribute(42, "Id", $"OlesOiErgasimes-{Model.Id}");
            builder.AddAttribute(43, "OffLabel", "Όχι");
            builder.AddAttribute(44, "OnLabel", "Ναι");
            builder.AddAttribute(45, "Value", Model.OlesOiErgasimes);
            builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.OlesOiErgasimes = value));
            builder.AddAttribute(47, "ValueExpression", (Expression<Func<bool>>)(() => Model.OlesOiErgasimes));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Together with the check below, this decides the layout. When neither field is set,
            // both sections show; with a template set, only the template section shows; with a Kad
            // code set, only the Kad section shows.
            if (string.IsNullOrEmpty(Model.IkaKadKodikos))
            {
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "col-12 row mb-1");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "col-12");
                builder.OpenElement(52, "label");
                builder.AddAttribute(53, "class", "d-flex align-items-center");
                builder.AddMarkupContent(54, "\r\n                        Πρότυπο ΑΠΔ\r\n");
                // The link to the chosen template opens in a new tab and appears only when a
                // template is selected.
                if (Model.ApdProtypoId.HasValue)
                {
                    builder.OpenElement(55, "div");
                    builder.AddAttribute(56, "class", "d-flex align-items-baseline ml-1");
                    builder.OpenElement(57, "a");
                    builder.AddAttribute(58, "class", "btn btn-primary btn-sm p-1 m-0");
                    builder.AddAttribute(59, "target", "_blank");
                    builder.AddAttribute(60, "href", $"/Diaxeirisi/Protypa-apd/{Model.ApdProtypoId.Value}");
                    builder.AddMarkupContent(61, "<i class=\"fas fa-external-link-alt\"></i>");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(62);
                builder.AddAttribute(63, "Class", "w-100");
                builder.AddAttribute(64, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(65, "Data", ProtypaApd);
                builder.AddAttribute(66, "TextField", "Value");
                builder.AddAttribute(67, "ValueField", "Key");
                builder.AddAttribute(68, "Placeholder", "Επιλογή...");
                builder.AddAttribute(69, "Filterable", true);
                builder.AddAttribute(70, "ClearButton", true);
                // OnProtypoApdChanged reads Model.ApdProtypoId, relying on the ValueChanged
                // binding below having stored the picked value.
                builder.AddAttribute(71, "OnChange", EventCallback.Factory.Create<object>(this, OnProtypoApdChanged));
                builder.AddAttribute(72, "Value", Model.ApdProtypoId);
                builder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.ApdProtypoId = value));
                builder.AddAttribute(74, "ValueExpression", (Expression<Func<int?>>)(() => Model.ApdProtypoId));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            // The Kad section is hidden while a template is selected.
            if (!Model.ApdProtypoId.HasValue)
            {
                builder.OpenElement(75, "div");
                builder.AddAttribute(76, "class", "col-12 row mb-1");

                builder.OpenElement(77, "div");
                builder.AddAttribute(78, "class", "col-4");
                builder.AddMarkupContent(79, "<label>Κωδικός Κ.Α.Δ.</label>");
                builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(80);
                builder.AddAttribute(81, "Class", "w-100");
                builder.AddAttribute(82, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(83, "Data", IkaKadList);
                builder.AddAttribute(84, "TextField", "Value");
                builder.AddAttribute(85, "ValueField", "Key");
                builder.AddAttribute(86, "Placeholder", "Επιλογή...");
                builder.AddAttribute(87, "Filterable", true);
                builder.AddAttribute(88, "ClearButton", true);
                // OnKadChanged reads Model.IkaKadKodikos as stored by the ValueChanged binding,
                // then loads that code's Eidikotites.
                builder.AddAttribute(89, "OnChange", EventCallback.Factory.Create<object>(this, OnKadChanged));
                builder.AddAttribute(90, "Value", Model.IkaKadKodikos);
                builder.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.IkaKadKodikos = value));
                builder.AddAttribute(92, "ValueExpression", (Expression<Func<string>>)(() => Model.IkaKadKodikos));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(93, "div");
                builder.AddAttribute(94, "class", "col-4");
                builder.AddMarkupContent(95, "<label>Ειδική Περίπτωση</label>");
                builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(96);
                builder.AddAttribute(97, "Class", "w-100");
                builder.AddAttribute(98, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(99, "Data", IkaEidikesPeriptoseisList);
                builder.AddAttribute(100, "TextField", "Value");
                builder.AddAttribute(101, "ValueField", "Key");
                builder.AddAttribute(102, "Placeholder", "Επιλογή...");
                builder.AddAttribute(103, "Filterable", true);
                builder.AddAttribute(104, "ClearButton", true);
                builder.AddAttribute(105, "Value", Model.IkaEidikiPeriptosiKodikos);
                builder.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.IkaEidikiPeriptosiKodikos = value));
                builder.AddAttribute(107, "ValueExpression", (Expression<Func<string>>)(() => Model.IkaEidikiPeriptosiKodikos));
                builder.CloseComponent();
                builder.CloseElement();

                // The Eidikotita box needs a Kad code, because its list comes from that code's
                // entry in AllIkaEidikotites. Without one, a prompt is shown instead.
                if (!string.IsNullOrEmpty(Model.IkaKadKodikos) && AllIkaEidikotites != null)
                {
                    builder.OpenElement(108, "div");
                    builder.AddAttribute(109, "class", "col-4");
                    builder.AddMarkupContent(110, "<label>Ειδικότητα</label>");
                    builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(111);
                    builder.AddAttribute(112, "Class", "w-100");
                    builder.AddAttribute(113, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(114, "Data", IkaEidikotitesList);
                    builder.AddAttribute(115, "TextField", "Value");
                    builder.AddAttribute(116, "ValueField", "Key");
                    builder.AddAttribute(117, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(118, "Filterable", true);
                    builder.AddAttribute(119, "ClearButton", true);
                    builder.AddAttribute(120, "Value", Model.IkaEidikotitaKodikos);
                    builder.AddAttribute(121, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.IkaEidikotitaKodikos = value));
                    builder.AddAttribute(122, "ValueExpression", (Expression<Func<string>>)(() => Model.IkaEidikotitaKodikos));
                    builder.CloseComponent();
                    builder.CloseElement();

                    // The two codes are shown read-only and only when non-blank. Nothing in this
                    // component sets them; OnProtypoApdChanged only clears them.
                    if (!string.IsNullOrWhiteSpace(Model.IkaSynoloApodochonEidikotitaKodikos))
                    {
                        builder.OpenElement(123, "div");
                        builder.AddAttribute(124, "class", "col-6");
                        builder.AddMarkupContent(125, "<label>Ειδικότητα (% *ΣΑ)</label>");
                        builder.OpenElement(126, "p");
                        builder.AddContent(127, Model.IkaSynoloApodochonEidikotitaKodikos);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    if (!string.IsNullOrWhiteSpace(Model.IkaDoraEidikotitaKodikos))
                    {
                        builder.OpenElement(128, "div");
                        builder.AddAttribute(129, "class", "col-6");
                        builder.AddMarkupContent(130, "<label>Ειδικότητα (% *Δώρα)</label>");
                        builder.OpenElement(131, "p");
                        builder.AddContent(132, Model.IkaDoraEidikotitaKodikos);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                }
                else
                {
                    builder.AddMarkupContent(133, "<div class=\"col-12\">Παρακαλώ Επιλέξτε Κωδικός Κ.Α.Δ. για να συμπληρώσετε τις Ειδικότητα.</div>");
                }
                builder.CloseElement();
            }

            builder.OpenElement(134, "div");
            builder.AddAttribute(135, "class", "col-12 row mb-1");

            builder.OpenElement(136, "div");
            builder.AddAttribute(137, "class", "col-3");
            builder.AddMarkupContent(138, "<label>Σταθερά Ένσημα</label>");
            builder.OpenComponent<TelerikNumericTextBox<int?>>(139);
            builder.AddAttribute(140, "Class", "w-100");
            // The bounds are cast to int? because a parameter value must match the component's
            // generic type, or assigning it fails at run time.
            builder.AddAttribute(141, "Min", (int?)0);
            builder.AddAttribute(142, "Max", (int?)99);
            builder.AddAttribute(143, "Step", (int?)1);
            builder.AddAttribute(144, "Value", Model.StatheraEnsima);
            builder.AddAttribute(145, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.StatheraEnsima = value));
            builder.AddAttribute(146, "ValueExpression", (Expression<Func<int?>>)(() => Model.StatheraEnsima));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(147, "div");
            builder.AddAttribute(148, "class", "col-3 d-flex flex-column");
            builder.OpenElement(149, "label");
            builder.AddAttribute(150, "for", $"XrisiTekmartou-{Model.Id}");
            builder.AddMarkupContent(151, "Τεκμαρτό Ημερομίσθιο");
            builder.CloseElement();
            builder.OpenComponent<TelerikSwitch<bool>>(152);
            builder.AddAttribute(153, "Id", $"XrisiTekmartou-{Model.Id}");
            builder.AddAttribute(154, "OffLabel", "Όχι");
            builder.AddAttribute(155, "OnLabel", "Ναι");
            builder.AddAttribute(156, "Value", Model.XrisiTekmartou);
            builder.AddAttribute(157, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.XrisiTekmartou = value));
            builder.AddAttribute(158, "ValueExpression", (Expression<Func<bool>>)(() => Model.XrisiTekmartou));
            builder.CloseComponent();
            builder.CloseElement();

            // The wage and class inputs appear only while the switch is on. Switching it off hides
            // them but keeps their values in Model.
            if (Model.XrisiTekmartou)
            {
                builder.OpenElement(159, "div");
                builder.AddAttribute(160, "class", "col-3");
                builder.AddMarkupContent(161, "<label>Τερκματό Ημερομίσθιο</label>");
                builder.OpenComponent<TelerikNumericTextBox<decimal>>(162);
                builder.AddAttribute(163, "Class", "w-100");
                builder.AddAttribute(164, "Step", 1m);
                // The "C" format shows the value as currency in the current culture.
                builder.AddAttribute(165, "Format", "C");
                builder.AddAttribute(166, "Value", Model.TekmartoImeromisthio);
                builder.AddAttribute(167, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.TekmartoImeromisthio = value));
                builder.AddAttribute(168, "ValueExpression", (Expression<Func<decimal>>)(() => Model.TekmartoImeromisthio));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(169, "div");
                builder.AddAttribute(170, "class", "col-3");
                builder.AddMarkupContent(171, "<label>Κλάση Τεκμαρτού</label>");
                builder.OpenComponent<TelerikNumericTextBox<int>>(172);
                builder.AddAttribute(173, "Class", "w-100");
                builder.AddAttribute(174, "Min", 0);
                builder.AddAttribute(175, "Max", 99999);
                builder.AddAttribute(176, "Step", 1);
                builder.AddAttribute(177, "Value", Model.KlasiTekmartou);
                builder.AddAttribute(178, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.KlasiTekmartou = value));
                builder.AddAttribute(179, "ValueExpression", (Expression<Func<int>>)(() => Model.KlasiTekmartou));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Save and delete exist only for a single row, not in bulk mode.
            if (!IsFromMazikiEnergeia)
            {
                builder.OpenElement(180, "div");
                builder.AddAttribute(181, "class", "col-1 d-flex flex-column align-items-center justify-content-center");
                builder.OpenElement(182, "button");
                builder.AddAttribute(183, "class", "btn btn-primary btn-primary mx-2 mt-2");
                builder.AddAttribute(184, "type", "button");
                builder.AddAttribute(185, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                builder.AddMarkupContent(186, "<i class=\"far fa-save\"></i>");
                builder.CloseElement();
                builder.OpenElement(187, "button");
                builder.AddAttribute(188, "class", "btn btn-primary btn-danger mx-2 mt-2");
                builder.AddAttribute(189, "type", "button");
                // Passes the current Id, which is still 0 or less for a row that was never saved.
                builder.AddAttribute(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDeleteClicked.InvokeAsync(Model.Id)));
                builder.AddMarkupContent(191, "<i class=\"fas fa-trash-alt\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        #endregion
    }
}
