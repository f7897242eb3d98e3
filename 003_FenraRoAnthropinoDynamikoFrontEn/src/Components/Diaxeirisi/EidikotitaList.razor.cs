/*
 * Lists specialties in a filtered, paged grid that is either a management page at its route or,
 * with IsSelectionMode set, a picker that hands one chosen row to its parent. Filter controls
 * report changes through OnFilterChanged; the grid asks for rows through ReadItems, and LoadSubset
 * fetches them with EidikotitaHttpService. Row buttons open a modal with the employees who hold a
 * specialty, or set IdToDelete, which shows a confirmation dialog that runs DeleteEidikotita. The
 * actions menu starts a linking job through ProsopikoSignalrService, whose progress events fill
 * EnimerosiProgressDto and redraw a progress modal. The SignalR group is joined in
 * OnInitializedAsync and must be left in DisposeAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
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
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Reachable at this route only by an authorized user, and drawn inside the layout that
    /// LayoutChooser picks; the same class is also used as a child component through its
    /// parameters.
    /// </summary>
    [Route("/Diaxeirisi/Eidikotita")]
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public class EidikotitaList : BaseList<EidikotitaDto>, IAsyncDisposable
    {
        /// <summary>
        /// When true, the page hides create, edit, view and delete, adds a checkbox column, and
        /// offers a button that passes the selected row to OnEpilogiClicked.
        /// </summary>
        [Parameter]
        public bool IsSelectionMode { get; set; }
        
        /// <summary>
        /// Read only in OnInitializedAsync, so changing it after the first render does not change
        /// the filters.
        /// </summary>
        [Parameter]
        public bool ShowOnlyMeKodikoEgrito { get; set; }
        
        /// <summary>
        /// Used only in selection mode, to keep this specialty out of the list it is offered in;
        /// the default 0 is still sent as a filter value.
        /// </summary>
        [Parameter]
        public int CurrentEidikotitaId { get; set; }
        
        /// <summary>
        /// Receives the first selected row; the grid is single-selection, so there is at most one.
        /// </summary>
        [Parameter]
        public EventCallback<EidikotitaDto> OnEpilogiClicked { get; set; }
        
        [Inject]
        public EidikotitaHttpService EidikotitaHttpService { get; set; }
        
        [Inject]
        public KladosHttpService KladosHttpService { get; set; }
        
        /// <summary>
        /// Delivers the linking job's progress events; the handler is attached in registerToSignalR
        /// and removed in DisposeAsync.
        /// </summary>
        [Inject]
        public ProsopikoSignalrService ProsopikoSignalrService { get; set; }
        
        [Inject]
        public Sotsera.Blazor.Toaster.IToaster _toaster { get; set; }
        
        /// <summary>
        /// Null until the first progress event of a linking run and set back to null when its modal
        /// closes; BuildSisxetisiContent draws nothing while it is null.
        /// </summary>
        public EnimerosiProgressDto EnimerosiProgressDto { get; set; }

        /// <summary>
        /// Options for both yes/no filter combo boxes; the Key is the value sent, so clearing a box
        /// sends null instead of true or false.
        /// </summary>
        public List<Pair<bool, string>> DummyDropdown { get; set; } = new()
        {
            new Pair<bool, string>(true, "Ναι"),
            new Pair<bool, string>(false, "Όχι")
        };
        
        /// <summary>
        /// Filled in OnInitializedAsync from the nullable enum's descriptions, and used as the data
        /// of the contract-details filter.
        /// </summary>
        public List<Pair<FilterKladoiEidikotitesSeStoicheiaSymvaseon?, string>>
            FilterKladoiEidikotitesSeStoicheiaSymvaseon { get; set; }
        
        
        public List<Pair<int, string>> KatigoriesEkpaidefsis { get; set; }
        
        /// <summary>
        /// Rows for the employees modal; set by OnOpenModalErgazomenonClicked and cleared to null
        /// when that modal closes.
        /// </summary>
        public List<ErgazomenosSnapshotReport> ErgazomenoiEidikotitas { get; set; }
        
        public bool IsErgazomenoiModalOpen { get; set; }

        /// <summary>
        /// Visibility of the linking progress modal; set before the job is started so the modal is
        /// already open when the first event arrives.
        /// </summary>
        public bool IsSisxetisiEidikotitonMeNeesEidikotitesOpen { get; set; }
        
        /// <summary>
        /// Doubles as the delete dialog's visibility: a value shows the dialog, null hides it.
        /// </summary>
        public int? IdToDelete { get; set; }
        
        /// <summary>
        /// Integer percent of steps done, truncated: CurrentStep 3 of AllSteps 8 gives 300 / 8 =
        /// 37. AllSteps of 0 gives 0 and avoids a division by zero. It dereferences
        /// EnimerosiProgressDto, so it is read only after BuildSisxetisiContent's null check.
        /// </summary>
        public int ProgressBarValue => EnimerosiProgressDto.AllSteps > 0 ? (EnimerosiProgressDto.CurrentStep * 100) / EnimerosiProgressDto.AllSteps : 0;
        
        /// <summary>
        /// Builds the option lists the filter combo boxes need and adds the fixed filters from the
        /// parameters to InitialFilters before the SignalR registration is awaited.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            FilterKladoiEidikotitesSeStoicheiaSymvaseon
                = EnumHelper.GetDescriptionsListEnumNullable<FilterKladoiEidikotitesSeStoicheiaSymvaseon>();
            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsList<KatigoriaEkpaidefsis>();
            // Restricts the list to specialties that have the code, as if the matching yes/no
            // filter were set to true.
            if (ShowOnlyMeKodikoEgrito)
            {
                InitialFilters.Add(new PropertyFilter("HasKodikosTaldevel", "true"));
            }

            // A specialty cannot be picked for itself, and specialties already linked to a new one
            // are left out; for CurrentEidikotitaId 12 the filters are NotHasId = "12" and
            // NotHasNeaEidikotitaId = "true".
            if (IsSelectionMode)
            {
                InitialFilters.Add(new PropertyFilter("NotHasId", CurrentEidikotitaId.ToString()));
                InitialFilters.Add(new PropertyFilter("NotHasNeaEidikotitaId", "true"));
            }
            // Joins the progress group and subscribes once the initial filters are set: the page
            // draws while it waits, and its first read takes the filters held by then.
            // DisposeAsync undoes both steps.
            await registerToSignalR();
        }
        
        /// <summary>
        /// Loads the employees of one specialty and opens their modal; the eye button of each grid
        /// row calls it with that row's Id.
        /// </summary>
        public async Task OnOpenModalErgazomenonClicked(int eidikotitaId)
        {
            var result = await EidikotitaHttpService.GetErgazomenousEidikotitas(eidikotitaId);   
            // A null reply becomes an empty list, so the modal opens with a count of 0 and an
            // empty grid.
            if (result != null)
            {
                ErgazomenoiEidikotitas = result;
            }
            else
            {
                ErgazomenoiEidikotitas = new List<ErgazomenosSnapshotReport>();
            }
            IsErgazomenoiModalOpen = true;
            StateHasChanged();
        }
        
        /// <summary>
        /// Fetches the rows for the current SubsetRequest and stores them in Subset for the base
        /// list to use.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await EidikotitaHttpService.GetFullSubset(SubsetRequest);
        }

        /// <summary>
        /// Deletes the specialty marked for deletion and refreshes the grid. A deleted specialty
        /// leaves its branch's specialty list, so the cached branches are dropped too.
        /// </summary>
        public async Task DeleteEidikotita()
        {
            if (IdToDelete != null)
            {
                await EidikotitaHttpService.Delete(IdToDelete.Value);
                KladosHttpService.ClearCachedKladousMeEidikotites();
            }

            // Clearing IdToDelete closes the confirmation dialog, whose visibility follows it.
            IdToDelete = null;
            Grid.Rebind();
        }

        /// <summary>
        /// Opens the progress modal first, then asks the server to start linking specialties to new
        /// ones; progress arrives later through SisxetisiEidikotitonProgressed.
        /// </summary>
        public async Task OnSisxetisiEidikotitonnClicked()
        {
            IsSisxetisiEidikotitonMeNeesEidikotitesOpen = true;
            // Awaits only the start request; the steps themselves are reported by SignalR events
            // after this returns.
            await ProsopikoSignalrService.StartSisxetisiEidikotitonAsync();
            // Linking changes the specialties held under each branch, so the cached branches are
            // dropped and loaded again on next use.
            KladosHttpService.ClearCachedKladousMeEidikotites();
            StateHasChanged();
        }

        /// <summary>
        /// Takes each progress update from the SignalR service, keeps it for the progress modal and
        /// redraws; every update with Finished set raises a success toast.
        /// </summary>
        private void SisxetisiEidikotitonProgressed(object sender, EnimerosiProgressDto e)
        {
            EnimerosiProgressDto = e;
            // Only a finished update raises the toast; updates with HasStoppingError are shown by
            // the progress bar's error template instead.
            if (EnimerosiProgressDto.Finished)
            {
                _toaster.Success("Η συσχέτιση ολοκληρώθηκε.");
            }
            StateHasChanged();
        }
        
        /// <summary>
        /// Joins the group that carries the linking job's progress, then attaches the handler;
        /// DisposeAsync leaves the same group name, so the two strings must stay equal.
        /// </summary>
        private async Task registerToSignalR()
        {
            await ProsopikoSignalrService.JoinGroupAsync("pub_sisxetisi_eidikotiton");
            ProsopikoSignalrService.OnSisxetisiEidikotitonProgressed += SisxetisiEidikotitonProgressed;
        }

        /// <summary>
        /// Leaves the progress group and detaches the handler, so the service stops calling a
        /// disposed page.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await ProsopikoSignalrService.LeaveGroupAsync("pub_sisxetisi_eidikotiton");
            ProsopikoSignalrService.OnSisxetisiEidikotitonProgressed -= SisxetisiEidikotitonProgressed;
        }

        /// <summary>
        /// Draws the page title, then the filter card and grid inside a section, then the employees
        /// modal, the linking modal and the delete confirmation dialog. Each part uses its own
        /// range of sequence numbers so the renderer's diff can match the frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // PageTitle sets the browser tab title from its child content.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Ειδικότητες")));
            builder.CloseComponent();

            builder.OpenElement(3, "section");
            BuildFilters(builder);
            BuildEidikotitesCard(builder);
            builder.CloseElement();

            // Employees modal; its content reads ErgazomenoiEidikotitas, which
            // OnOpenModalErgazomenonClicked fills before IsErgazomenoiModalOpen is set.
            builder.OpenComponent<Modal>(4);
            builder.AddAttribute(5, "FixedWidth", "90%");
            builder.AddAttribute(6, "Title", "Εργαζόμενοι που έχουν την Ειδικότητα");
            builder.AddAttribute(7, "IsOpen", IsErgazomenoiModalOpen);
            // The bool passed by ModalClosed is ignored; closing drops the list, so the next open
            // fetches it again.
            builder.AddAttribute(8, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsErgazomenoiModalOpen = false;
                ErgazomenoiEidikotitas = null;
            }));
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildErgazomenoiContent);
            builder.CloseComponent();

            // Linking progress modal; it shows nothing until the first progress event sets
            // EnimerosiProgressDto.
            builder.OpenComponent<Modal>(10);
            builder.AddAttribute(11, "FixedWidth", "50%");
            builder.AddAttribute(12, "Title", "Συσχέτιση Ειδικοτήτων με Νέες Ειδικότητες");
            builder.AddAttribute(13, "IsOpen", IsSisxetisiEidikotitonMeNeesEidikotitesOpen);
            // Clearing the progress empties the modal's content until a new run reports again.
            builder.AddAttribute(14, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsSisxetisiEidikotitonMeNeesEidikotitesOpen = false;
                EnimerosiProgressDto = null;
            }));
            builder.AddAttribute(15, "ChildContent", (RenderFragment)BuildSisxetisiContent);
            builder.CloseComponent();

            // Sequence numbers start at 800 so they stay clear of the ranges used by the filters,
            // grid and column builders.
            builder.OpenComponent<ConfirmationDialog>(800);
            builder.AddAttribute(801, "OnConfirm", EventCallback.Factory.Create(this, DeleteEidikotita));
            builder.AddAttribute(802, "Visible", IdToDelete.HasValue);
            // Cancelling clears the marked id, which hides the dialog without deleting anything.
            builder.AddAttribute(803, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(804, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Ειδικότητα;");
            builder.AddAttribute(805, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the filter card; every control sends its own filter name with a string value to
        /// OnFilterChanged, one filter per change.
        /// </summary>
        private void BuildFilters(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(22, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "card-body");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "form-group row");

            // Each helper is given a base sequence and uses a fixed block after it: text filters
            // take base to base+5, so 30 and 40 do not overlap.
            AddTextFilter(builder, 30, "col-2", "Κωδικός Έγκριτος", "KodikosTaldevel");
            AddTextFilter(builder, 40, "col-3", "Περιγραφή", "Perigrafi");

            // The combo box returns the enum's number as an int?, so choosing the option with Key
            // 3 sends the text "3".
            OpenFilterColumn(builder, 50, "col-3", "Κατηγορία Εκπαίδευσης");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(53);
            builder.AddAttribute(54, "Class", "w-100");
            builder.AddAttribute(55, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(56, "Data", KatigoriesEkpaidefsis);
            builder.AddAttribute(57, "ValueField", "Key");
            builder.AddAttribute(58, "TextField", "Value");
            // ToString on the int? sends the number as text; a cleared box sends a null int?.
            builder.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<int?>(this,
                x => OnFilterChanged(new PropertyFilter("KatigoriaEkpaidefsis", x.ToString()))));
            builder.AddAttribute(60, "Placeholder", "Επιλογή...");
            builder.AddAttribute(61, "Filterable", true);
            builder.AddAttribute(62, "ClearButton", true);
            builder.CloseComponent();
            builder.CloseElement();

            // Switch for the hazardous-work flag; each toggle sends its bool? value as text under
            // the EpikindinesKaiAnthygieinesErgasies filter.
            OpenFilterColumn(builder, 70, "col-3 d-flex flex-column", "Επικίνδυνες & Ανθυγιεινές Εργασίες");
            builder.OpenComponent<TelerikSwitch<bool?>>(73);
            builder.AddAttribute(74, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
                x => OnFilterChanged(new PropertyFilter("EpikindinesKaiAnthygieinesErgasies", x.ToString()))));
            builder.CloseComponent();
            builder.CloseElement();

            // The chosen value is a nullable enum, so the filter text is the enum member's name
            // rather than its number.
            OpenFilterColumn(builder, 80, "col-2", "Υπάρχει σε Στοιχεία Σύμβασης");
            builder.OpenComponent<TelerikComboBox<Pair<FilterKladoiEidikotitesSeStoicheiaSymvaseon?, string>, FilterKladoiEidikotitesSeStoicheiaSymvaseon?>>(83);
            builder.AddAttribute(84, "Class", "w-100");
            builder.AddAttribute(85, "Filterable", true);
            builder.AddAttribute(86, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(87, "Data", FilterKladoiEidikotitesSeStoicheiaSymvaseon);
            builder.AddAttribute(88, "ValueField", "Key");
            builder.AddAttribute(89, "TextField", "Value");
            // The filter name sent differs from the property holding the options; the name here is
            // what the filter carries.
            builder.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<FilterKladoiEidikotitesSeStoicheiaSymvaseon?>(this,
                key => OnFilterChanged(new PropertyFilter("FilterKladoiSeStoicheiaSymvaseon", key?.ToString()))));
            builder.CloseComponent();
            builder.CloseElement();

            // Boolean filters take base to base+10, so the bases 100 and 120 keep their blocks
            // apart.
            AddBooleanFilter(builder, 100, "Έχει Κωδικό Έγκριτο", "HasKodikosTaldevel");
            AddBooleanFilter(builder, 120, "Έχει Συσχέτιση με νέα Ειδικότητα", "ExeiNeaEidikotita");

            // Date filters take base to base+5; the date is sent through DateTime?.ToString, so
            // its text follows the current culture's format.
            AddDateFilter(builder, 140, "Από Ημ. Λήξης", "ApoImerominiaLixis");
            AddDateFilter(builder, 150, "Έως Ημ. Λήξης", "EosImerominiaLixis");

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Opens a column div and writes its label, using base to base+2; the caller adds the
        /// control from base+3 and must close the div itself.
        /// </summary>
        private static void OpenFilterColumn(RenderTreeBuilder builder, int sequence, string columnClass, string label)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", columnClass);
            builder.AddMarkupContent(sequence + 2, $"<label>{label}</label>");
        }

        /// <summary>
        /// Adds a labelled text box; onchange fires when the box loses focus or Enter is pressed,
        /// not on each key, so the filter changes once per edit.
        /// </summary>
        private void AddTextFilter(RenderTreeBuilder builder, int sequence, string columnClass, string label, string filterName)
        {
            OpenFilterColumn(builder, sequence, columnClass, label);
            builder.OpenElement(sequence + 3, "input");
            builder.AddAttribute(sequence + 4, "class", "form-control mt-1");
            // The captured filterName ties each box to its own filter even though all boxes share
            // this helper.
            builder.AddAttribute(sequence + 5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter(filterName, e.Value?.ToString()))));
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Adds a labelled yes/no combo box backed by DummyDropdown, filterable by the text of the
        /// options.
        /// </summary>
        private void AddBooleanFilter(RenderTreeBuilder builder, int sequence, string label, string filterName)
        {
            OpenFilterColumn(builder, sequence, "col-2", label);
            builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(sequence + 3);
            builder.AddAttribute(sequence + 4, "Class", "w-100");
            builder.AddAttribute(sequence + 5, "Filterable", true);
            builder.AddAttribute(sequence + 6, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(sequence + 7, "Data", DummyDropdown);
            builder.AddAttribute(sequence + 8, "ValueField", "Key");
            builder.AddAttribute(sequence + 9, "TextField", "Value");
            // A cleared selection gives a null key, and key?.ToString() then passes null as the
            // filter value.
            builder.AddAttribute(sequence + 10, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
                key => OnFilterChanged(new PropertyFilter(filterName, key?.ToString()))));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Adds a labelled date picker whose every change is sent as a filter.
        /// </summary>
        private void AddDateFilter(RenderTreeBuilder builder, int sequence, string label, string filterName)
        {
            OpenFilterColumn(builder, sequence, "col-3", label);
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(sequence + 3);
            builder.AddAttribute(sequence + 4, "Class", "w-100");
            // The captured filterName keeps the two date pickers on their own filters.
            builder.AddAttribute(sequence + 5, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
                x => OnFilterChanged(new PropertyFilter(filterName, x.ToString()))));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds the card with the header buttons, the loader, the grid and the page-size toggle.
        /// </summary>
        private void BuildEidikotitesCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "class", "card");
            builder.OpenElement(202, "div");
            builder.AddAttribute(203, "class", "card-header gradient-header py-1 d-flex flex-row align-items-center");
            builder.AddMarkupContent(204, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-drafting-compass mr-1\"></i>Ειδικότητες</h4>");
            // The pick button appears only in selection mode and only once a row is selected.
            if (IsSelectionMode && SelectedItems.Count() > 0)
            {
                builder.OpenElement(205, "button");
                builder.AddAttribute(206, "class", "btn btn-primary m-0");
                builder.AddAttribute(207, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => OnEpilogiClicked.InvokeAsync(SelectedItems.FirstOrDefault())));
                builder.AddContent(208, "Επιλογή");
                builder.CloseElement();
            }
            // Outside selection mode the header gets a link to the editor route with id 0 and an
            // actions menu holding the linking command.
            if (!IsSelectionMode)
            {
                builder.AddMarkupContent(209, "<a class=\"btn btn-primary m-0\" href=\"/Diaxeirisi/Eidikotita/0\">Δημιουργία</a>");
                builder.OpenComponent<TelerikSplitButton>(210);
                builder.AddAttribute(211, "Class", "ml-2");
                builder.AddAttribute(212, "SplitButtonContent", (RenderFragment)(content => content.AddMarkupContent(213, "Ενέργειες")));
                builder.AddAttribute(214, "SplitButtonItems", (RenderFragment)(items =>
                {
                    items.OpenComponent<SplitButtonItem>(215);
                    items.AddAttribute(216, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSisxetisiEidikotitonnClicked));
                    items.AddAttribute(217, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(218, "Συσχέτιση Ειδικοτήτων με Νέες Ειδικότητες")));
                    items.CloseComponent();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // The loader follows IsLoading from the base list; the grid's own loader is turned off
            // so only one shows.
            builder.OpenElement(220, "div");
            builder.AddAttribute(221, "class", "card-body");
            builder.OpenComponent<EgLoader>(222);
            builder.AddAttribute(223, "IsLoading", IsLoading);
            builder.CloseComponent();

            // The grid gets no Data; it asks for each page and sort through OnRead, which hands
            // the request to ReadItems.
            builder.OpenComponent<TelerikGrid<EidikotitaDto>>(224);
            builder.AddAttribute(225, "EnableLoaderContainer", false);
            builder.AddAttribute(226, "Pageable", true);
            builder.AddAttribute(227, "Sortable", true);
            builder.AddAttribute(228, "Resizable", true);
            builder.AddAttribute(229, "PageSize", SelectedPageSize);
            builder.AddAttribute(230, "SelectionMode", GridSelectionMode.Single);
            // Every page change, sort or Rebind raises OnRead again.
            builder.AddAttribute(231, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, args => ReadItems(args)));
            builder.AddAttribute(232, "SelectedItems", SelectedItems);
            builder.AddAttribute(233, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<EidikotitaDto>>(this,
                items => SelectedItems = items));
            builder.AddAttribute(234, "GridColumns", (RenderFragment)BuildEidikotitesColumns);
            // Keeps the grid instance in Grid so DeleteEidikotita can call Rebind after a delete.
            builder.AddComponentReferenceCapture(235, grid => Grid = (TelerikGrid<EidikotitaDto>)grid);
            builder.CloseComponent();

            // The page-size toggle reports through PageSizeChanged; the grid's PageSize follows
            // SelectedPageSize on the next render.
            builder.OpenComponent<EgMultiToggleButton>(236);
            builder.AddAttribute(237, "Data", AvailablePageSizes);
            builder.AddAttribute(238, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(239, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                ps => PageSizeChanged(ps)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Declares the grid columns; the checkbox column exists only in selection mode and the
        /// action column only outside it.
        /// </summary>
        private void BuildEidikotitesColumns(RenderTreeBuilder columns)
        {
            // SelectAll is off because the grid allows a single selection.
            if (IsSelectionMode)
            {
                columns.OpenComponent<GridCheckboxColumn>(300);
                columns.AddAttribute(301, "SelectAll", false);
                columns.AddAttribute(302, "Title", "");
                columns.AddAttribute(303, "Width", "50px");
                columns.CloseComponent();
            }

            columns.OpenComponent<GridColumn>(304);
            columns.AddAttribute(305, "Title", "Κωδικός Έγκριτος");
            columns.AddAttribute(306, "Field", "KodikosTaldevel");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(307);
            columns.AddAttribute(308, "Title", "Περιγραφή");
            columns.AddAttribute(309, "Field", "Perigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(310);
            columns.AddAttribute(311, "Title", "Επικίνδυνες & Ανθυγιεινές Εργασίες");
            columns.AddAttribute(312, "Field", "EpikindinesKaiAnthygieinesErgasies");
            // Shows a check icon for true and a cross icon for false instead of the raw bool.
            columns.AddAttribute(313, "Template", (RenderFragment<object>)(context => cell =>
            {
                var eidikotita = context as EidikotitaDto;
                cell.AddContent(314, (MarkupString)(eidikotita.EpikindinesKaiAnthygieinesErgasies
                    ? "<i class='fas fa-check-circle k-color-success'></i>"
                    : "<i class='fas fa-times-circle k-color-error'></i>"));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(315);
            columns.AddAttribute(316, "Title", "Κατηγορία Εκπαίδευσης");
            columns.AddAttribute(317, "Field", "KatigoriaEkpaidefsis");
            // A null category shows an empty cell; otherwise the enum's description is shown.
            columns.AddAttribute(318, "Template", (RenderFragment<object>)(context => cell =>
            {
                var katigoria = (context as EidikotitaDto)?.KatigoriaEkpaidefsis;
                cell.AddContent(319, katigoria.HasValue ? EnumHelper.GetDescription(katigoria.Value) : null);
            }));
            // Editor that writes the chosen category straight into the row's item; ClearButton is
            // off, so the editor does not offer clearing it.
            columns.AddAttribute(320, "EditorTemplate", (RenderFragment<object>)(context => editor =>
            {
                var item = context as EidikotitaDto;
                editor.OpenComponent<TelerikComboBox<Pair<int, string>, KatigoriaEkpaidefsis?>>(321);
                editor.AddAttribute(322, "Class", "w-100");
                editor.AddAttribute(323, "FilterOperator", StringFilterOperator.Contains);
                editor.AddAttribute(324, "Filterable", true);
                editor.AddAttribute(325, "Data", KatigoriesEkpaidefsis);
                editor.AddAttribute(326, "ValueField", "Key");
                editor.AddAttribute(327, "TextField", "Value");
                editor.AddAttribute(328, "ClearButton", false);
                editor.AddAttribute(329, "Value", item.KatigoriaEkpaidefsis);
                editor.AddAttribute(330, "ValueChanged", EventCallback.Factory.Create<KatigoriaEkpaidefsis?>(this,
                    value => item.KatigoriaEkpaidefsis = value));
                // ValueExpression names the edited property, which the Telerik input needs
                // alongside Value and ValueChanged.
                editor.AddAttribute(331, "ValueExpression", (Expression<Func<KatigoriaEkpaidefsis?>>)(() => item.KatigoriaEkpaidefsis));
                editor.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(332);
            columns.AddAttribute(333, "Title", "Κλάδος");
            columns.AddAttribute(334, "Field", "KladosPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(335);
            columns.AddAttribute(336, "Title", "Ημ. Λήξης");
            columns.AddAttribute(337, "Field", "ImerominiaLixis");
            columns.AddAttribute(338, "Width", "120px");
            // A null date shows an empty cell; otherwise the date is shown day first, such as
            // 05/03/2024.
            columns.AddAttribute(339, "Template", (RenderFragment<object>)(context => cell =>
            {
                var eidikotita = context as EidikotitaDto;
                cell.AddContent(340, eidikotita.ImerominiaLixis?.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(341);
            columns.AddAttribute(342, "Title", "Νέα Ειδικότητα");
            columns.AddAttribute(343, "Field", "NeaEidikotitaPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(344);
            columns.AddAttribute(345, "Title", "Περιγραφή στο Εργάνη");
            columns.AddAttribute(346, "Field", "PerigrafiStoErgani");
            // Editor for the text used in ERGANI, a textarea bound two-way to the row's
            // PerigrafiStoErgani.
            columns.AddAttribute(347, "EditorTemplate", (RenderFragment<object>)(context => editor =>
            {
                var item = context as EidikotitaDto;
                editor.OpenElement(348, "textarea");
                editor.AddAttribute(349, "class", "w-100");
                editor.AddAttribute(350, "value", BindConverter.FormatValue(item.PerigrafiStoErgani));
                // CreateBinder converts the posted text and assigns it to the item when the
                // textarea changes.
                editor.AddAttribute(351, "onchange", EventCallback.Factory.CreateBinder(this,
                    value => item.PerigrafiStoErgani = value, item.PerigrafiStoErgani));
                // Tells the renderer that the element itself updates value, so typed text is kept
                // in step with the bound property.
                editor.SetUpdatesAttributeName("value");
                editor.CloseElement();
            }));
            columns.CloseComponent();

            // Action column: edit link to the row's route, eye button for the employees modal,
            // delete button that marks the row.
            if (!IsSelectionMode)
            {
                columns.OpenComponent<GridColumn>(352);
                columns.AddAttribute(353, "Title", "");
                columns.AddAttribute(354, "Field", "Id");
                columns.AddAttribute(355, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as EidikotitaDto;
                    cell.OpenComponent<NavLink>(356);
                    cell.AddAttribute(357, "class", "my-0 btn btn-sm btn-outline-info");
                    cell.AddAttribute(358, "href", $"/Diaxeirisi/Eidikotita/{item.Id}");
                    cell.AddAttribute(359, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(360, "<i class=\"fas fa-edit\"></i>")));
                    cell.CloseComponent();

                    cell.OpenElement(361, "button");
                    cell.AddAttribute(362, "class", "my-0 btn btn-sm btn-outline-info");
                    cell.AddAttribute(363, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        e => OnOpenModalErgazomenonClicked(item.Id)));
                    cell.AddMarkupContent(364, "<i class=\"fa-solid fa-eye\"></i>");
                    cell.CloseElement();

                    cell.OpenElement(365, "button");
                    cell.AddAttribute(366, "class", "my-0 btn btn-sm btn-outline-danger");
                    // Only marks the row; deletion waits for the dialog's confirmation through
                    // DeleteEidikotita.
                    cell.AddAttribute(367, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        (MouseEventArgs e) => { IdToDelete = item.Id; }));
                    cell.AddMarkupContent(368, "<i class=\"fas fa-trash-alt\"></i>");
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }
        }

        /// <summary>
        /// Employees modal body: a header with the number of rows and a locally paged grid over
        /// ErgazomenoiEidikotitas.
        /// </summary>
        private void BuildErgazomenoiContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(400, "div");
            builder.AddAttribute(401, "class", "card");
            builder.OpenElement(402, "div");
            builder.AddAttribute(403, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.OpenElement(404, "h4");
            builder.AddAttribute(405, "class", "card-title py-1 my-auto mr-auto");
            // Reads the list directly, so it relies on ErgazomenoiEidikotitas having been set
            // before the modal was opened.
            builder.AddContent(406, ErgazomenoiEidikotitas.Count());
            builder.AddMarkupContent(407, " Εργαζόμενοι ");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(408, "div");
            builder.AddAttribute(409, "class", "card-body");
            builder.OpenComponent<TelerikGrid<ErgazomenosSnapshotReport>>(410);
            builder.AddAttribute(411, "Data", ErgazomenoiEidikotitas);
            builder.AddAttribute(412, "Pageable", true);
            builder.AddAttribute(413, "Sortable", true);
            builder.AddAttribute(414, "Resizable", true);
            builder.AddAttribute(415, "PageSize", 10);
            builder.AddAttribute(416, "GridColumns", (RenderFragment)BuildErgazomenoiColumns);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Columns of the employees grid; each AddErgazomenosColumn call takes a block of ten
        /// sequence numbers from its base.
        /// </summary>
        private static void BuildErgazomenoiColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(500);
            columns.AddAttribute(501, "Title", "");
            columns.AddAttribute(502, "Field", "ErgazomenosId");
            columns.AddAttribute(503, "Width", "60px");
            // Opens the employee's page in a new tab, so the modal and the list stay as they are.
            columns.AddAttribute(504, "Template", (RenderFragment<object>)(context => cell =>
            {
                var ergazomenos = context as ErgazomenosSnapshotReport;
                cell.OpenElement(505, "a");
                cell.AddAttribute(506, "class", "my-0 btn btn-sm btn-outline-info");
                cell.AddAttribute(507, "target", "_blank");
                cell.AddAttribute(508, "href", $"/Ergazomenos/{ergazomenos.ErgazomenosId}");
                cell.AddMarkupContent(509, "<i class=\"fas fa-external-link-alt text-white\"></i>");
                cell.CloseElement();
            }));
            columns.CloseComponent();

            AddErgazomenosColumn(columns, 510, "Κατάσταση", "KatastasiErgazomenou",
                ergazomenos => ergazomenos.KatastasiErgazomenouDescription);
            AddErgazomenosColumn(columns, 520, "ΑΦΜ", "Afm");
            AddErgazomenosColumn(columns, 530, "Επώνυμο", "Eponimo");
            AddErgazomenosColumn(columns, 540, "Όνομα", "Onoma");
            AddErgazomenosColumn(columns, 550, "Όνομα Πατρός", "OnomaPatros");
            AddErgazomenosColumn(columns, 560, "Κωδικός", "Kodikos");
            AddErgazomenosColumn(columns, 570, "Είδος Σύμβασης", "EidosSymvasisPerigrafi");
            AddErgazomenosColumn(columns, 580, "Είδος Απασχόλησης", "EidosApascholisis",
                ergazomenos => EnumHelper.GetDescription(ergazomenos.EidosApascholisis));
            AddErgazomenosColumn(columns, 590, "Είδος Εργαζομένου", "EidosErgazomenou",
                ergazomenos => EnumHelper.GetDescription(ergazomenos.EidosErgazomenou));
            AddErgazomenosColumn(columns, 600, "Κατηγορία Εκπαίδευσης", "KatigoriaEkpaidefsis",
                ergazomenos => EnumHelper.GetDescription(ergazomenos.KatigoriaEkpaidefsis));
            AddErgazomenosColumn(columns, 610, "Κλάδος", "KladosPerigrafi");
            AddErgazomenosColumn(columns, 620, "Ειδικότητα", "EidikotitaPerigrafi");
            // Only a true value shows yes; false and null both show no.
            AddErgazomenosColumn(columns, 630, "Βαρέα", "Varea",
                ergazomenos => ergazomenos.Varea == true ? "Ναι" : "Όχι");
        }

        /// <summary>
        /// Adds a 150px column; with no text function the grid shows the Field's value, with one
        /// the cell shows the function's text for the row. It uses base to base+5.
        /// </summary>
        private static void AddErgazomenosColumn(RenderTreeBuilder columns, int sequence, string title, string field,
            Func<ErgazomenosSnapshotReport, string> text = null)
        {
            columns.OpenComponent<GridColumn>(sequence);
            columns.AddAttribute(sequence + 1, "Title", title);
            columns.AddAttribute(sequence + 2, "Field", field);
            columns.AddAttribute(sequence + 3, "Width", "150px");
            // Only a given text function adds a template, which casts the row to
            // ErgazomenosSnapshotReport before calling it.
            if (text != null)
            {
                columns.AddAttribute(sequence + 4, "Template", (RenderFragment<object>)(context => cell =>
                    cell.AddContent(sequence + 5, text(context as ErgazomenosSnapshotReport))));
            }
            columns.CloseComponent();
        }

        /// <summary>
        /// Draws the linking progress: the bar with step counts and any stopping error, then the
        /// job's info and deleted messages.
        /// </summary>
        private void BuildSisxetisiContent(RenderTreeBuilder builder)
        {
            // Before the first progress event, or after the modal has closed, the modal stays
            // empty.
            if (EnimerosiProgressDto == null)
            {
                return;
            }

            builder.OpenElement(700, "div");
            builder.AddAttribute(701, "class", "w-100");
            builder.OpenElement(702, "div");
            builder.AddAttribute(703, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(704);
            // Percent comes from ProgressBarValue, while Finished and HasStoppingError choose the
            // bar's end state.
            builder.AddAttribute(705, "Value", ProgressBarValue);
            builder.AddAttribute(706, "HasFinished", EnimerosiProgressDto.Finished);
            builder.AddAttribute(707, "HasError", EnimerosiProgressDto.HasStoppingError);
            builder.AddAttribute(708, "HeaderTemplate", (RenderFragment)(header => header.AddContent(709, "Συσχέτιση Ειδικοτήτων")));
            builder.AddAttribute(710, "InfoTemplate", (RenderFragment)(info =>
            {
                info.AddMarkupContent(711, "<span style=\"font-weight:normal\">Έχουν γίνει συσχέτιση</span>\r\n");
                info.OpenElement(712, "span");
                info.AddAttribute(713, "style", "font-weight:bold");
                info.AddContent(714, EnimerosiProgressDto.CurrentStep);
                info.CloseElement();
                info.AddMarkupContent(715, "\r\n<span style=\"font-weight:normal\"> από </span>\r\n");
                info.OpenElement(716, "span");
                info.AddAttribute(717, "style", "font-weight:bold");
                info.AddContent(718, EnimerosiProgressDto.AllSteps);
                info.CloseElement();
            }));
            builder.AddAttribute(719, "ErrorTemplate", (RenderFragment)(error => error.AddContent(720, EnimerosiProgressDto.StoppingError)));
            builder.CloseComponent();
            builder.CloseElement();

            // The info and deleted message boxes are drawn on every update, even when the message
            // is empty.
            builder.OpenElement(721, "div");
            builder.AddAttribute(722, "class", "w-100 mt-1 alert alert-success");
            builder.AddContent(723, EnimerosiProgressDto.InfoMessage);
            builder.CloseElement();

            builder.OpenElement(724, "div");
            builder.AddAttribute(725, "class", "w-100 mt-1 alert alert-warning");
            builder.AddContent(726, EnimerosiProgressDto.DeletedMessage);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
