/*
 * Edits one kind of an employee's family members (children, spouses or other) as a paged list of
 * rows that can collapse. The parent passes in the full member list, and the InitialList setter
 * keeps only rows of the selected EidosMelous, building the row models once. After that, two async
 * loads fill in each row's disability percentage and active-studies flags. Collapsed rows show a
 * summary, and expanded rows bind form inputs straight to the member object. Two modals edit
 * disabilities and studies for one member at a time, then copy the child components' results back
 * into that row when they close.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapiria;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.Dms.Core;
using FenraRo.Core;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Oikogeneia;

[Layout(typeof(LayoutChooser))]
public class MeloiErgazomenouList : CollapsablePagedList<MelosDto, CollapsableMelosModel<MelosDto>>
{
    /// <summary>
    /// Holds every member the parent passed in, of all kinds; only CollapsableVM is filtered by
    /// EidosMelous.
    /// </summary>
    List<MelosDto> meloiErgazomenou;
    /// <summary>
    /// Raw gender lookup pairs as the parent gave them; FylaEnumList holds the same pairs with keys
    /// typed as Fylo.
    /// </summary>
    List<Pair<int, string>> fyla;

    [Parameter]
    public override List<MelosDto> InitialList
    {
        get
        {
            return meloiErgazomenou;
        }

        set
        {
            // A null parameter becomes an empty list, so the getter and later filtering never see
            // null.
            meloiErgazomenou = value ?? new List<MelosDto>();

            // Builds the row models only on the first assignment. Later assignments replace
            // meloiErgazomenou but leave the existing rows and their collapsed state as they are.
            if (!IsVMInitialized)
            {
                // The filter reads EidosMelous when this setter runs, so that parameter must
                // already hold the intended kind. Every row starts collapsed, and Model is the
                // same MelosDto object that is in meloiErgazomenou.
                CollapsableVM = meloiErgazomenou
                .Where(x => x.EidosMelous == EidosMelous)
                .Select(g => new CollapsableMelosModel<MelosDto>()
                {
                    IsCollapsed = true,
                    Model = g,
                })
                .ToList();

                IsVMInitialized = true;
                // Both loads are started but not awaited, so the setter returns at once. Each load
                // calls StateHasChanged itself when its request finishes, in whatever order the
                // responses arrive.
                _ = _setPtyxiaMelwn();
                _ = _setPosostoEnergisAnapiriasValues();
            }

            // Runs on every assignment, including the first, after the row models exist.
            _doRequiredJobsForTheList();
        }
    }
    
    [Parameter]
    public List<Pair<int, string>> Fyla
    {
        get
        {
            return fyla;
        }

        set
        {
            fyla = value;

            // Casts each integer key to the Fylo enum, so the keys are assumed to be Fylo values;
            // for example, Pair(1, text) becomes Pair((Fylo)1, text). The combo box in the
            // expanded row binds to this list, not to Fyla.
            FylaEnumList = fyla
                .Select(f => new Pair<Fylo, string>()
                {
                    Key = (Fylo)f.Key,
                    Value = f.Value,
                })
                .ToList();
        }
    }

    [Parameter] public EidosMelous EidosMelous { get; set; }
    [Parameter] public List<Pair<int, string>> EidiTaftotitas { get; set; }
    [Parameter] public List<Pair<int, string>> Chores { get; set; }
    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        // The getter always returns null. Callers that need the documents use EggrafaTeknon, which
        // the setter fills.
        get { return null; }
        set
        {
            // Keeps only documents whose DMS domain type is member disability, member studies or
            // member documents. The result is what both modals and the upload component receive.
            EggrafaTeknon = value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.AnapiriaMelous.Name
                                                || e.DmsDomainType == ProsopikoDmsDomainTypes.SpoudiMelous.Name
                                                || e.DmsDomainType == ProsopikoDmsDomainTypes.EggrafaMelous.Name)
                                .ToList();
        }
    }

    /// <summary>
    /// Filtered member documents shared by the disability modal, the studies modal and every
    /// UploadEggrafa in the expanded rows.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaTeknon { get; set; }

    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
    [Inject] public AnapiriaMelousHttpService AnapiriaMelousHttpService { get; set; }
    [Inject] public SpoudiMelousHttpService SpoudiMelousHttpService { get; set; }

    public List<Pair<Fylo, string>> FylaEnumList { get; set; }
    /// <summary>
    /// Number of disability entries last reported by the disability modal's child list;
    /// OnAnapiriaModalClose uses it to set HasAnapiria.
    /// </summary>
    public int AnapiriaMelousListLength { get; set; }
    /// <summary>
    /// Active disability percentage last reported by the disability modal; copied to the row on
    /// close.
    /// </summary>
    public decimal? PosostoEnergisAnapiriasCalculated { get; set; }
    /// <summary>
    /// Number of study entries last reported by the studies modal's child list; OnSpoudesModalClose
    /// uses it to set HasPtyxia.
    /// </summary>
    public int PtyxiaMelousListLength { get; set; }
    /// <summary>
    /// Active degrees last reported by the studies modal; copied to the row on close.
    /// </summary>
    public List<Pair<string, DateTime?>> EnergaPtyxiaCalculated { get; set; }
    public List<Pair<int, decimal>> PosostoAnapiriaMelosPairList { get; set; }
    public List<PtyxioTeknouMeEnergaPtyxiaDto> PtyxiaMelwnList { get; set; }
    public bool IsAnapiriaModalOpen { get; set; }
    public bool IsSpoudesModalOpen { get; set; }
    /// <summary>
    /// Id of the member whose modal is open. The open handlers set it and the close handlers clear
    /// it, and the close handlers use it to find the row to update.
    /// </summary>
    public int? MelosIdModal { get; set; }

    /// <summary>
    /// Loads a lookup only when the parent left it null, so lookups passed in by the parent are not
    /// fetched again. The two HTTP calls run one after the other.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        if (Fyla == null)
        {
            // Assigning through the property runs the Fyla setter, which also builds FylaEnumList
            // from the enum descriptions.
            Fyla = EnumHelper.GetDescriptionsList<Fylo>();
        }

        if (EidiTaftotitas == null)
        {
            EidiTaftotitas = await PairsHttpService.GetEidiTaftotitas();
        }

        if (Chores == null)
        {
            Chores = await PairsHttpService.GetChores();
        }

        // Re-renders so the combo boxes pick up lookups that arrived after the first render.
        StateHasChanged();
    }

    async Task OnAddMelosHandler()
    {
        // ErgazomenosId must hold a value: the null-forgiving operator only silences the warning,
        // and .Value throws if it is null. The new member gets today's date as its start and this
        // list's kind, so it matches the EidosMelous filter used for the rows.
        MelosDto melosDto = new MelosDto()
        {
            Id = NewDtoId,
            ErgazomenosId = ErgazomenosId!.Value,
            Apo = DateTime.Now,
            EidosMelous = EidosMelous,
        };

        await this.OnAddItemClicked(melosDto);
    }

    void OnAnapiriaOpenHandler(int MelosId)
    {
        // The id must be stored before the modal opens, because the modal's child fragment passes
        // MelosIdModal.Value to AnapiriaTeknouList.
        MelosIdModal = MelosId;
        IsAnapiriaModalOpen = true;
    }

    void OnSpoudesOpenHandler(int MelosId)
    {
        // Same order as the disability handler: the id first, then the open flag that
        // SpoudesTeknouList's modal reads.
        MelosIdModal = MelosId;
        IsSpoudesModalOpen = true;
    }

    /// <summary>
    /// Copies the child's results into the row that matches MelosIdModal. HasAnapiria becomes true
    /// when at least one disability entry was reported, and the percentage comes from the last
    /// PosostoEnergisAnapiriasCalc callback. These values are not reset between openings, so the
    /// row gets whatever the child last reported.
    /// </summary>
    void OnAnapiriaModalClose()
    {
        CollapsableMelosModel<MelosDto> MelosDto = CollapsableVM.Where(cte => cte.Model.Id == MelosIdModal).FirstOrDefault();
        MelosDto.Model.HasAnapiria = AnapiriaMelousListLength > 0;
        // The null-forgiving operator does not guard anything: .Value throws if the child never
        // reported a percentage.
        MelosDto.PosostoEnergisAnapirias = PosostoEnergisAnapiriasCalculated!.Value;

        // Toggles the flag rather than setting it to false; this handler runs from the modal's
        // close event, so the flag is true at that moment.
        IsAnapiriaModalOpen = !IsAnapiriaModalOpen;
        MelosIdModal = null;
    }

    /// <summary>
    /// Same pattern as the disability close: HasPtyxia is true when the child reported at least one
    /// study entry, and the active-degree list replaces the row's list.
    /// </summary>
    void OnSpoudesModalClose()
    {
        CollapsableMelosModel<MelosDto> MelosDto = CollapsableVM.Where(cte => cte.Model.Id == MelosIdModal).FirstOrDefault();
        MelosDto.Model.HasPtyxia = PtyxiaMelousListLength > 0;
        MelosDto.EnergaPtyxia = EnergaPtyxiaCalculated;
        
        IsSpoudesModalOpen = !IsSpoudesModalOpen;
        MelosIdModal = null;
    }

    /// <summary>
    /// Callback from AnapiriaTeknouList, bound in the modal's child fragment.
    /// </summary>
    public void OnAnapiriaTeknouSubsetLengthChanged(int length)
    {
        AnapiriaMelousListLength = length;
    }

    /// <summary>
    /// Callback from SpoudesTeknouList, bound in the studies modal's child fragment.
    /// </summary>
    public void OnSpoudesTeknouSubsetLengthChanged(int length)
    {
        PtyxiaMelousListLength = length;
    }

    /// <summary>
    /// Callback from AnapiriaTeknouList carrying the active disability percentage, for example 67.5
    /// for sixty-seven and a half percent.
    /// </summary>
    public void PosostoEnergisAnapiriasCalc(decimal posostoAnapirias)
    {
        PosostoEnergisAnapiriasCalculated = posostoAnapirias;
    }

    /// <summary>
    /// Callback from SpoudesTeknouList carrying the active degrees as name and optional end-date
    /// pairs.
    /// </summary>
    public void EnergaPtyxiaCalc(List<Pair<string, DateTime?>> listEnergwnPtyxiwn)
    {
        EnergaPtyxiaCalculated = listEnergwnPtyxiwn;
    }

    /// <summary>
    /// Fetches the percentages for all of the employee's members in one request, then matches them
    /// to rows by member Id.
    /// </summary>
    private async Task _setPosostoEnergisAnapiriasValues()
    {
        PosostoAnapiriaMelosPairList = await AnapiriaMelousHttpService.GetPosostoEnergisAnapiriasTeknouByErgazomenosId(ErgazomenosId!.Value);

        foreach (CollapsableMelosModel<MelosDto> MelosDto in CollapsableVM)
        {
            // When no pair matches a row, FirstOrDefault on a decimal sequence yields 0, so the
            // row's percentage becomes 0 rather than null.
            MelosDto.PosostoEnergisAnapirias = PosostoAnapiriaMelosPairList
                .Where(pat => pat.Key == MelosDto.Model.Id)
                .Select(pat => pat.Value)
                .FirstOrDefault();

            // A percentage of exactly 0, including the no-match case above, marks the member as
            // having no disability.
            MelosDto.Model.HasAnapiria = MelosDto.PosostoEnergisAnapirias != 0m;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Fetches study data for all of the employee's members in one request and matches entries to
    /// rows by MelosId.
    /// </summary>
    private async Task _setPtyxiaMelwn()
    {
        PtyxiaMelwnList = await SpoudiMelousHttpService.GetPtyxiaTeknwnByErgazomenosId(ErgazomenosId!.Value);

        foreach (CollapsableMelosModel<MelosDto> MelosDto in CollapsableVM)
        {
            // When no entry matches, HasEnergaPtyxia falls back to false.
            MelosDto.Model.HasPtyxia = PtyxiaMelwnList
                .Where(pat => pat.MelosId == MelosDto.Model.Id)
                .Select(pat => pat.HasEnergaPtyxia)
                .FirstOrDefault();
            
            // When no entry matches, EnergaPtyxia becomes null; the expanded row checks for null
            // before listing degrees.
            MelosDto.EnergaPtyxia = PtyxiaMelwnList
                .Where(pat => pat.MelosId == MelosDto.Model.Id)
                .Select(pat => pat.EnergaPtyxiaList)
                .FirstOrDefault();
        }
        
        StateHasChanged();
    }

    /// <summary>
    /// Written against RenderTreeBuilder directly. Each sequence number must stay fixed for its
    /// place in the code so the renderer can compare one render with the next. The helpers use
    /// their own ranges: 15–55 for collapsed rows and 56–263 for expanded rows.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "ergazomenos-detail-section oikogeneia-section mb-3");

        builder.OpenElement(2, "h5");
        builder.AddAttribute(3, "class", "taldevel-underlined-panel-header");
        builder.OpenElement(4, "span");
        // The heading text depends on the member kind; a kind that is not listed leaves the span
        // empty.
        switch (EidosMelous)
        {
            case EidosMelous.Tekno:
                builder.AddContent(5, "Τέκνα");
                break;
            case EidosMelous.Sizigos:
                builder.AddContent(6, "Σύζυγοι");
                break;
            case EidosMelous.Allo:
                builder.AddContent(7, "Άλλα Μέλη");
                break;
        }
        builder.CloseElement();
        builder.AddMarkupContent(8, " ");
        builder.OpenComponent<EgButton>(9);
        // The Add button runs OnAddMelosHandler, which builds a new MelosDto and passes it to
        // OnAddItemClicked.
        builder.AddAttribute(10, "OnClickButton", EventCallback.Factory.Create(this, OnAddMelosHandler));
        builder.AddAttribute(11, "ButtonText", "Προσθήκη");
        builder.AddAttribute(12, "ButtonClass", "btn-primary btn-sm ml-auto my-auto");
        builder.AddAttribute(13, "IconClass", "fas fa-plus");
        builder.AddAttribute(14, "IconMargin", "ml-2");
        builder.CloseComponent();
        builder.CloseElement();

        // With a null PageData, the lifted comparison null > 0 is false, so the empty message
        // shows just as it does for an empty page.
        if (PageData?.Count > 0)
        {
            foreach (CollapsableMelosModel<MelosDto> melosErgazomenouDto in PageData)
            {
                // A row renders collapsed only when both its own flag and IsCollapsableList are
                // true. In a list that cannot collapse, every row renders expanded.
                if (melosErgazomenouDto.IsCollapsed && IsCollapsableList)
                {
                    BuildCollapsedMelos(builder, melosErgazomenouDto);
                }
                else
                {
                    BuildExpandedMelos(builder, melosErgazomenouDto);
                }
            }
        }
        else
        {
            builder.AddMarkupContent(264, "<div class=\"row\"><small class=\"col-12 text-warning text-center w-100 my-1\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχουν Στοιχεία\r\n            </small></div>");
        }

        if (IsPagedList)
        {
            builder.OpenComponent<TelerikPager>(265);
            builder.AddAttribute(266, "Class", "mx-2");
            // The total is the filtered row count, not meloiErgazomenou.Count, so the pager counts
            // only members of this kind.
            builder.AddAttribute(267, "Total", CollapsableVM.Count);
            builder.AddAttribute(268, "PageSize", PageSize);
            builder.AddAttribute(269, "Page", Page);
            builder.AddAttribute(270, "PageChanged", EventCallback.Factory.Create<int>(this, (int page) => OnPageChanged(page)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The modal is always in the tree and IsOpen decides whether it shows. Its child fragment
        // reads MelosIdModal.Value and ErgazomenosId.Value, which throw if either is null when the
        // fragment renders.
        builder.OpenComponent<Modal>(272);
        builder.AddAttribute(273, "FixedWidth", "90%");
        builder.AddAttribute(274, "Title", "Αναπηρίες Τέκνου");
        builder.AddAttribute(275, "IsOpen", IsAnapiriaModalOpen);
        // Closing the modal runs OnAnapiriaModalClose, which copies the results reported through
        // the two callbacks below into the row.
        builder.AddAttribute(276, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnAnapiriaModalClose));
        builder.AddAttribute(277, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<AnapiriaTeknouList>(278);
            childBuilder.AddAttribute(279, "OnSubsetLengthChanged", EventCallback.Factory.Create<int>(this, OnAnapiriaTeknouSubsetLengthChanged));
            childBuilder.AddAttribute(280, "PosostoEnergisAnapiriasCalc", EventCallback.Factory.Create<decimal>(this, PosostoEnergisAnapiriasCalc));
            childBuilder.AddAttribute(281, "MelosId", MelosIdModal.Value);
            childBuilder.AddAttribute(282, "ErgazomenosId", ErgazomenosId.Value);
            childBuilder.AddAttribute(283, "Eggrafa", EggrafaTeknon);
            // Document changes from the child are passed straight up to the parent through
            // OnEggrafaErgazomenouChange.
            childBuilder.AddAttribute(284, "OnEggrafaErgazomenouChanged", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChange.InvokeAsync(lst)));
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Same structure as the disability modal, but for studies. Its results flow through
        // OnSpoudesTeknouSubsetLengthChanged and EnergaPtyxiaCalc into OnSpoudesModalClose.
        builder.OpenComponent<Modal>(286);
        builder.AddAttribute(287, "WindowSize", "lg");
        builder.AddAttribute(288, "Title", "Σπουδές Τέκνου");
        builder.AddAttribute(289, "IsOpen", IsSpoudesModalOpen);
        builder.AddAttribute(290, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnSpoudesModalClose));
        builder.AddAttribute(291, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<SpoudesTeknouList>(292);
            childBuilder.AddAttribute(293, "OnSubsetLengthChanged", EventCallback.Factory.Create<int>(this, OnSpoudesTeknouSubsetLengthChanged));
            childBuilder.AddAttribute(294, "EnergaPtyxiaCalc", EventCallback.Factory.Create<List<Pair<string, DateTime?>>>(this, EnergaPtyxiaCalc));
            childBuilder.AddAttribute(295, "MelosId", MelosIdModal.Value);
            childBuilder.AddAttribute(296, "ErgazomenosId", ErgazomenosId.Value);
            childBuilder.AddAttribute(297, "Eggrafa", EggrafaTeknon);
            childBuilder.AddAttribute(298, "OnEggrafaErgazomenouChanged", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChange.InvokeAsync(lst)));
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // The dialog shows while IdToDelete has a value, which the trash button in an expanded row
        // sets. Confirming runs DeleteEntity, and cancelling clears IdToDelete so the dialog
        // hides.
        builder.OpenComponent<ConfirmationDialog>(300);
        builder.AddAttribute(301, "OnConfirm", EventCallback.Factory.Create(this, DeleteEntity));
        builder.AddAttribute(302, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(303, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(304, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Τέκνο;");
        builder.AddAttribute(305, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Read-only summary line for one member. A click anywhere on the line flips IsCollapsed, which
    /// swaps the line for the expanded form on the next render.
    /// </summary>
    private void BuildCollapsedMelos(RenderTreeBuilder builder, CollapsableMelosModel<MelosDto> melosErgazomenouDto)
    {
        MelosDto melos = melosErgazomenouDto.Model;

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "d-flex taldevel-list-item collapsed mx-2 p-1 mb-2");
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => melosErgazomenouDto.IsCollapsed = !melosErgazomenouDto.IsCollapsed));

        builder.OpenElement(18, "span");
        builder.AddAttribute(19, "class", "mr-2");
        builder.AddMarkupContent(20, "<b>Όνομα:</b> ");
        builder.AddContent(21, melos.Onoma);
        builder.CloseElement();
        builder.AddMarkupContent(22, " ");

        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "mr-2");
        builder.AddMarkupContent(25, "<b>Επώνυμο:</b> ");
        builder.AddContent(26, melos.Eponimo);
        builder.CloseElement();

        // Gender, birth date and end date are each left out when null, while the start date is
        // non-nullable and always shown.
        if (melos.Fylo.HasValue)
        {
            builder.OpenElement(27, "span");
            builder.AddAttribute(28, "class", "mr-2");
            builder.AddMarkupContent(29, "<b>Φύλο:</b> ");
            builder.AddContent(30, EnumHelper.GetDescription<Fylo>(melos.Fylo.Value));
            builder.CloseElement();
        }

        if (melos.ImerominiaGennisis.HasValue)
        {
            builder.OpenElement(31, "span");
            builder.AddAttribute(32, "class", "mr-2");
            builder.AddMarkupContent(33, "<b>Ημ. Γέννησης:</b> ");
            builder.AddContent(34, melos.ImerominiaGennisis.Value.ToShortDateString());
            builder.CloseElement();
        }

        builder.OpenElement(35, "span");
        builder.AddAttribute(36, "class", "mr-2");
        builder.AddMarkupContent(37, "<b>Ημ. Από:</b> ");
        builder.AddContent(38, melos.Apo.ToShortDateString());
        builder.CloseElement();

        if (melos.Eos.HasValue)
        {
            builder.OpenElement(39, "span");
            builder.AddAttribute(40, "class", "mr-2");
            builder.AddMarkupContent(41, "<b>Ημ. Έως:</b> ");
            builder.AddContent(42, melos.Eos.Value.ToShortDateString());
            builder.CloseElement();
        }
        builder.AddMarkupContent(43, "<br> ");

        // The percentage suffix appears only for a non-null, non-zero value; a loaded row with no
        // percentage holds 0 and shows no suffix.
        bool hasPosostoAnapirias = melosErgazomenouDto.PosostoEnergisAnapirias.HasValue && melosErgazomenouDto.PosostoEnergisAnapirias.Value != 0m;
        builder.OpenElement(44, "span");
        builder.AddAttribute(45, "class", "mr-2");
        builder.AddMarkupContent(46, "<b>Έχει Αναπηρία:</b> ");
        builder.AddContent(47, melos.HasAnapiria ? "Ναι" : "Όχι");
        // The P2 format multiplies by 100, so the stored percentage is divided by 100 first. For
        // example, 67.5 becomes 0.675, which prints as 67.50% with the culture's percent layout,
        // followed by a full stop.
        builder.AddContent(48, hasPosostoAnapirias
            ? " (Ποσοστό Ενεργής Αναπηρίας: " + string.Format("{0:P2}.", melosErgazomenouDto.PosostoEnergisAnapirias.Value / 100m) + ")"
            : "");
        builder.CloseElement();
        builder.AddMarkupContent(49, " ");

        builder.OpenElement(50, "span");
        builder.AddAttribute(51, "class", "mr-2");
        builder.AddMarkupContent(52, "<b>Έχει Σπουδές:</b> ");
        builder.AddContent(53, melos.HasPtyxia ? "Ναι" : "Όχι");
        builder.CloseElement();
        builder.AddMarkupContent(54, " ");
        builder.AddMarkupContent(55, "<span class=\"ml-auto mr-1\"><i class=\"fa fa-chevron-down\"></i></span>");

        builder.CloseElement();
    }

    /// <summary>
    /// Edit form for one member. Every input writes straight into melos, the same MelosDto object
    /// the row model and InitialList hold, so edits need no separate save step in this component.
    /// </summary>
    private void BuildExpandedMelos(RenderTreeBuilder builder, CollapsableMelosModel<MelosDto> melosErgazomenouDto)
    {
        MelosDto melos = melosErgazomenouDto.Model;

        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "row taldevel-list-item mx-2 p-1 mb-2");

        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "col-11 row mb-1");

        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "col-3 mb-1");
        builder.AddMarkupContent(62, "<label>Όνομα</label> ");
        builder.OpenElement(63, "input");
        builder.AddAttribute(64, "type", "text");
        builder.AddAttribute(65, "class", "form-control");
        builder.AddAttribute(66, "value", BindConverter.FormatValue(melos.Onoma));
        // This is the expansion of a two-way binding. The value is formatted for display, the
        // binder writes the text back on change, and SetUpdatesAttributeName lets the renderer
        // treat the browser's edited value as current.
        builder.AddAttribute(67, "onchange", EventCallback.Factory.CreateBinder(this, value => melos.Onoma = value, melos.Onoma));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(68, " ");

        builder.OpenElement(69, "div");
        builder.AddAttribute(70, "class", "col-3 mb-1");
        builder.AddMarkupContent(71, "<label>Επώνυμο</label> ");
        builder.OpenElement(72, "input");
        builder.AddAttribute(73, "type", "text");
        builder.AddAttribute(74, "class", "form-control");
        builder.AddAttribute(75, "value", BindConverter.FormatValue(melos.Eponimo));
        builder.AddAttribute(76, "onchange", EventCallback.Factory.CreateBinder(this, value => melos.Eponimo = value, melos.Eponimo));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        // The gender picker appears only after a gender lookup exists. OnInitializedAsync fills
        // one from the enum when the parent sends none.
        if (Fyla != null)
        {
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "col-2 mb-1");
            builder.AddMarkupContent(79, "<label>Φύλο</label> ");
            // The Fylo? value type lets the picker hold no selection. ValueExpression names the
            // bound model property for the component's field identification.
            builder.OpenComponent<TelerikComboBox<Pair<Fylo, string>, Fylo?>>(80);
            builder.AddAttribute(81, "Class", "w-100");
            builder.AddAttribute(82, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(83, "Data", FylaEnumList);
            builder.AddAttribute(84, "TextField", "Value");
            builder.AddAttribute(85, "ValueField", "Key");
            builder.AddAttribute(86, "Placeholder", "Επιλογή...");
            // Unlike the identity-type and country pickers, the gender picker has no clear button,
            // so a chosen gender can be changed but not cleared from here.
            builder.AddAttribute(87, "ClearButton", false);
            builder.AddAttribute(88, "Filterable", true);
            builder.AddAttribute(89, "Value", melos.Fylo);
            builder.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<Fylo?>(this, (Fylo? value) => melos.Fylo = value));
            builder.AddAttribute(91, "ValueExpression", (Expression<Func<Fylo?>>)(() => melosErgazomenouDto.Model.Fylo));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "col-2 mb-1");
        builder.AddMarkupContent(94, "<label>Ημ. Γέννησης</label> ");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(95);
        builder.AddAttribute(96, "Class", "form-control");
        builder.AddAttribute(97, "Value", melos.ImerominiaGennisis);
        builder.AddAttribute(98, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => melos.ImerominiaGennisis = value));
        builder.AddAttribute(99, "ValueExpression", (Expression<Func<DateTime?>>)(() => melosErgazomenouDto.Model.ImerominiaGennisis));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(100, " ");

        builder.OpenElement(101, "div");
        builder.AddAttribute(102, "class", "col-2 mb-1");
        builder.AddMarkupContent(103, "<label>ΑΜΚΑ</label> ");
        builder.OpenElement(104, "input");
        builder.AddAttribute(105, "type", "text");
        builder.AddAttribute(106, "class", "form-control");
        builder.AddAttribute(107, "value", BindConverter.FormatValue(melos.Amka));
        builder.AddAttribute(108, "onchange", EventCallback.Factory.CreateBinder(this, value => melos.Amka = value, melos.Amka));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(109, " ");

        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "col-3 mb-1");
        builder.AddMarkupContent(112, "<label>Είδος Ταυτότητας</label> ");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(113);
        builder.AddAttribute(114, "Class", "w-100");
        builder.AddAttribute(115, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(116, "Data", EidiTaftotitas);
        builder.AddAttribute(117, "TextField", "Value");
        builder.AddAttribute(118, "ValueField", "Key");
        builder.AddAttribute(119, "Placeholder", "Επιλογή...");
        builder.AddAttribute(120, "ClearButton", true);
        builder.AddAttribute(121, "Filterable", true);
        builder.AddAttribute(122, "Value", melos.EidosTaftotitasId);
        builder.AddAttribute(123, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => melos.EidosTaftotitasId = value));
        builder.AddAttribute(124, "ValueExpression", (Expression<Func<int?>>)(() => melosErgazomenouDto.Model.EidosTaftotitasId));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(125, " ");

        builder.OpenElement(126, "div");
        builder.AddAttribute(127, "class", "col-3 mb-1");
        builder.AddMarkupContent(128, "<label>Αριθμός Ταυτότητας</label> ");
        builder.OpenElement(129, "input");
        builder.AddAttribute(130, "type", "text");
        builder.AddAttribute(131, "class", "form-control");
        builder.AddAttribute(132, "value", BindConverter.FormatValue(melos.ArithmosTaftotitas));
        builder.AddAttribute(133, "onchange", EventCallback.Factory.CreateBinder(this, value => melos.ArithmosTaftotitas = value, melos.ArithmosTaftotitas));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(134, " ");

        builder.OpenElement(135, "div");
        builder.AddAttribute(136, "class", "col-2 mb-1");
        builder.AddMarkupContent(137, "<label>Χώρα</label> ");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(138);
        builder.AddAttribute(139, "Class", "w-100");
        builder.AddAttribute(140, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(141, "Data", Chores);
        builder.AddAttribute(142, "TextField", "Value");
        builder.AddAttribute(143, "ValueField", "Key");
        builder.AddAttribute(144, "Placeholder", "Επιλογή...");
        builder.AddAttribute(145, "ClearButton", true);
        builder.AddAttribute(146, "Filterable", true);
        builder.AddAttribute(147, "Value", melos.ChoraId);
        builder.AddAttribute(148, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => melos.ChoraId = value));
        builder.AddAttribute(149, "ValueExpression", (Expression<Func<int?>>)(() => melosErgazomenouDto.Model.ChoraId));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(150, " ");

        builder.OpenElement(151, "div");
        builder.AddAttribute(152, "class", "col-2 mb-1");
        builder.AddMarkupContent(153, "<label>Ημ. Από</label>");
        // When a birth date is known, the start-date picker uses it as its minimum. The two
        // branches have distinct sequence numbers because they render different attribute sets.
        if (melos.ImerominiaGennisis.HasValue)
        {
            builder.OpenComponent<TelerikDatePicker<DateTime>>(154);
            builder.AddAttribute(155, "Class", "form-control");
            builder.AddAttribute(156, "Min", melos.ImerominiaGennisis.Value);
            builder.AddAttribute(157, "Value", melos.Apo);
            builder.AddAttribute(158, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => melos.Apo = value));
            builder.AddAttribute(159, "ValueExpression", (Expression<Func<DateTime>>)(() => melosErgazomenouDto.Model.Apo));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<TelerikDatePicker<DateTime>>(160);
            builder.AddAttribute(161, "Class", "form-control");
            builder.AddAttribute(162, "Value", melos.Apo);
            builder.AddAttribute(163, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => melos.Apo = value));
            builder.AddAttribute(164, "ValueExpression", (Expression<Func<DateTime>>)(() => melosErgazomenouDto.Model.Apo));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(165, " ");

        builder.OpenElement(166, "div");
        builder.AddAttribute(167, "class", "col-2 mb-1");
        builder.AddMarkupContent(168, "<label>Ημ. Έως</label> ");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(169);
        builder.AddAttribute(170, "Class", "form-control");
        builder.AddAttribute(171, "Value", melos.Eos);
        builder.AddAttribute(172, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => melos.Eos = value));
        builder.AddAttribute(173, "ValueExpression", (Expression<Func<DateTime?>>)(() => melosErgazomenouDto.Model.Eos));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(174, " ");

        builder.OpenElement(175, "div");
        builder.AddAttribute(176, "class", "col-md-2 mt-3 d-flex flex-column align-items-center");
        // The secondary-education extension option stays in the markup for every kind but is
        // hidden unless the member is a child.
        builder.AddAttribute(177, "hidden", melos.EidosMelous != EidosMelous.Tekno);
        builder.OpenElement(178, "div");
        builder.AddAttribute(179, "class", "col-12");
        builder.AddMarkupContent(180, "<label>Παράταση δευτεροβάθμιας</label> ");
        builder.OpenComponent<TelerikCheckBox<bool>>(181);
        builder.AddAttribute(182, "Value", melos.ParatasiLixisDefterovathmiasEkpaidefsis);
        builder.AddAttribute(183, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => melos.ParatasiLixisDefterovathmiasEkpaidefsis = value));
        builder.AddAttribute(184, "ValueExpression", (Expression<Func<bool>>)(() => melosErgazomenouDto.Model.ParatasiLixisDefterovathmiasEkpaidefsis));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(185, " ");

        builder.OpenElement(186, "div");
        builder.AddAttribute(187, "class", "col-md-2 mt-3 d-flex flex-column align-items-center");
        builder.OpenElement(188, "div");
        builder.AddAttribute(189, "class", "col-12");
        builder.AddMarkupContent(190, "<label>Προστατευόμενο Μέλος</label> ");
        builder.OpenComponent<TelerikCheckBox<bool>>(191);
        builder.AddAttribute(192, "Id", "ProstatevomenoMelos");
        builder.AddAttribute(193, "Value", melos.ProstatevomenoMelos);
        builder.AddAttribute(194, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => melos.ProstatevomenoMelos = value));
        builder.AddAttribute(195, "ValueExpression", (Expression<Func<bool>>)(() => melosErgazomenouDto.Model.ProstatevomenoMelos));
        builder.CloseComponent();
        // The allowance end date is shown only for children with a date set, in dd/MM/yyyy form.
        if (melos.EidosMelous == EidosMelous.Tekno && melos.ImerominiaLixisEpidomatosEnilikiosis.HasValue)
        {
            builder.OpenElement(196, "small");
            builder.AddAttribute(197, "class", "d-block");
            builder.OpenElement(198, "i");
            builder.AddMarkupContent(199, "<i class=\"fas fa-info-circle text-info mr-1\"></i>Λήξη Επιδόματος Ενηλικίωσης: ");
            builder.AddContent(200, melos.ImerominiaLixisEpidomatosEnilikiosis.Value.ToString("dd/MM/yyyy"));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(201, " ");

        builder.OpenElement(202, "div");
        builder.AddAttribute(203, "class", "col-md-2 mt-3 d-flex flex-column align-items-center");
        builder.OpenElement(204, "div");
        builder.AddAttribute(205, "class", "col-12");
        builder.AddMarkupContent(206, "<label>Δικαστικός Συμπαραστάτης Μέλους</label> ");
        builder.OpenComponent<TelerikCheckBox<bool>>(207);
        builder.AddAttribute(208, "Value", melos.DikastikosSymparastatis);
        builder.AddAttribute(209, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => melos.DikastikosSymparastatis = value));
        builder.AddAttribute(210, "ValueExpression", (Expression<Func<bool>>)(() => melosErgazomenouDto.Model.DikastikosSymparastatis));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(211, " ");

        builder.OpenElement(212, "div");
        builder.AddAttribute(213, "class", "col-3 d-flex align-items-end");
        // Same rule as the collapsed line: a zero or null percentage shows no percentage text. The
        // missing second line is balanced by the mb-2 spacing class.
        bool hasPosostoAnapirias = melosErgazomenouDto.PosostoEnergisAnapirias.HasValue && melosErgazomenouDto.PosostoEnergisAnapirias.Value != 0m;
        builder.OpenElement(214, "span");
        builder.AddAttribute(215, "class", !hasPosostoAnapirias ? "mb-2" : "");
        builder.AddMarkupContent(216, " Έχει Αναπηρία: ");
        builder.AddContent(217, melos.HasAnapiria ? "Ναι" : "Όχι");
        builder.AddMarkupContent(218, " <br> ");
        builder.AddContent(219, hasPosostoAnapirias
            ? "Ποσοστό Ενεργής Αναπηρίας: " + string.Format("{0:P2}.", melosErgazomenouDto.PosostoEnergisAnapirias.Value / 100m)
            : "");
        builder.CloseElement();
        // The disability edit button appears only for members with a positive Id, which is the
        // case the modal's child list is given through MelosIdModal.
        if (melos.Id > 0)
        {
            builder.OpenElement(220, "button");
            builder.AddAttribute(221, "class", "btn btn-primary btn-sm mb-1 ml-2");
            builder.AddAttribute(222, "type", "button");
            builder.AddAttribute(223, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnAnapiriaOpenHandler(melos.Id)));
            builder.AddMarkupContent(224, "<i class=\"fas fa-edit\"></i>");
            builder.CloseElement();
        }
        builder.CloseElement();

        // A null list and an empty list both count as having no active degrees.
        bool hasEnergaPtyxia = melosErgazomenouDto.EnergaPtyxia != null && melosErgazomenouDto.EnergaPtyxia.Any();
        builder.OpenElement(225, "div");
        builder.AddAttribute(226, "class", "col-3 d-flex align-items-end");
        builder.OpenElement(227, "span");
        builder.AddAttribute(228, "class", !hasEnergaPtyxia ? "mb-2" : "");
        builder.AddMarkupContent(229, " Σπουδάζει: ");
        builder.AddContent(230, melos.HasPtyxia ? "Ναι" : "Όχι");
        builder.AddMarkupContent(231, " <br>");
        if (hasEnergaPtyxia)
        {
            foreach (Pair<string, DateTime?> ptyxio in melosErgazomenouDto.EnergaPtyxia)
            {
                builder.OpenElement(232, "span");
                builder.AddContent(233, ptyxio.Key);
                builder.AddContent(234, " ");
                // The end date is appended only when present, for example a degree name followed
                // by " - Έως: " and the short date.
                builder.AddContent(235, ptyxio.Value.HasValue ? " - Έως: " + ptyxio.Value.Value.ToShortDateString() : "");
                builder.CloseElement();
                builder.AddMarkupContent(236, " <br>");
            }
        }
        builder.CloseElement();
        if (melos.Id > 0)
        {
            builder.OpenElement(237, "button");
            builder.AddAttribute(238, "class", "btn btn-primary btn-sm mb-1 ml-2");
            builder.AddAttribute(239, "type", "button");
            builder.AddAttribute(240, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSpoudesOpenHandler(melos.Id)));
            builder.AddMarkupContent(241, "<i class=\"fas fa-edit\"></i>");
            builder.CloseElement();
        }
        builder.CloseElement();

        // The document upload appears only for members with a positive Id, which it uses as the
        // DMS domain-type id that the upload is filed under. It receives the same filtered
        // EggrafaTeknon list as the modals.
        if (melos.Id > 0)
        {
            builder.OpenComponent<UploadEggrafa>(242);
            builder.AddAttribute(243, "Class", "col-3 d-flex flex-column mt-1");
            builder.AddAttribute(244, "ButtonsClass", "d-flex flex-wrap align-items-start");
            builder.AddAttribute(245, "ErgazomenosId", ErgazomenosId.Value);
            builder.AddAttribute(246, "DmsDomainTypeId", (int?)melos.Id);
            builder.AddAttribute(247, "DmsDomainTypeName", "EggrafaMelous");
            builder.AddAttribute(248, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.EggrafaMelous.Name);
            builder.AddAttribute(249, "Eggrafa", EggrafaTeknon);
            builder.AddAttribute(250, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
            builder.AddAttribute(251, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChange.InvokeAsync(lst)));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(252, " ");

        builder.OpenElement(253, "div");
        builder.AddAttribute(254, "class", "col-1 d-flex align-items-center justify-content-center");
        builder.OpenElement(255, "button");
        builder.AddAttribute(256, "class", "btn btn-primary btn-danger mx-2 mt-2");
        builder.AddAttribute(257, "type", "button");
        // Sets IdToDelete, which makes the ConfirmationDialog visible on the next render; no
        // deletion happens until the user confirms.
        builder.AddAttribute(258, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = melos.Id));
        builder.AddMarkupContent(259, "<i class=\"fas fa-trash-alt\"></i>");
        builder.CloseElement();
        builder.CloseElement();

        // The collapse chevron appears only in a collapsable list. It flips the same IsCollapsed
        // flag that the collapsed line's click handler flips.
        if (IsCollapsableList)
        {
            builder.OpenElement(260, "span");
            builder.AddAttribute(261, "class", "collapse-button");
            builder.AddAttribute(262, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => melosErgazomenouDto.IsCollapsed = !melosErgazomenouDto.IsCollapsed));
            builder.AddMarkupContent(263, "<i class=\"fa fa-chevron-up\"></i>");
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
