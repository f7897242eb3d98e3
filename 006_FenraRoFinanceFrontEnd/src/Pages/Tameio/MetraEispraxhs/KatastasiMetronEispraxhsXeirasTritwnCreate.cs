/*
 * Renders a page for creating a new record of the kind chosen by the route's integer, and lets the
 * user fill in a reason and a list of debtors before saving. Each time parameters are set, a fresh
 * DTO and EditContext are built, and rendering waits until both exist. Debtor rows come from a
 * selection component shown in a modal window, and they are appended to the DTO's list through a
 * callback. Rows can be removed from the grid. Saving sends the whole DTO through the injected
 * HTTP service and navigates to the new record's page when the returned id is positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using Sotsera.Blazor.Toaster;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.MetraEispraxhs
{
    /// <summary>
    /// Access needs an authorized user, and the route constraint only matches an integer segment,
    /// so EidosId is always filled when the page is reached through this route.
    /// </summary>
    [Authorize]
    [Layout(typeof(Shared.Layouts.MainLayout))]
    [Route("/esoda/katastasimetroneispraxhs/create/{EidosId:int}")]
    public class KatastasiMetronEispraxhsXeirasTritwnCreate : ComponentBase
    {
        #region  Parameters

        /// <summary>
        /// Taken from the route; its value chooses the form header text in BuildRenderTree and is
        /// copied into the DTO's EidosID.
        /// </summary>
        [Parameter]
        public int? EidosId { get; set; }

        [Inject]
        IToaster ToasterSrv { get; set; }

        /// <summary>
        /// Its Create call returns the new record's id, and this component treats any value of zero
        /// or less as no record created.
        /// </summary>
        [Inject]
        KatastasiMetronEispraxhsHttpService KatastasiMetronEispraxhsHttpService { get; set; }

        [Inject]
        NavigationManager NavigationManager { get; set; }

        #endregion

        #region Variables

        /// <summary>
        /// Built around Model in OnParametersSetAsync and handed to EditForm, so the
        /// ValidationMessage for Aitiologia can find the field it reports on.
        /// </summary>
        private EditContext EditContext;
        /// <summary>
        /// Holds the reason text and the debtor rows that the grid shows and that Create sends as a
        /// whole.
        /// </summary>
        private KatastasiMetronEispraxhsDto Model;

        #region Modal

        /// <summary>
        /// Controls whether the TelerikWindow is added to the render tree at all, not just whether
        /// it is shown.
        /// </summary>
        bool IsModalAddOfeiletesVisible { get; set; }

        #endregion

        /// <summary>
        /// Only passed through to EgLoader; nothing shown here changes it.
        /// </summary>
        bool IsLoading { get; set; }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block is emitted before the null check, so the class used to centre the
            // empty-state button exists even during the first render.
            builder.AddMarkupContent(0, "<style>\r\n    .center-div {\r\n        position: absolute;\r\n        top: 50%;\r\n        left: 50%;\r\n        transform: translate(-50%, -50%);\r\n    }\r\n</style>");

            // The first render can run before OnParametersSetAsync has built Model and
            // EditContext, so nothing but the style is drawn until all three values are present.
            if (Model == null || !EidosId.HasValue || EditContext == null)
                return;

            // Picks the header of the first tile, for example EidosId 4 gives the fourth text; any
            // value outside 1–4 leaves the header empty.
            string eidosDescription = EidosId.Value switch
            {
                1 => "Δέσμευση Φορολογικής Ενημερότητας",
                2 => "Κατάσχεση κινητών",
                3 => "Κατάσχεση ακινήτων",
                4 => "Κατάσχεση εις χείρας τρίτου",
                _ => ""
            };

            builder.OpenComponent<PageHeader>(1);
            builder.AddComponentParameter(2, "Header", "Δημιουργία Μέτρου Είσπραξης");
            builder.CloseComponent();

            builder.OpenComponent<EgLoader>(3);
            builder.AddComponentParameter(4, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<EgDetailActionBar>(5);
            builder.AddAttribute(6, "LeftAdditionalFragments", (RenderFragment)(b => { }));
            builder.AddAttribute(7, "RightAdditionalFragments", (RenderFragment)RenderRightActions);
            builder.CloseComponent();

            builder.OpenComponent<EditForm>(8);
            builder.AddComponentParameter(9, "EditContext", EditContext);
            // The EditContext passed to the child content is ignored, and the form body is built
            // from Model and the header text captured here.
            builder.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormContent(eidosDescription)));
            builder.CloseComponent();

            if (IsModalAddOfeiletesVisible)
            {
                builder.OpenComponent<TelerikWindow>(11);
                builder.AddComponentParameter(12, "Modal", true);
                // Visible is bound both ways, so the Close action resets IsModalAddOfeiletesVisible
                // through VisibleChanged; OnSelectEggrafes also sets it back to false.
                builder.AddComponentParameter(13, "Visible", IsModalAddOfeiletesVisible);
                builder.AddComponentParameter(20, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => IsModalAddOfeiletesVisible = v));
                builder.AddComponentParameter(14, "Width", "95%");
                builder.AddComponentParameter(15, "Height", "95%");
                builder.AddComponentParameter(16, "Draggable", false);
                builder.AddAttribute(17, "WindowTitle", (RenderFragment)(b =>
                {
                    b.AddMarkupContent(0, "<strong>Επιλογή χρεώσεων για λήψη αναγκαστικών μέτρων</strong>");
                }));
                builder.AddAttribute(18, "WindowContent", (RenderFragment)(b =>
                {
                    // The selection component reports back only through this callback, and
                    // OnSelectEggrafes then closes the window.
                    b.OpenComponent<XrimatikoiKatalogoiSelection>(0);
                    b.AddComponentParameter(1, "OnAddXrimatikousKatalogous",
                        EventCallback.Factory.Create<XrimatikosKatalogosSelectionResponseDto>(this, OnSelectEggrafes));
                    b.CloseComponent();
                }));
                builder.AddAttribute(19, "WindowActions", (RenderFragment)(b =>
                {
                    b.OpenComponent<WindowAction>(0);
                    b.AddComponentParameter(1, "Name", "Close");
                    b.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Returns two buttons: one opens the debtor modal, and the other saves.
        /// </summary>
        private void RenderRightActions(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "title", "Προσθήκη Οφειλετών");
            builder.AddAttribute(2, "class", "btn btn-primary btn-sm waves-effect");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnModalOpen));
            builder.AddMarkupContent(4, "<i class=\"fa-solid fa-users mx-1\"></i> Προσθήκη Οφειλετών");
            builder.CloseElement();

            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "title", "Δημιουργία");
            builder.AddAttribute(7, "class", "btn btn-outline-primary btn-sm waves-effect");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Create));
            // Saving stays disabled until the reason has non-blank text and at least one debtor
            // row exists, so Create is only reachable with both filled.
            builder.AddAttribute(9, "disabled", string.IsNullOrWhiteSpace(Model.Aitiologia) || !Model.MetraEispraxhs.Any());
            builder.AddMarkupContent(10, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Δημιουργία");
            builder.CloseElement();
        }

        /// <summary>
        /// Returns a fragment rather than drawing at once, so EditForm can call it as its child
        /// content each time the form renders.
        /// </summary>
        private RenderFragment RenderFormContent(string eidosDescription) => builder =>
        {
            builder.OpenComponent<TelerikTileLayout>(0);
            builder.AddComponentParameter(1, "Columns", 6);
            builder.AddComponentParameter(2, "Class", "p-0 pt-1 mb-2");
            builder.AddAttribute(3, "TileLayoutItems", (RenderFragment)(items =>
            {
                items.OpenComponent<TileLayoutItem>(0);
                items.AddComponentParameter(1, "HeaderText", eidosDescription);
                items.AddComponentParameter(2, "ColSpan", 6);
                items.AddAttribute(3, "Content", (RenderFragment)RenderAitiologia);
                items.CloseComponent();

                items.OpenComponent<TileLayoutItem>(4);
                items.AddComponentParameter(5, "HeaderText", "Οφειλέτες");
                items.AddComponentParameter(6, "ColSpan", 6);
                items.AddAttribute(7, "Content", (RenderFragment)RenderOfeiletes);
                items.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Draws the reason input with a hand-built two-way binding, the same pattern Razor
        /// produces for a bind on value.
        /// </summary>
        private void RenderAitiologia(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group col-12 col-md-12");
            builder.AddMarkupContent(4, "<label>Αιτιολογία*</label>");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "name", "Aitiologia");
            builder.AddAttribute(7, "class", "form-control");
            builder.AddAttribute(8, "value", BindConverter.FormatValue(Model.Aitiologia));
            // The binder fires on the change event, so Model.Aitiologia, and with it the save
            // button's disabled state, updates only when the input commits its value, not on each
            // keystroke.
            builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Aitiologia = value, Model.Aitiologia));
            // Tells the renderer that the change event also updates the value attribute, so later
            // diffs compare against what the user typed.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenComponent<ValidationMessage<string>>(10);
            builder.AddComponentParameter(11, "For", (Expression<Func<string>>)(() => Model.Aitiologia));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Shows the grid when rows exist; otherwise it shows a centred button that opens the same
        /// modal as the action bar button.
        /// </summary>
        private void RenderOfeiletes(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "min-height:300px");
            builder.AddAttribute(2, "class", "row");
            if (Model.MetraEispraxhs.Any())
            {
                builder.OpenComponent<TelerikGrid<MetroEispraxhsDto>>(3);
                builder.AddComponentParameter(4, "Data", Model.MetraEispraxhs);
                builder.AddComponentParameter(5, "Pageable", true);
                builder.AddComponentParameter(6, "Sortable", true);
                builder.AddComponentParameter(7, "PageSize", 20);
                builder.AddComponentParameter(8, "Groupable", false);
                builder.AddAttribute(9, "GridColumns", (RenderFragment)RenderGridColumns);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "row");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "col-md-12 text-center");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "center-div");
                builder.OpenElement(16, "button");
                builder.AddAttribute(17, "class", "btn btn-primary");
                builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnModalOpen));
                builder.AddMarkupContent(19, "Προσθήκη Οφειλετών");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(0);
            builder.AddComponentParameter(1, "Field", "OfeilethsEponymia");
            builder.AddComponentParameter(2, "Title", "Επωνυμία");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(3);
            builder.AddComponentParameter(4, "Field", "OfeilethsAFM");
            builder.AddComponentParameter(5, "Title", "ΑΦΜ");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(6);
            builder.AddComponentParameter(7, "Field", "SynolikoYpoloipo");
            builder.AddComponentParameter(8, "Title", "Συνολικό Υπόλοιπο");
            builder.AddComponentParameter(9, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            // The grid gives the row as object, so the template casts it back to MetroEispraxhsDto
            // before formatting the balance as currency.
            builder.AddAttribute(10, "Template", (RenderFragment<object>)(metroContext => b =>
            {
                var e = metroContext as MetroEispraxhsDto;
                b.AddContent(0, e.SynolikoYpoloipo.ToCurrency());
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(11);
            builder.AddComponentParameter(12, "Title", "");
            builder.AddAttribute(13, "Template", (RenderFragment<object>)(ctx => b =>
            {
                var item = ctx as MetroEispraxhsDto;
                b.OpenElement(0, "button");
                b.AddAttribute(1, "class", "btn btn-danger btn-sm");
                // Removes the exact row object from Model.MetraEispraxhs; the EventCallback
                // targets this component, so it re-renders and the save button re-checks whether
                // any rows remain.
                b.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Model.MetraEispraxhs.Remove(item)));
                b.AddMarkupContent(3, "<i class=\"fa-solid fa-trash\"></i>");
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs on every parameter set, so a change of EidosId while the page is open replaces the
        /// DTO, and any reason text or rows already entered are dropped.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            Model = new();
            Model.EidosID = EidosId;

            // The EditContext must wrap the current Model instance; building it before Model would
            // bind validation to a stale object.
            EditContext = new(Model);

            StateHasChanged();
        }

        #region component events

        /// <summary>
        /// Handles the selection result: on success it appends rows, otherwise it shows the
        /// returned message as a warning, and in both cases it closes the modal.
        /// </summary>
        private async Task OnSelectEggrafes(XrimatikosKatalogosSelectionResponseDto resp)
        {
            if (resp.StatusCode == FenraRo.Core.Models.Common.MethodStatusCode.Success)
            {
                // Data is assumed non-null on success. Each returned entry becomes one new row,
                // with SinolikoPoso copied into SynolikoYpoloipo and the entry ids kept for
                // saving. Existing rows are not checked, so selecting the same debtor twice gives
                // two rows.
                foreach (var i in resp.Data!)
                {
                    Model.MetraEispraxhs.Add(new()
                    {
                        OfeilethsAFM = i.OfeilethsAfm,
                        OfeilethsEponymia = i.OfeilethsEponymia,
                        SynolikoYpoloipo = i.SinolikoPoso,
                        XrimatikosKatalogosEggrafesIds = i.XrimatikosKatalogosEggrafesIds
                    });
                }
                // The count comes from the response, not from the list, so returning 3 entries
                // reports 3 even if the list already held rows.
                ToasterSrv.Info($"Έχουν προστεθεί {resp.Data!.Count()} οφειλέτες");
            }
            else
            {
                ToasterSrv.Warning(resp.Message);
            }

            IsModalAddOfeiletesVisible = false;
        }

        #endregion

        #region Modal Events

        /// <summary>
        /// Only sets the flag; the EventCallback that invokes it triggers the re-render that adds
        /// the window.
        /// </summary>
        void OnModalOpen()
        {
            IsModalAddOfeiletesVisible = true;
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Sends the current Model as is; the button's disabled rule is the only check made here
        /// before saving.
        /// </summary>
        private async Task Create()
        {
            var id = await KatastasiMetronEispraxhsHttpService.Create(Model);
            if (id > 0)
            {
                // Goes to the new record's page without a full reload; when the id is zero or less
                // the user stays on this form, and nothing here tells them why.
                NavigationManager.NavigateTo($"/esoda/katastasimetroneispraxhs/{id}", false);
            }
        }

        #endregion
    }
}
