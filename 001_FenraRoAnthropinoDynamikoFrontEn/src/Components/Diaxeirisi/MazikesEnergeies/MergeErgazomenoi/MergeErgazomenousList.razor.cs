/*
 * Lets the user pick a merge mode and its options, starts a server-side employee search over
 * SignalR, shows progress while updates arrive, and then lists the results a page at a time. On
 * initialization it builds the two dropdown dictionaries, joins a SignalR group and subscribes to
 * the progress event; DisposeAsync undoes both. Clicking search clears Model and asks the service
 * to start. Each progress update then replaces YpologismosProgress, and either moves the found
 * employees into Model or, on a stopping error, shows a toast and clears both. The render shows
 * the progress bar while progress exists and Model is null, and shows the results card whenever
 * Model is set.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Sotsera.Blazor.Toaster;
using Sotsera.Blazor.Toaster.Core.Models;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi;

[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MergeErgazomenous")]
public class MergeErgazomenousList : ComponentBase, IAsyncDisposable
{
    [Inject] public MazikesEnergeiesMisthodosiasHttpService MazikesEnergeiesMisthodosiasHttpService { get; set; }
    [Inject] public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
    [Inject] public IToaster _toaster { get; set; }
    /// <summary>
    /// A single instance is bound to every control and sent as-is when a search starts, so the
    /// chosen options persist across searches.
    /// </summary>
    public MergeErgazomenousRequest Request { get; set; } = new MergeErgazomenousRequest();
    /// <summary>
    /// Null means no search is in progress, which shows the search button and hides the progress
    /// bar; a non-null value is always the latest update received.
    /// </summary>
    public MergeErgazomenoiProgressDto YpologismosProgress { get; set; }
    /// <summary>
    /// Null until a search completes with a result list, and reset to null when a new search starts
    /// or fails; PageData dereferences it, so it is only read inside the Model != null branch of
    /// the render.
    /// </summary>
    public List<MergeErgazomenosListDto> Model { get; set; }
    public int PageSize { get; set; } = 10;
    public int Page { get; set; } = 1;

    public List<MergeErgazomenosListDto> PageData
    {
        get
        {
            // Page is 1-based, so with Page 3 and PageSize 10 it skips 20 items and takes items 21
            // to 30; the last page can hold fewer than PageSize.
            return Model.Skip((Page - 1) * PageSize).Take(PageSize).ToList();
        }
    }
    

    /// <summary>
    /// Both dictionaries feed combo boxes whose Key is the bound value and whose Value is the shown
    /// text.
    /// </summary>
    public Dictionary<TroposLeitourgias, string> TropoiLeitourgias { get; set; }
    public Dictionary<TroposLeitourgiasStoicheiaMitroon, string> TropoiLeitourgiasStoicheiaMitroon { get; set; }

    public int ProgressBarValue
    {
        get
        {
            // Guards the division below when the total is still zero or unknown.
            if (YpologismosProgress.SynoloErgazomenon <= 0)
            {
                return 0;
            }
            // Integer percentage, multiplied before dividing so small ratios do not truncate to
            // zero: 37 of 120 gives 3700 / 120 = 30. It dereferences YpologismosProgress, so it is
            // only read while the progress bar is rendered.
            return YpologismosProgress.YpologismenoiErgazomenoi * 100 / YpologismosProgress.SynoloErgazomenon;
        }
    }

    public bool IsAnazitisiButtonVisible
    {
        get
        {
            // Hidden while a search is running, and for any mode other than these two, since only
            // they have a search flow here.
            return YpologismosProgress == null && (Request.TroposLeitourgias is TroposLeitourgias.ElegxosStoixeioiMitroon or TroposLeitourgias.Tautotites);
        }
    }
    
    protected override async Task OnInitializedAsync()
    {
        TropoiLeitourgias = EnumHelper.GetDescriptionsEnum<TroposLeitourgias>();
        TropoiLeitourgiasStoicheiaMitroon = EnumHelper.GetDescriptionsEnum<TroposLeitourgiasStoicheiaMitroon>();
        // Subscribing during initialization attaches the handler before the button can start a
        // search, so no early update is missed.
        await registerToSignalR();
    }

    public async Task OnAnazitisiClicked()
    {
        // Clearing Model hides any previous results. The progress bar appears only once the first
        // update sets YpologismosProgress.
        Model = null;
        await MisthodosiaSignalrService.StartGetMergeErgazomenousAsync(Request);
        StateHasChanged();
    }

    /// <summary>
    /// Runs for every progress event the service raises for this group; each call fully replaces
    /// the previous progress state.
    /// </summary>
    private void GetErgazomenousForMergeProgressed(object? sender, MergeErgazomenoiProgressDto e)
    {
        YpologismosProgress = e;
        // Completion counts only when a list came back. A completed update with a null list keeps
        // the progress bar on screen, marked as finished, instead of showing results.
        if (YpologismosProgress.YpologismosCompleted && YpologismosProgress.Ergazomenoi != null)
        {
            Model = YpologismosProgress.Ergazomenoi;
            // Nulling progress hides the bar and brings the search button back for the next
            // search.
            YpologismosProgress = null;
        }
        else if (YpologismosProgress.HasStoppingError)
        {
            // On an error the message is shown as a toast, and both state fields are cleared so
            // neither the bar nor stale results remain.
            _toaster.Error(YpologismosProgress.StoppingError);
            Model = null;
            YpologismosProgress = null;
        }
        StateHasChanged();
    }

    private async Task registerToSignalR()
    {
        // The group name must match the one left in DisposeAsync, or this circuit would keep
        // receiving updates after the page is gone.
        await MisthodosiaSignalrService.JoinGroupAsync("pub_get_merge_ergazomenous");
        MisthodosiaSignalrService.OnGetMergeErgazomenousProgressed += GetErgazomenousForMergeProgressed;
    }
    
    public async ValueTask DisposeAsync()
    {
        await MisthodosiaSignalrService.LeaveGroupAsync("pub_get_merge_ergazomenous");
        // Unsubscribing stops the service from calling back into a disposed component.
        MisthodosiaSignalrService.OnGetMergeErgazomenousProgressed -= GetErgazomenousForMergeProgressed;
    }

    /// <summary>
    /// The render tree is written by hand. Each sequence number is fixed to one source position,
    /// including inside conditional branches, so Blazor's diff can match frames between renders;
    /// new elements need new, unused numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Συγχώνευση Εργαζομένων - Παράμετροι Ενέργειας</h4></div>\r\n    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "row mb-2");

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "form-group col-md-4 mb-2 d-flex flex-column");
        builder.AddMarkupContent(9, "<label>Τρόπος Λειτουργίας</label>\r\n                ");
        builder.OpenComponent<TelerikComboBox<KeyValuePair<TroposLeitourgias, string>, TroposLeitourgias>>(10);
        builder.AddAttribute(11, "Class", "w-100");
        builder.AddAttribute(12, "Data", TropoiLeitourgias);
        builder.AddAttribute(13, "ValueField", "Key");
        builder.AddAttribute(14, "TextField", "Value");
        builder.AddAttribute(15, "Placeholder", "Επιλογή...");
        builder.AddAttribute(16, "Value", Request.TroposLeitourgias);
        // Value, ValueChanged and ValueExpression together form a two-way binding. The callback is
        // created with this as receiver, so the page re-renders after the write, and the option
        // column below switches with the new mode.
        builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<TroposLeitourgias>(this, value => Request.TroposLeitourgias = value));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<TroposLeitourgias>>)(() => Request.TroposLeitourgias));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(19, "\r\n            ");

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "col-md-4 form-group d-flex flex-column");
        builder.AddMarkupContent(22, "<label>Αναζήτηση Μόνο σε Ενεργούς Εργαζομένους</label>\r\n                ");
        builder.OpenComponent<TelerikSwitch<bool>>(23);
        builder.AddAttribute(24, "OnLabel", "Nαι");
        builder.AddAttribute(25, "OffLabel", "Oχι");
        builder.AddAttribute(26, "Value", Request.MonoEnergous);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Request.MonoEnergous = value));
        builder.AddAttribute(28, "ValueExpression", (Expression<Func<bool>>)(() => Request.MonoEnergous));
        builder.CloseComponent();
        builder.CloseElement();

        // The third column depends on the mode: a patronymic switch for one mode, a second combo
        // box for the other, and nothing otherwise.
        if (Request.TroposLeitourgias == TroposLeitourgias.ElegxosStoixeioiMitroon)
        {
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-md-4 form-group d-flex flex-column");
            builder.AddMarkupContent(31, "<label>Σύγκριση και με Πατρώνυμο</label>\r\n                    ");
            builder.OpenComponent<TelerikSwitch<bool>>(32);
            builder.AddAttribute(33, "OnLabel", "Nαι");
            builder.AddAttribute(34, "OffLabel", "Oχι");
            builder.AddAttribute(35, "Value", Request.KaiPatronimo);
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Request.KaiPatronimo = value));
            builder.AddAttribute(37, "ValueExpression", (Expression<Func<bool>>)(() => Request.KaiPatronimo));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else if (Request.TroposLeitourgias == TroposLeitourgias.Tautotites)
        {
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "col-md-4 form-group d-flex flex-column");
            builder.AddMarkupContent(40, "<label>Έλεγχος με</label>\r\n                    ");
            builder.OpenComponent<TelerikComboBox<KeyValuePair<TroposLeitourgiasStoicheiaMitroon, string>, TroposLeitourgiasStoicheiaMitroon>>(41);
            builder.AddAttribute(42, "Class", "w-100");
            builder.AddAttribute(43, "Data", TropoiLeitourgiasStoicheiaMitroon);
            builder.AddAttribute(44, "ValueField", "Key");
            builder.AddAttribute(45, "TextField", "Value");
            builder.AddAttribute(46, "Placeholder", "Επιλογή...");
            builder.AddAttribute(47, "Value", Request.TroposLeitourgiasStoicheiaMitroon);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<TroposLeitourgiasStoicheiaMitroon>(this, value => Request.TroposLeitourgiasStoicheiaMitroon = value));
            builder.AddAttribute(49, "ValueExpression", (Expression<Func<TroposLeitourgiasStoicheiaMitroon>>)(() => Request.TroposLeitourgiasStoicheiaMitroon));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "w-100 d-flex justify-content-center align-items-center mt-2");
        // The button's container is always emitted, so the layout keeps its spacing even when the
        // button is hidden.
        if (IsAnazitisiButtonVisible)
        {
            builder.OpenElement(52, "button");
            builder.AddAttribute(53, "type", "button");
            builder.AddAttribute(54, "class", "btn btn-primary");
            builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAnazitisiClicked));
            builder.AddMarkupContent(56, "\r\n                        Αναζήτηση Εργαζομένων\r\n                    ");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Both conditions are needed. Once results arrive, Model is set and progress is nulled, so
        // the bar gives way to the results card.
        if (YpologismosProgress != null && Model == null)
        {
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(59);
            builder.AddAttribute(60, "Value", ProgressBarValue);
            // HasFinished and HasError come from the current update. The success path nulls
            // progress and the error path nulls it after the toast, so these flags only show while
            // a finished update without a list keeps the bar on screen.
            builder.AddAttribute(61, "HasFinished", YpologismosProgress.YpologismosCompleted);
            builder.AddAttribute(62, "HasError", YpologismosProgress.HasStoppingError);
            builder.AddAttribute(63, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.AddMarkupContent(64, "\r\n                Άντληση Εργαζομένων\r\n            ");
            }));
            // The fragment reads YpologismosProgress when it renders, not when it is created, so
            // it always shows the latest counts.
            builder.AddAttribute(65, "InfoTemplate", (RenderFragment)(info =>
            {
                info.AddMarkupContent(66, "<span style=\"font-weight:normal\">Έχουν βρεθεί </span>\r\n                ");
                info.OpenElement(67, "span");
                info.AddAttribute(68, "style", "font-weight:bold");
                info.AddContent(69, YpologismosProgress.YpologismenoiErgazomenoi);
                info.CloseElement();
                info.AddMarkupContent(70, "\r\n                ");
                info.AddMarkupContent(71, "<span style=\"font-weight:normal\"> από </span>\r\n                ");
                info.OpenElement(72, "span");
                info.AddAttribute(73, "style", "font-weight:bold");
                info.AddContent(74, YpologismosProgress.SynoloErgazomenon);
                info.CloseElement();
                // The remaining time is shown only when at least one part is positive, so an
                // update with zero minutes and zero seconds omits it.
                if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                {
                    info.OpenElement(75, "span");
                    info.AddAttribute(76, "class", "ml-2");
                    info.AddMarkupContent(77, "Χρόνος που απομένει: Λεπτά: ");
                    info.AddContent(78, YpologismosProgress.YpoloipomenosXronosLepta);
                    info.AddMarkupContent(79, " Δευτερόλεπτα: ");
                    info.AddContent(80, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                    info.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (Model != null)
        {
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "card");
            builder.AddMarkupContent(83, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Εργαζόμενοι</h4></div>\r\n        ");
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "card-body");
            // Only the current page's items become MergeErgazomenos components; the pager below
            // gets the full count to compute the number of pages.
            foreach (MergeErgazomenosListDto ergazomenos in PageData)
            {
                builder.OpenComponent<MergeErgazomenos>(86);
                builder.AddAttribute(87, "Model", ergazomenos);
                builder.CloseComponent();
            }
            builder.OpenComponent<TelerikPager>(88);
            builder.AddAttribute(89, "Total", Model.Count);
            builder.AddAttribute(90, "PageSize", PageSize);
            builder.AddAttribute(91, "Page", Page);
            // Changing the page only updates Page; the callback's automatic re-render then
            // recomputes PageData for the new slice.
            builder.AddAttribute(92, "PageChanged", EventCallback.Factory.Create<int>(this, value => Page = value));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
