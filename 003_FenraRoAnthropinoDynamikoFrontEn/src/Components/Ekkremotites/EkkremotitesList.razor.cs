/*
 * Authorized Blazor page that lists pending items from EkkremotitaHttpService and lets the user
 * narrow them by subsystem, by item type and by a check date. On initialization it loads the
 * subsystem pairs and the type list, then runs SearchEkkremotites. Each filter change writes into
 * the shared GetEkkremotitesRequest and searches again, so that one request object holds the state
 * behind every query. SearchEkkremotites also trims the type selector to the chosen subsystem
 * before calling the service, then swaps in a new bound collection. BuildRenderTree writes the
 * markup by hand; the grid's action column opens a modal, shows a link, or runs an action through
 * the service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Models.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ekkremotites
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/ekkremotites")]
    public partial class EkkremotitesList : ComponentBase
    {
        #region Injected services

        /// <summary>
        /// Injected properties are set by the Blazor container before OnInitializedAsync runs, so
        /// the lifecycle methods below can use them directly.
        /// </summary>
        [Inject]
        private EkkremotitaHttpService _ekkremotitaHttpService { get; set; }

        [Inject]
        private IDomainTypeProvider _domainTypeProvider { get; set; }

        [Inject] 
        private PairsProsopikoHttpService _pairsHttpService { get; set; }

        [Inject] 
        private BlazorAppOptions _blazorAppOptions { get; set; }

        [Inject] 
        private YpologismosHttpService _ypologismosHttpService { get; set; }

        #endregion
        private bool IsLoading { get; set; }
        /// <summary>
        /// Computed on every read: it calls the provider and builds a new list each time, so each
        /// assignment from it gets its own list instance.
        /// </summary>
        private List<EkkremotitaDomainType> EkkremotitaDomainTypes => _domainTypeProvider.GetEkkremotitaDomainTypes().ToList();
        /// <summary>
        /// Data source of the type multi-select. It is null until OnInitializedAsync sets it, and
        /// SearchEkkremotites replaces it on every search.
        /// </summary>
        private List<EkkremotitaDomainType> FilteredEkkremotitaDomainTypes { get; set; }
        /// <summary>
        /// Subsystem options for the combo box; Key is the int bound as the value and Value is the
        /// shown text.
        /// </summary>
        private List<Pair<int, string>> HrAppPairs { get; set; }
        /// <summary>
        /// Replaced as a whole by SearchEkkremotites rather than changed in place; the grid
        /// receives the new instance on the next render.
        /// </summary>
        public ObservableCollection<EkkremotitaListDto> Ekkremotites { get; set; } = new ObservableCollection<EkkremotitaListDto>();
        /// <summary>
        /// Single request instance that the filter handlers and the date picker change and that
        /// every search sends.
        /// </summary>
        private GetEkkremotitesRequest GetEkkremotitesRequest { get; set; } = new GetEkkremotitesRequest();
        /// <summary>
        /// Set together with EnergeiaToExecute by a Modal button and cleared together by
        /// ModalClosed; the modal renders only while both are non-null.
        /// </summary>
        private EkkremotitaListDto EkkremotitaToView { get; set; }
        private EnergeiaEkkremotitas EnergeiaToExecute { get; set; }

        /// <summary>
        /// Order matters: the pairs must be loaded before the first render of the combo box, and
        /// the type list is filled before the first search narrows it.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            HrAppPairs = await _pairsHttpService.GetEnumPairs(nameof(HrApp));

            FilteredEkkremotitaDomainTypes = EkkremotitaDomainTypes;
            // The first search runs with the request as constructed, before the user has touched
            // any filter.
            await SearchEkkremotites();
        }

        #region Filters
        /// <summary>
        /// hrAppId is null when the combo box clear button is used; SearchEkkremotites then
        /// restores the full type list.
        /// </summary>
        private async Task OnHrAppFilterChanged(int? hrAppId)
        {
            GetEkkremotitesRequest.HrAppId = hrAppId;
            await SearchEkkremotites();
        }
        /// <summary>
        /// Stores the selected type ids as given; they may be trimmed later if a subsystem is
        /// selected.
        /// </summary>
        private async Task OnEkkremotitaTypesFilterChanged(List<int> domainTypeIds)
        {
            GetEkkremotitesRequest.EkkremotitasDomainTypeIds = domainTypeIds;
            await SearchEkkremotites();
        }
        #endregion

        /// <summary>
        /// Runs an action of type Action for its row, without a dialog; a finalizing action that
        /// the service answers OK searches the list again.
        /// </summary>
        private async Task ExecuteEnergeiaEkkremotitasAction(EkkremotitaListDto ekkremotita, EnergeiaEkkremotitas energeia)
        {
            // The request is built from the row's domain type and date plus the chosen action; the
            // row itself is not modified.
            var response = await _ekkremotitaHttpService.EktelesiEkkremotitas(new EkkremotitaActionRequest
            {
                Ekkremotita = ekkremotita.EkkremotitaDomainType,
                EnergeiaEkkremotitas = energeia,
                ImerominiaEkkremotitas = ekkremotita.ImerominiaEkkremotitas
            });
            // Only a finalizing action whose response status is Ok reloads the list. A null
            // response fails the ?. check, and a non-finalizing action leaves the rows as they
            // are.
            if (energeia.IsFinalizingAction && response?.Status == MethodStatusCode.Ok) await SearchEkkremotites();
        }

        /// <summary>
        /// Narrows the type selector to the chosen subsystem, trims the selected type ids to match,
        /// then loads the rows for the current request.
        /// </summary>
        private async Task SearchEkkremotites()
        {
            if (GetEkkremotitesRequest.HrAppId.HasValue)
            {
                // The int id is cast to the HrApp enum, so HrAppId 2 keeps only the types whose
                // HrApp has the underlying value 2.
                FilteredEkkremotitaDomainTypes = EkkremotitaDomainTypes
                    .Where(e => e.HrApp == (HrApp)GetEkkremotitesRequest.HrAppId.Value).ToList();

                // Remove any selected EkkremotitaDomainType that doesn't belong to the selected HrApp
                if(GetEkkremotitesRequest.EkkremotitasDomainTypeIds.Any())
                {
                    // For example, selected ids [3, 7] with only type 3 in the narrowed list
                    // become [3]. The result follows the order of FilteredEkkremotitaDomainTypes,
                    // not the order of selection.
                    GetEkkremotitesRequest.EkkremotitasDomainTypeIds = FilteredEkkremotitaDomainTypes
                        .Where(e => GetEkkremotitesRequest.EkkremotitasDomainTypeIds.Contains(e.Id))
                        .Select(e => e.Id)
                        .ToList();
                }
            }
            else
            {
                // With no subsystem every type is offered again and the selected ids are left
                // unchanged.
                FilteredEkkremotitaDomainTypes = EkkremotitaDomainTypes;
            }

            // Set before the await so that a render happening while GetAll is pending shows the
            // loader; it is cleared once the call returns.
            IsLoading = true;
            var ekkremotites = await _ekkremotitaHttpService.GetAll(GetEkkremotitesRequest);

            // A null result keeps the rows from the previous search on screen.
            if (ekkremotites != null)
            {
                // A new collection instance is what the grid sees through GridObservableData on
                // the next render.
                Ekkremotites = new ObservableCollection<EkkremotitaListDto>(ekkremotites);
            }

            IsLoading = false;
        }

        /// <summary>
        /// Renders a filters card, a results card with a date picker and the grid, and, when a
        /// Modal action is chosen, a modal. Each call site keeps a fixed sequence number so the
        /// renderer can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sets the page title through the PageTitle component, passing its text as child
            // content.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", new RenderFragment(titleBuilder => titleBuilder.AddMarkupContent(2, "Εκκρεμότητες")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenElement(4, "section");

            // Filters card
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row");

            // The subsystem filter appears only when the app options name Prosopiko. Otherwise the
            // UI never sets HrAppId, so the type list is never narrowed.
            if (_blazorAppOptions.HrApp == HrApp.Prosopiko)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "form-group col");
                builder.AddMarkupContent(14, "<label>Υποσύστημα</label>\r\n                        ");
                // The value type is int? so that clearing the box reports null instead of a key.
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(15);
                builder.AddAttribute(16, "Class", "w-100");
                builder.AddAttribute(17, "Data", HrAppPairs);
                builder.AddAttribute(18, "Value", GetEkkremotitesRequest.HrAppId);
                // A ValueChanged handler is used instead of two-way binding so that each change
                // runs a new search.
                builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnHrAppFilterChanged));
                builder.AddAttribute(20, "ValueField", "Key");
                builder.AddAttribute(21, "TextField", "Value");
                builder.AddAttribute(22, "Placeholder", "Επιλογή...");
                builder.AddAttribute(23, "ClearButton", true);
                builder.AddAttribute(24, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(25, "Filterable", true);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "form-group col");
            builder.AddMarkupContent(28, "<label>Τύπος Εκκρεμότητας</label>\r\n                    ");
            // Bound to the narrowed type list and to the request's ids, so ids trimmed by
            // SearchEkkremotites show up here on the next render.
            builder.OpenComponent<TelerikMultiSelect<EkkremotitaDomainType, int>>(29);
            builder.AddAttribute(30, "Class", "w-100");
            // With AutoClose false the popup stays open for several picks, but each pick still
            // triggers its own search through ValueChanged.
            builder.AddAttribute(31, "AutoClose", false);
            builder.AddAttribute(32, "Data", FilteredEkkremotitaDomainTypes);
            builder.AddAttribute(33, "Value", GetEkkremotitesRequest.EkkremotitasDomainTypeIds);
            builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, OnEkkremotitaTypesFilterChanged));
            builder.AddAttribute(35, "ValueField", "Id");
            builder.AddAttribute(36, "TextField", "Description");
            builder.AddAttribute(37, "Placeholder", "Επιλογή...");
            builder.AddAttribute(38, "ClearButton", true);
            builder.AddAttribute(39, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(40, "Filterable", true);
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the row, the card body and the filters card, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n    ");

            // Results card
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "card");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(46, "<h4 class=\"card-title\"><i class=\"far fa-sticky-note mr-1\"></i> Εκκρεμότητες\r\n            </h4>\r\n            ");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "d-flex align-items-center");
            builder.AddMarkupContent(49, "<label class=\"text-light text-uppercase m-0\">Ημ/νία Ελέγχου Εκκρεμοτήτων</label>\r\n                ");

            // ValueExpression is given so the date picker can identify the bound field; it points
            // at the request's date.
            Expression<Func<DateTime>> imerominiaElegxouExpression = () => GetEkkremotitesRequest.ImerominiaElegxou;
            builder.OpenComponent<TelerikDatePicker<DateTime>>(50);
            // The search runs from OnChange, while ValueChanged below only stores the new date
            // without searching.
            builder.AddAttribute(51, "OnChange", EventCallback.Factory.Create<object>(this, SearchEkkremotites));
            builder.AddAttribute(52, "Value", GetEkkremotitesRequest.ImerominiaElegxou);
            builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => GetEkkremotitesRequest.ImerominiaElegxou = value));
            builder.AddAttribute(54, "ValueExpression", imerominiaElegxouExpression);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(55, "\r\n\r\n        ");
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "card-body");
            // The loader reflects IsLoading as of the last render.
            builder.OpenComponent<EgLoader>(58);
            builder.AddAttribute(59, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(60, "\r\n\r\n            ");

            // GetDataFromBackend is false, so the table shows the in-memory Ekkremotites rows, and
            // paging is turned off so every row is listed.
            builder.OpenComponent<EgDataTable<EkkremotitaListDto>>(61);
            builder.AddAttribute(62, "GridObservableData", Ekkremotites);
            builder.AddAttribute(63, "GetDataFromBackend", false);
            builder.AddAttribute(63, "Pageable", false);
            // The column definitions come from RenderEkkremotitesColumns, passed as a render
            // fragment.
            builder.AddAttribute(64, "GridColumnsFragment", new RenderFragment(RenderEkkremotitesColumns));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Link and Action types never open this modal; only a chosen action of type Modal
            // does.
            if (EkkremotitaToView != null && EnergeiaToExecute != null && EnergeiaToExecute.Typos == EnergiaEkkremotitasType.Modal)
            {
                builder.OpenComponent<Modal>(137);
                builder.AddAttribute(138, "FixedWidth", "90%");
                // The title combines the type description and the action title, separated by " -
                // ".
                builder.AddAttribute(139, "Title", EkkremotitaToView.EkkremotitaDomainType.Description + " - " + EnergeiaToExecute.Titlos);
                builder.AddAttribute(140, "IsOpen", EkkremotitaToView != null && EnergeiaToExecute != null);
                // Clearing both fields makes the condition above false, so the modal is removed on
                // the next render.
                builder.AddAttribute(141, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
                {
                    EkkremotitaToView = null;
                    EnergeiaToExecute = null;
                }));
                builder.AddAttribute(142, "ChildContent", new RenderFragment(contentBuilder =>
                {
                    // Only the EkkremotitaDetailMeErgazomenous component is handled; any other
                    // component value falls through to the placeholder text below.
                    if (EnergeiaToExecute.Component == EnergiaEkkremotitasComponents.EkkremotitaDetailMeErgazomenous)
                    {
                        contentBuilder.OpenComponent<EkkremotitaDetailMeErgazomenous>(143);
                        contentBuilder.AddAttribute(144, "EkkremotitaToView", EkkremotitaToView);
                        contentBuilder.AddAttribute(145, "EnergeiaEkkremotitas", EnergeiaToExecute);
                        // When the detail component reports a finalized item, the list is searched
                        // again so its rows are refreshed.
                        contentBuilder.AddAttribute(146, "OnEkkremotitaFinalized", EventCallback.Factory.Create(this, SearchEkkremotites));
                        contentBuilder.AddAttribute(147, "ErgazomenoiColumnsFragment", new RenderFragment(columnsBuilder =>
                        {
                            // The column selector receives the row's domain type to choose the
                            // employee columns it shows.
                            columnsBuilder.OpenComponent<EkkremotitaErgazomenosColumnsSelector>(148);
                            columnsBuilder.AddAttribute(149, "EkkremotitaDomainType", EkkremotitaToView.EkkremotitaDomainType);
                            columnsBuilder.CloseComponent();
                        }));
                        contentBuilder.CloseComponent();
                        return;
                    }

                    // Reached for every action component other than the one handled above.
                    contentBuilder.AddMarkupContent(150, "<span>Not Implemented</span>");
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Defines the grid's five columns. Each template casts the object context back to
        /// EkkremotitaListDto before reading the row.
        /// </summary>
        private void RenderEkkremotitesColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(65);
            builder.AddAttribute(66, "Field", "EkkremotitaDomainType");
            builder.AddAttribute(67, "Title", "Υποσύστημα");
            builder.AddAttribute(68, "Width", "130px");
            builder.AddAttribute(69, "Template", new RenderFragment<object>(context => templateBuilder =>
            {
                var ekkremotita = context as EkkremotitaListDto;
                // Shows the description of the row type's subsystem, or an empty string when
                // EnumHelper returns null.
                templateBuilder.AddContent(70, EnumHelper.GetDescription(ekkremotita.EkkremotitaDomainType.HrApp) ?? "");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(71, "\r\n                    ");

            builder.OpenComponent<GridColumn>(72);
            builder.AddAttribute(73, "Field", "EkkremotitaDomainType");
            builder.AddAttribute(74, "Title", "Τύπος");
            builder.AddAttribute(75, "Template", new RenderFragment<object>(context => templateBuilder =>
            {
                var itm = context as EkkremotitaListDto;
                templateBuilder.OpenElement(76, "div");
                templateBuilder.AddAttribute(77, "class", "d-flex align-items-center");
                templateBuilder.OpenElement(78, "span");
                // Shows the type as "Name : Description".
                templateBuilder.AddContent(79, itm.EkkremotitaDomainType.Name + " : " + itm.EkkremotitaDomainType.Description);
                templateBuilder.CloseElement();

                // The info icon and its tooltip are added only when the type's Info is not blank.
                if (!string.IsNullOrWhiteSpace(itm.EkkremotitaDomainType.Info))
                {
                    templateBuilder.OpenElement(80, "span");
                    templateBuilder.AddAttribute(81, "id", $"ekkremotita-{itm.UniqueId}");
                    templateBuilder.AddAttribute(82, "class", "text-info ml-1");
                    templateBuilder.OpenElement(83, "i");
                    templateBuilder.AddAttribute(84, "id", $"ekkremotita-{itm.UniqueId}");
                    templateBuilder.AddAttribute(85, "class", "far fa-question-circle");
                    templateBuilder.CloseElement();
                    templateBuilder.CloseElement();
                    templateBuilder.AddMarkupContent(86, "\r\n                                    ");

                    // The tooltip targets the row's element id and opens on click. Info is passed
                    // as a MarkupString, so it is rendered as markup rather than as escaped text.
                    templateBuilder.OpenComponent<TelerikTooltip>(87);
                    templateBuilder.AddAttribute(88, "TargetSelector", $"#ekkremotita-{itm.UniqueId}");
                    templateBuilder.AddAttribute(89, "ShowOn", TooltipShowEvent.Click);
                    templateBuilder.AddAttribute(90, "Width", "400px");
                    templateBuilder.AddAttribute(91, "Position", TooltipPosition.Top);
                    templateBuilder.AddAttribute(92, "Template", new RenderFragment<TooltipTemplateContext>(tooltipContext => tooltipBuilder =>
                    {
                        tooltipBuilder.AddContent(93, new MarkupString(itm.EkkremotitaDomainType.Info));
                    }));
                    templateBuilder.CloseComponent();
                }

                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(94, "\r\n                    ");

            builder.OpenComponent<GridColumn>(95);
            builder.AddAttribute(96, "Field", "ImerominiaEkkremotitas");
            builder.AddAttribute(97, "Title", "Ην/νία Εκκρεμότητας");
            builder.AddAttribute(98, "Width", "200px");
            builder.AddAttribute(99, "Template", new RenderFragment<object>(context => templateBuilder =>
            {
                var ekkremotita = context as EkkremotitaListDto;
                templateBuilder.OpenElement(100, "div");
                templateBuilder.AddAttribute(101, "class", "text-center");
                // The "dd/MM/yyyy" format pads day and month to two digits and shows a four-digit
                // year.
                templateBuilder.AddContent(102, ekkremotita.ImerominiaEkkremotitas.ToString("dd/MM/yyyy"));
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(103, "\r\n                    ");

            builder.OpenComponent<GridColumn>(104);
            builder.AddAttribute(105, "Title", "Αφορά");
            builder.AddAttribute(106, "Width", "200px");
            builder.AddAttribute(107, "Template", new RenderFragment<object>(context => templateBuilder =>
            {
                var ekkremotita = context as EkkremotitaListDto;
                // Joins the count and the kind with a space; a count of 12 with kind "items" shows
                // "12 items".
                templateBuilder.AddContent(108, $"{ekkremotita.PlithosPeriexomenon} {ekkremotita.EidosPeriexomenon}");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(109, "\r\n                    ");

            builder.OpenComponent<GridColumn>(110);
            builder.AddAttribute(111, "Title", "Ενέργειες");
            builder.AddAttribute(112, "Width", "100px");
            builder.AddAttribute(113, "Template", new RenderFragment<object>(context => templateBuilder =>
            {
                var itm = context as EkkremotitaListDto;
                templateBuilder.OpenElement(114, "div");
                templateBuilder.AddAttribute(115, "class", "d-flex justify-content-center");

                // One control is added per supported action, in list order. The switch covers
                // Modal, Link and Action; any other type adds nothing.
                foreach (var energeia in itm.EkkremotitaDomainType.SupportedEnergies)
                {
                    switch (energeia.Typos)
                    {
                        case EnergiaEkkremotitasType.Modal:
                            templateBuilder.OpenElement(116, "button");
                            templateBuilder.AddAttribute(117, "class", "btn btn-info btn-sm m-0");
                            templateBuilder.AddAttribute(118, "type", "button");
                            templateBuilder.AddAttribute(119, "title", energeia.Titlos);
                            // The lambda captures this iteration's row and action, so each button
                            // opens the modal for its own pair.
                            templateBuilder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                            {
                                EkkremotitaToView = itm;
                                EnergeiaToExecute = energeia;
                            }));
                            templateBuilder.OpenElement(121, "i");
                            templateBuilder.AddAttribute(122, "class", energeia.Icon);
                            templateBuilder.CloseElement();
                            templateBuilder.CloseElement();
                            break;
                        case EnergiaEkkremotitasType.Link:
                            // A Link action becomes an anchor that opens in a new tab, with the
                            // icon in light text and no click handler.
                            templateBuilder.OpenElement(123, "a");
                            templateBuilder.AddAttribute(124, "class", "btn btn-info btn-sm m-0");
                            templateBuilder.AddAttribute(125, "href");
                            templateBuilder.AddAttribute(126, "target", "_blank");
                            templateBuilder.AddAttribute(127, "title", energeia.Titlos);
                            templateBuilder.OpenElement(128, "i");
                            templateBuilder.AddAttribute(129, "class", energeia.Icon + " text-light");
                            templateBuilder.CloseElement();
                            templateBuilder.CloseElement();
                            break;
                        case EnergiaEkkremotitasType.Action:
                            templateBuilder.OpenElement(130, "button");
                            templateBuilder.AddAttribute(131, "class", "btn btn-info btn-sm m-0");
                            templateBuilder.AddAttribute(132, "type", "button");
                            templateBuilder.AddAttribute(133, "title", energeia.Titlos);
                            // An Action runs straight away through
                            // ExecuteEnergeiaEkkremotitasAction, with no modal.
                            templateBuilder.AddAttribute(134, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                            {
                                await ExecuteEnergeiaEkkremotitasAction(itm, energeia);
                            }));
                            templateBuilder.OpenElement(135, "i");
                            templateBuilder.AddAttribute(136, "class", energeia.Icon);
                            templateBuilder.CloseElement();
                            templateBuilder.CloseElement();
                            break;
                    }
                }

                // Closes the flex container that holds all of the row's action controls.
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

    }
}
