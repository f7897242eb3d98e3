/*
 * Lists one employee's entries grouped by year and month, with filters, a paged grid, an edit
 * modal that steps through rows, and modals for importing or calculating entries. The inherited
 * list machinery supplies the sorts, filters, paging and SubsetRequest, and LoadSubset fills
 * Subset through DaykHttpService. The nullable Etos and Minas pair drives the edit modal: setting
 * both opens it, and clearing either closes it. Child components call back into
 * OnDaykErgazomenosEggrafiStateChanged, which reloads the list and can close every action modal at
 * once.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public class DaykErgazomenosEggrafesList : BaseList<DaykErgazomenosEggrafiGroupedDto>
    {
        #region Parameters
        /// <summary>
        /// Not read anywhere in this component; filtering and every child component use
        /// DaykErgazomenosId instead.
        /// </summary>
        [Parameter]
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Becomes the fixed initial filter and is passed to each child modal, so it must be set
        /// before initialization.
        /// </summary>
        [Parameter]
        public int DaykErgazomenosId { get; set; }


        [Inject] 
        DaykHttpService DaykHttpService { get; set; }
        #endregion

        /// <summary>
        /// Enum values paired with their descriptions; the multi-select filter binds Key as the
        /// value and Value as the text.
        /// </summary>
        List<Pair<DaykErgazomenosEggrafesPigi, string>> DaykErgazomenosEggrafesPigiPairs { get; set; }

        /// <summary>
        /// Shared data source for both yes/no comboboxes; the bool Key is the bound value and the
        /// Greek text is what is shown.
        /// </summary>
        public List<Pair<bool, string>> DummyDropdown { get; set; } = new()
        {
            new(true, "Ναι"),
            new (false, "Όχι")
        };


        /// <summary>
        /// Captured from the render tree so that navigation can make the same detail instance
        /// reload for the new year and month.
        /// </summary>
        public DaykEggrafiDetail DaykEggrafiDetailComp;

        #region State Variables
        //Modal Edit Date
        int? Etos { get; set; }
        /// <summary>
        /// Year and month of the row being edited. Both null means the edit modal is closed, and
        /// both values are passed through .Value to the detail component.
        /// </summary>
        int? Minas { get; set; }



        //Modals State
        /// <summary>
        /// DaykEggrafi Detail Modal 
        /// </summary>
        PreviousNextInfoResponse PreviousNextInfo { get; set; }

        /// <summary>
        /// Each of these flags feeds the IsOpen of one modal, and each is reset by that modal's
        /// close callback.
        /// </summary>
        bool IsImportModalOpen { get; set; }
        bool IsCalculateModalOpen { get; set; }
        bool IsCalculateModalProtypaOpen { get; set; }
        bool IsProxeirosYpologismosModalOpen { get; set; } = false;
        /// <summary>
        /// True while a previous/next step is loading; the detail component is left out of the
        /// render until it turns false again.
        /// </summary>
        bool IsPreviousNextLoading { get; set; } = false;

        /// <summary>
        /// Snapshot of the current request plus the viewed row's position and total count, built
        /// when a row's detail is opened and then reused by each navigation step.
        /// </summary>
        public SubsetRequestIndex SubsetRequestIndexEggrafon { get; set; } = null;
        [Inject]
        Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }

        #endregion

        /// <summary>
        /// Results of the quick calculation, set just before the quick-calculation modal opens and
        /// cleared when it closes.
        /// </summary>
        public List<YpologismenoStoicheioMisthodosiasExtendedDto> Ypologismena { get; set; }

        #region Initialization
        /// <summary>
        /// Default sorts and the employee filter are added here, so they are already in place when
        /// the base class first requests data.
        /// </summary>
        protected override void OnInitialized()
        {
            InitialSorts.Add(new PropertySort("Minas", false));
            InitialSorts.Add(new PropertySort("Etos", false));
            // The id is sent as text; a value of 0 still produces a filter on "0".
            InitialFilters.Add(new PropertyFilter("DaykErgazomenosId", DaykErgazomenosId.ToString()));
            DaykErgazomenosEggrafesPigiPairs = EnumHelper.GetDescriptionsListEnum<DaykErgazomenosEggrafesPigi>();
        }

        #endregion

        #region Methods

        #region Events        
        /// <summary>
        /// This opens the edit modal in create mode (Etos and Minas both 0), whose form starts at
        /// the current calendar month of the local clock.
        /// </summary>
        void OnAddNewClicked()
        {
            // Both values become non-null, which satisfies the edit modal's IsOpen check, so the
            // detail component renders with year 0 and month 0.
            Etos = 0;
            Minas = 0;
        }

        /// <summary>
        /// Shared callback for the detail component and the three action modals. The bool decides
        /// whether only the list refreshes or the modals close as well.
        /// </summary>
        async Task OnDaykErgazomenosEggrafiStateChanged(bool closeModal)
        {
            // The list reloads first, so the grid already shows the changed data when the modals
            // close.
            await RefreshThroughState(null);

            if (closeModal)
            {
                IsImportModalOpen = false;
                IsCalculateModalOpen = false;
                IsCalculateModalProtypaOpen = false;

                // Clearing the year and month also closes the edit modal. The quick-calculation
                // modal is not touched here.
                Etos = null;
                Minas = null;
            }
        }

        /// <summary>
        /// The calculated items are fetched before the open flag is set, so the modal never renders
        /// with stale or empty Ypologismena from an earlier close.
        /// </summary>
        async Task OpenProxeirosYpologismosModal(int daykErgazomenosId, int etos, int minas)
        {
            Ypologismena = await DaykHttpService.ProxeirosYpologismosDaykApoProtypoAsync(daykErgazomenosId, etos, minas);
            IsProxeirosYpologismosModalOpen = true;
            // Called explicitly because this runs from a grid-cell button whose handler can finish
            // after the grid's own render.
            StateHasChanged();
        }

        void OnProxeirosYpologismosModalClosed()
        {
            IsProxeirosYpologismosModalOpen = false;
            Ypologismena = null;
            StateHasChanged();
        }
        #endregion


        #region Subset Actions Overrides
        /// <summary>
        /// The base list calls this whenever data is needed; it replaces Subset with the server's
        /// page for the current SubsetRequest.
        /// </summary>
        public override async Task LoadSubset()
        {

            Subset = await DaykHttpService.GetSubsetDaykErgazomenosEggrafesAsync(this.SubsetRequest);
        }
        #endregion


        #region Detail Previous - Next
        /// <summary>
        /// Setting Etos and Minas opens the edit modal. The index object records where this row
        /// sits so that previous and next can move from it.
        /// </summary>
        async Task OpenDetailModalEggrafis(DaykErgazomenosEggrafiGroupedDto stDto)
        {
            Etos = stDto.Etos;
            Minas = stDto.Minas;
            SubsetRequestIndexEggrafon = new SubsetRequestIndex(this.SubsetRequest);
            // Position inside the current page's data. It is -1 if the row is not found in that
            // list.
            SubsetRequestIndexEggrafon.ViewingIndex = Subset.Data.ToList().IndexOf(stDto);
            // FilteredLength is the count after filters across all pages, not the size of this
            // page.
            SubsetRequestIndexEggrafon.TotalLength = Subset.FilteredLength;

            // The previous/next neighbours are looked up on the server from the index snapshot,
            // not from the rows currently loaded.
            PreviousNextInfo = await DaykHttpService.PreviousNextInfoDaykErgazomenosEggrafesGroupedAsync(SubsetRequestIndexEggrafon);
        }

        #region Detail Previous - Next        
        /// <summary>
        /// The step of -1 and +1 in these two handlers is the only difference between them.
        /// </summary>
        async Task OnPreviousNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, -1);
        }

        async Task OnNextNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, 1);
        }

        /// <summary>
        /// The step is applied to the index object, the clicked neighbour's identifier is parsed
        /// into a year and month, the detail is reloaded, and then the neighbours of the new
        /// position are fetched.
        /// </summary>
        async Task OnNavigationChanged(PreviousNextInfoResult arg, int step)
        {

            // Set before the first await, so the render that happens when the handler yields shows
            // the loader in place of the detail.
            IsPreviousNextLoading = true;

            // Gets the current viewing index, the step and the page size, so that a step past a
            // page edge can be reflected in the request before the next server call.
            SubsetRequestIndexEggrafon.CheckSubsetRequestForPageChange(SubsetRequestIndexEggrafon.ViewingIndex, step, this.SelectedPageSize);


            // The locals shadow the properties, which is why the assignments below use this. The
            // identifier must contain a hyphen, because element [1] is read.
            string Etos = arg.Identifier.Split("-")[0];
            string Miniaios = arg.Identifier.Split("-")[1];

            int valueEtos;
            int valueMiniaios;
            // If either part is not a number, the year and month stay as they were and the detail
            // is not reloaded, but the neighbour info below is still refreshed.
            if (int.TryParse(Etos, out valueEtos) && int.TryParse(Miniaios, out valueMiniaios))
            {
                this.Etos = valueEtos;
                this.Minas = valueMiniaios;

                // The detail component is asked to reload explicitly, because it may otherwise
                // keep the data of the previous year and month.
                if (this.DaykEggrafiDetailComp != null) await DaykEggrafiDetailComp.OnInitializedPublic();
            }


            // The same index object, as updated above, is sent again, so the buttons now point at
            // the neighbours of the new position.
            PreviousNextInfo = await DaykHttpService.PreviousNextInfoDaykErgazomenosEggrafesGroupedAsync(SubsetRequestIndexEggrafon);

            IsPreviousNextLoading = false;
            StateHasChanged();

        }

        #endregion
        #endregion

        #endregion

        #region Rendering
        /// <summary>
        /// Hand-written render tree. The sequence numbers must stay unique and fixed per position
        /// for Blazor's diffing, so each helper takes a base number and uses the numbers after it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Greek culture for the currency columns. For example, 1234.5 formatted as C becomes
            // "1.234,50 €".
            var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

            // Filters and grid appear only after the first subset has loaded, while the modals
            // below are always emitted so they can open at any time.
            if (Subset != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card mt-0 mb-0");

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
                builder.AddMarkupContent(4, "<h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
                builder.OpenComponent<TelerikSplitButton>(5);
                builder.AddAttribute(6, "Class", "btn");
                builder.AddAttribute(7, "SplitButtonContent", (RenderFragment)(content => content.AddContent(8, "Ενέργειες")));
                // Each item takes four numbers (10–13, 15–18, 20–23), so the spacing of 5 keeps
                // them apart.
                builder.AddAttribute(9, "SplitButtonItems", (RenderFragment)(items =>
                {
                    // Each action only flips a flag; the matching modal further down opens on the
                    // next render.
                    AddSplitButtonItem(items, 10, () => IsImportModalOpen = true, "Εισαγωγή Αρχείου ΔΑΥΚ");
                    AddSplitButtonItem(items, 15, () => IsCalculateModalOpen = true, "Υπολογισμός απο Υπάρχουσες Μισθοδοσίες");
                    AddSplitButtonItem(items, 20, () => IsCalculateModalProtypaOpen = true, "Υπολογισμός απο Πρότυπα Μισθοδοσίας");
                }));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "card-body");
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "row");

                // Opens a div that the multi-select's CloseElement below closes; the helper leaves
                // it open on purpose.
                OpenFilterGroup(builder, 29, "Πηγή Εγγραφών");
                builder.OpenComponent<TelerikMultiSelect<Pair<DaykErgazomenosEggrafesPigi, string>, DaykErgazomenosEggrafesPigi>>(32);
                builder.AddAttribute(33, "Class", "w-100");
                builder.AddAttribute(34, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(35, "Data", DaykErgazomenosEggrafesPigiPairs);
                builder.AddAttribute(36, "ValueField", "Key");
                builder.AddAttribute(37, "TextField", "Value");
                builder.AddAttribute(38, "Filterable", true);
                // The current selection is read back from SubsetRequest, so the control reflects
                // filters restored by the base list.
                builder.AddAttribute(39, "Value", FilterHelper.GetFilterList<DaykErgazomenosEggrafesPigi>(SubsetRequest, "DaykErgazomenosEggrafesPigi", false));
                // Each change sends the whole selected list as one filter value. The base
                // OnFilterChanged is expected to replace any earlier filter with the same name.
                builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<List<DaykErgazomenosEggrafesPigi>>(this,
                    e => OnFilterChanged(new PropertyFilter("DaykErgazomenosEggrafesPigi", FilterHelper.EnumerableToPropertyFilterValue(e, false)))));
                builder.AddAttribute(41, "ClearButton", true);
                builder.CloseComponent();
                builder.CloseElement();

                // The month filters use numbers 43–50 and 52–59, and the yes/no filters use 61–71
                // and 74–84, so no two ranges overlap.
                AddMonthFilter(builder, 43, "Ημερομηνία Από", "ImerominiaApo");
                AddMonthFilter(builder, 52, "Ημερομηνία Έως", "ImerominiaEos");
                AddYesNoFilter(builder, 61, "Είναι Επεξεργασμένο απο Χρήστη", "IsUserEdited");
                AddYesNoFilter(builder, 74, "Έχει Σφάλμα", "HasError");

                // These close the row div, the card-body div and the outer card div, in that
                // order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(87, "div");
                builder.AddAttribute(88, "class", "card-body text-right");
                builder.OpenComponent<TelerikGrid<DaykErgazomenosEggrafiGroupedDto>>(89);
                builder.AddAttribute(90, "Pageable", true);
                builder.AddAttribute(91, "Sortable", true);
                builder.AddAttribute(92, "Resizable", true);
                // The grid pulls its data through the inherited ReadItems, while page and page
                // size are bound both ways to base properties.
                builder.AddAttribute(93, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
                builder.AddAttribute(94, "PageSize", SelectedPageSize);
                builder.AddAttribute(95, "PageSizeChanged", EventCallback.Factory.Create<int>(this, value => SelectedPageSize = value));
                builder.AddAttribute(96, "Page", CurrentPage);
                builder.AddAttribute(97, "PageChanged", EventCallback.Factory.Create<int>(this, value => CurrentPage = value));
                builder.AddAttribute(98, "GridToolBarTemplate", (RenderFragment)(toolbar =>
                {
                    toolbar.OpenComponent<GridCommandButton>(99);
                    // Uses the Grid reference captured below, which is set once the grid has
                    // rendered, before any click.
                    toolbar.AddAttribute(100, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, () => Grid.AutoFitAllColumnsAsync()));
                    toolbar.AddAttribute(101, "Icon", FontIcon.ArrowsResizing);
                    toolbar.AddAttribute(102, "ChildContent", (RenderFragment)(text => text.AddContent(103, "Προσαρμογή Στηλών")));
                    toolbar.CloseComponent();
                    toolbar.AddMarkupContent(104, "\n");
                    toolbar.OpenComponent<GridCommandButton>(105);
                    toolbar.AddAttribute(106, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnAddNewClicked));
                    toolbar.AddAttribute(107, "Icon", FontIcon.Plus);
                    toolbar.AddAttribute(108, "ChildContent", (RenderFragment)(text => text.AddContent(109, "Προσθήκη")));
                    toolbar.CloseComponent();
                }));
                // cultureInfo is captured here, so money cells are formatted with Greek
                // conventions whenever the grid renders them.
                builder.AddAttribute(110, "GridColumns", (RenderFragment)(columns => BuildGridColumns(columns, cultureInfo)));
                builder.AddComponentReferenceCapture(270, grid => Grid = (TelerikGrid<DaykErgazomenosEggrafiGroupedDto>)grid);
                builder.CloseComponent();

                // A second page-size control outside the grid; its selection goes to the inherited
                // PageSizeChanged.
                builder.OpenComponent<EgMultiToggleButton>(272);
                builder.AddAttribute(273, "Data", AvailablePageSizes);
                builder.AddAttribute(274, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
                builder.AddAttribute(275, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, ps => PageSizeChanged(ps)));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<Modal>(276);
            builder.AddAttribute(277, "Title", "Επεξεργασία Στοιχείου");
            builder.AddAttribute(278, "FixedWidth", "90%");
            // The edit modal has no open flag of its own; it is open exactly while both Etos and
            // Minas are set.
            builder.AddAttribute(279, "IsOpen", Etos.HasValue && Minas.HasValue);
            // Closing clears both values, which closes the modal and takes the detail component
            // out of the render tree.
            builder.AddAttribute(280, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
            {
                Etos = null;
                Minas = null;
            }));
            builder.AddAttribute(281, "ModalNavigation", (RenderFragment)(navigation =>
            {
                navigation.OpenComponent<PreviousNext>(282);
                navigation.AddAttribute(283, "Model", PreviousNextInfo);
                navigation.AddAttribute(284, "OnPreviousClicked", EventCallback.Factory.Create<PreviousNextInfoResult>(this, OnPreviousNavigate));
                navigation.AddAttribute(285, "OnNextClicked", EventCallback.Factory.Create<PreviousNextInfoResult>(this, OnNextNavigate));
                navigation.CloseComponent();
            }));
            // Only rendered while the modal is open, when Etos and Minas hold values, so .Value
            // below has a value to read.
            builder.AddAttribute(286, "ChildContent", (RenderFragment)(detail =>
            {
                detail.OpenComponent<EgLoader>(287);
                detail.AddAttribute(288, "IsLoading", IsPreviousNextLoading);
                detail.CloseComponent();
                // The detail is dropped during navigation and re-created afterwards, which also
                // replaces the captured reference.
                if (!IsPreviousNextLoading)
                {
                    detail.OpenComponent<DaykEggrafiDetail>(289);
                    detail.AddAttribute(290, "DaykErgazomenosId", DaykErgazomenosId);
                    detail.AddAttribute(291, "Etos", Etos.Value);
                    detail.AddAttribute(292, "Minas", Minas.Value);
                    detail.AddAttribute(293, "SubsetRequestIndex", SubsetRequestIndexEggrafon);
                    detail.AddAttribute(294, "OnStateChanged", EventCallback.Factory.Create<bool>(this, OnDaykErgazomenosEggrafiStateChanged));
                    // Recaptured on every render of the detail, so navigation always reaches the
                    // current instance.
                    detail.AddComponentReferenceCapture(295, component => DaykEggrafiDetailComp = (DaykEggrafiDetail)component);
                    detail.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // Each action modal reports success through
            // OnDaykErgazomenosEggrafiStateChanged(true), which reloads the grid and closes all
            // action modals.
            AddModal(builder, 297, "Εισαγωγή Αρχείου ΔΑΥΚ", "40%", IsImportModalOpen, () => IsImportModalOpen = false, content =>
            {
                content.OpenComponent<ImportArcheioDayk>(303);
                content.AddAttribute(304, "DaykErgazomenosId", DaykErgazomenosId);
                content.AddAttribute(305, "OnImportArcheioDaykSaved", EventCallback.Factory.Create(this, () => OnDaykErgazomenosEggrafiStateChanged(true)));
                content.CloseComponent();
            });

            AddModal(builder, 307, "Υπολογισμός απο Υπάρχουσες Μισθοδοσίες", "40%", IsCalculateModalOpen, () => IsCalculateModalOpen = false, content =>
            {
                content.OpenComponent<YpologismosApoMisthodosies>(313);
                content.AddAttribute(314, "DaykErgazomenosId", DaykErgazomenosId);
                content.AddAttribute(315, "OnYpologismosFinished", EventCallback.Factory.Create(this, () => OnDaykErgazomenosEggrafiStateChanged(true)));
                content.CloseComponent();
            });

            AddModal(builder, 317, "Υπολογισμός απο Πρότυπα Μισθοδοσίας", "40%", IsCalculateModalProtypaOpen, () => IsCalculateModalProtypaOpen = false, content =>
            {
                content.OpenComponent<YpologismosApoProtypa>(323);
                content.AddAttribute(324, "DaykErgazomenosId", DaykErgazomenosId);
                content.AddAttribute(325, "OnYpologismosFinished", EventCallback.Factory.Create(this, () => OnDaykErgazomenosEggrafiStateChanged(true)));
                content.CloseComponent();
            });

            // Its close callback also clears Ypologismena, so the next open starts from freshly
            // fetched data.
            AddModal(builder, 327, "Πρόχειρος Υπολογισμός απο Πρότυπα", "80%", IsProxeirosYpologismosModalOpen, OnProxeirosYpologismosModalClosed, content =>
            {
                content.OpenComponent<YpologismenoStoicheioMisthodosiasList<YpologismenoStoicheioMisthodosiasExtendedDto>>(333);
                content.AddAttribute(334, "Model", Ypologismena);
                content.AddAttribute(335, "IsMyMisthodosiaView", true);
                content.CloseComponent();
            });
        }

        /// <summary>
        /// Sequence numbers 111–269 are set aside here, between the toolbar (99–109) and the grid
        /// reference capture (270).
        /// </summary>
        void BuildGridColumns(RenderTreeBuilder columns, CultureInfo cultureInfo)
        {
            AddGridColumn(columns, 111, "Etos", "Έτος", "Etos");
            AddGridColumn(columns, 116, "Minas", "Μήνας", "Minas");
            AddGridColumn(columns, 121, "PigesEggrafon", "Πηγές Εγγραφών", "PigesEggrafon");
            // The grid binds Field to the group DTO, but the displayed text comes from FirstItem
            // through the template.
            AddGridColumn(columns, 126, "UserEdited", "Είναι Επεξεργασμένο απο χρήστη", "UserEdited", null,
                item => item.FirstItem.UserEdited ? "Ναι" : "Όχι");

            // Each group takes three numbers for itself, and its child money columns are numbered
            // from group base plus 3, spaced 8 apart.
            AddColumnGroup(columns, 133, "Κύρια Σύνταξη", group =>
            {
                AddMoneyColumn(group, 136, "Αποδοχές", "KiriaSintaxiApodoxes", cultureInfo, item => item.FirstItem.KiriaSintaxiApodoxes);
                AddMoneyColumn(group, 144, "Εισφορές", "KiriaSintaxiPosoEisforon", cultureInfo, item => item.FirstItem.KiriaSintaxiPosoEisforon);
            });

            AddColumnGroup(columns, 152, "ΜΤΠΥ", group =>
            {
                AddMoneyColumn(group, 155, "Αποδοχές", "MtpyApodoxes", cultureInfo, item => item.FirstItem.MtpyApodoxes);
                AddMoneyColumn(group, 163, "Εισφορές", "MtpyPosoEisforon", cultureInfo, item => item.FirstItem.MtpyPosoEisforon);
            });

            AddColumnGroup(columns, 171, "Επικουρική Ασφάλιση", group =>
            {
                AddMoneyColumn(group, 174, "Αποδοχές", "EpikourikiApodoxes", cultureInfo, item => item.FirstItem.EpikourikiApodoxes);
                AddMoneyColumn(group, 182, "Εισφορές", "EpikourikiPosoEisforonTaktikon", cultureInfo, item => item.FirstItem.EpikourikiPosoEisforonTaktikon);
                AddMoneyColumn(group, 190, "Εισφορές Πρόσθετων Αποδοχών", "EpikourikiPosoEisforonProsthetonApodoxon", cultureInfo, item => item.FirstItem.EpikourikiPosoEisforonProsthetonApodoxon);
            });

            AddColumnGroup(columns, 198, "Πρόνοια", group =>
            {
                AddMoneyColumn(group, 201, "Αποδοχές", "PronoiaApodoxes", cultureInfo, item => item.FirstItem.PronoiaApodoxes);
                AddMoneyColumn(group, 209, "Εισφορές", "EfapaxPosoEisforon", cultureInfo, item => item.FirstItem.EfapaxPosoEisforon);
            });

            AddColumnGroup(columns, 217, "Λοιπά", group =>
            {
                AddMoneyColumn(group, 220, "Βασικός μισθός", "VasikosMisthos", cultureInfo, item => item.FirstItem.VasikosMisthos);
                AddMoneyColumn(group, 228, "ΕΧΥ", "Xronoepidoma", cultureInfo, item => item.FirstItem.Xronoepidoma);
            });

            // Right-aligned because the template passes the raw value and not formatted text.
            AddGridColumn(columns, 236, "ImeresAsfalisis", "Χρόνος ασφάλισης", "ImeresAsfalisis", ColumnTextAlign.Right,
                item => item.FirstItem.ImeresAsfalisis);
            AddGridColumn(columns, 244, "Simeioseis", "Σημειώσεις – παρατηρήσεις", "Simeioseis", null,
                item => item.FirstItem.Simeioseis);
            AddGridColumn(columns, 251, "Sfalmata", "Σφάλματα", "Sfalmata", null,
                item => item.FirstItem.Sfalmata);

            // Locked so the action buttons stay visible when the wide money groups are scrolled
            // sideways.
            columns.OpenComponent<GridCommandColumn>(258);
            columns.AddAttribute(259, "Width", "150px");
            columns.AddAttribute(260, "Locked", true);
            columns.AddAttribute(261, "ChildContent", (RenderFragment<object>)(context => actions =>
            {
                // The command column hands over its context as object, so it is cast back to the
                // row type to reach FirstItem.
                var stDto = context as DaykErgazomenosEggrafiGroupedDto;
                // The preview button appears only for rows whose first item came from a new
                // calculation from templates.
                if (stDto.FirstItem.Pigi == DaykErgazomenosEggrafesPigi.NeoYpologismoProtypa)
                {
                    actions.OpenElement(262, "button");
                    actions.AddAttribute(263, "class", "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base");
                    actions.AddAttribute(264, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        () => OpenProxeirosYpologismosModal(stDto.FirstItem.DaykErgazomenosId, stDto.Etos, stDto.Minas)));
                    actions.AddMarkupContent(265, "<i class=\"fas fa-eye\"></i>");
                    actions.CloseElement();
                }
                // The edit button is rendered for every row and opens the edit modal through
                // OpenDetailModalEggrafis.
                actions.OpenElement(266, "button");
                actions.AddAttribute(267, "class", "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base");
                actions.AddAttribute(268, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDetailModalEggrafis(stDto)));
                actions.AddMarkupContent(269, "<i class=\"fas fa-edit\"></i>");
                actions.CloseElement();
            }));
            columns.CloseComponent();
        }

        /// <summary>
        /// Uses numbers sequence through sequence+3; the last one belongs to the nested content
        /// fragment.
        /// </summary>
        void AddSplitButtonItem(RenderTreeBuilder builder, int sequence, Action onClick, string text)
        {
            builder.OpenComponent<SplitButtonItem>(sequence);
            builder.AddAttribute(sequence + 1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 3, text)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Leaves the div open; the caller must add the control and then call CloseElement itself.
        /// It uses numbers sequence to sequence+2.
        /// </summary>
        void OpenFilterGroup(RenderTreeBuilder builder, int sequence, string label)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "form-group col-md");
            builder.AddMarkupContent(sequence + 2, "<label>" + label + "</label>");
        }

        /// <summary>
        /// Builds a month-and-year picker in a filter group and uses numbers sequence to
        /// sequence+7. The Year bottom view stops selection at month level, so the picked value is
        /// a date inside the chosen month.
        /// </summary>
        void AddMonthFilter(RenderTreeBuilder builder, int sequence, string label, string filterName)
        {
            OpenFilterGroup(builder, sequence, label);
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(sequence + 3);
            builder.AddAttribute(sequence + 4, "Format", "MM/yyyy");
            builder.AddAttribute(sequence + 5, "BottomView", CalendarView.Year);
            builder.AddAttribute(sequence + 6, "Value", FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, filterName, false));
            // The date is sent in the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss); clearing the
            // picker sends a null value.
            builder.AddAttribute(sequence + 7, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
                e => OnFilterChanged(new PropertyFilter(filterName, e?.ToString("s")))));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses numbers sequence to sequence+11, including the three taken by OpenFilterGroup.
        /// </summary>
        void AddYesNoFilter(RenderTreeBuilder builder, int sequence, string label, string filterName)
        {
            OpenFilterGroup(builder, sequence, label);
            builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(sequence + 3);
            builder.AddAttribute(sequence + 4, "Class", "w-100");
            builder.AddAttribute(sequence + 5, "Filterable", true);
            builder.AddAttribute(sequence + 6, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(sequence + 7, "Data", DummyDropdown);
            builder.AddAttribute(sequence + 8, "ValueField", "Key");
            builder.AddAttribute(sequence + 9, "TextField", "Value");
            builder.AddAttribute(sequence + 10, "Value", FilterHelper.GetFilterSingle<bool?>(SubsetRequest, filterName, false));
            // true and false are sent as "True" and "False" through bool.ToString; clearing the
            // combobox sends null.
            builder.AddAttribute(sequence + 11, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
                key => OnFilterChanged(new PropertyFilter(filterName, key?.ToString()))));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// TextAlign and Template are added only when given, yet they keep their fixed numbers
        /// (sequence+4 and +5) so positions do not shift between renders.
        /// </summary>
        void AddGridColumn(RenderTreeBuilder builder, int sequence, string field, string title, string id,
            ColumnTextAlign? textAlign = null, Func<DaykErgazomenosEggrafiGroupedDto, object> template = null)
        {
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Field", field);
            builder.AddAttribute(sequence + 2, "Title", title);
            builder.AddAttribute(sequence + 3, "Id", id);
            if (textAlign.HasValue)
            {
                builder.AddAttribute(sequence + 4, "TextAlign", textAlign);
            }
            if (template != null)
            {
                // The template receives the row cast back from object and writes whatever the
                // delegate returns as cell content.
                builder.AddAttribute(sequence + 5, "Template", (RenderFragment<object>)(context => cell =>
                    cell.AddContent(sequence + 6, template(context as DaykErgazomenosEggrafiGroupedDto))));
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Every money column binds Field to FirstItem and shows the value currency-formatted in
        /// the given culture, always right-aligned.
        /// </summary>
        void AddMoneyColumn(RenderTreeBuilder builder, int sequence, string title, string id, CultureInfo cultureInfo,
            Func<DaykErgazomenosEggrafiGroupedDto, object> value)
        {
            AddGridColumn(builder, sequence, "FirstItem", title, id, ColumnTextAlign.Right,
                item => string.Format(cultureInfo, "{0:C}", value(item)));
        }

        /// <summary>
        /// A column with child Columns renders as a header band spanning them; it has no Field of
        /// its own.
        /// </summary>
        void AddColumnGroup(RenderTreeBuilder builder, int sequence, string title, RenderFragment columns)
        {
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Title", title);
            builder.AddAttribute(sequence + 2, "Columns", columns);
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared wrapper for the four flag-driven modals. The close action is wrapped as a bool
        /// EventCallback, so the bool from the modal is ignored.
        /// </summary>
        void AddModal(RenderTreeBuilder builder, int sequence, string title, string width, bool isOpen, Action onClosed, RenderFragment content)
        {
            builder.OpenComponent<Modal>(sequence);
            builder.AddAttribute(sequence + 1, "Title", title);
            builder.AddAttribute(sequence + 2, "FixedWidth", width);
            builder.AddAttribute(sequence + 3, "IsOpen", isOpen);
            builder.AddAttribute(sequence + 4, "ModalClosed", EventCallback.Factory.Create<bool>(this, onClosed));
            builder.AddAttribute(sequence + 5, "ChildContent", content);
            builder.CloseComponent();
        }
        #endregion
    }



}
