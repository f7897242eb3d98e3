/*
 * A list page for collection measures. It loads the available measure kinds once at start-up, then
 * renders a page title, a shared list-viewer grid bound to the HTTP service, a status legend and
 * fixed grid columns. The grid columns show each row's status icon, a link to its detail page, and
 * counts and amounts taken from either the final or the snapshot figures. After the kinds arrive,
 * a modal window is also rendered. The base class's create flag controls whether that window is
 * visible. In the window, only kind 4 has a working create link.
 */
using FenraRo.Core.Extensions;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Extensions.Head;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.MetraEispraxhs
{
    [Authorize]
    [Route("/esoda/katastasimetroneispraxhs")]
    [Route("/esoda/katastasimetroneispraxhs/search")]
    [Layout(typeof(MainLayout))]
    public class KatastasiMetronEispraxhsList : BaseEntityComponentList<KatastasiMetronEispraxhsListDto>
    {
        /// <summary>
        /// The same service instance fetches the measure kinds and is also handed to the list
        /// viewer as its data source.
        /// </summary>
        [Inject] public KatastasiMetronEispraxhsHttpService KatastasiMetronEispraxhsHttpSrv { get; set; }

        /// <summary>
        /// Pairs of kind id and display text. It stays null until the HTTP call finishes, which
        /// controls whether the create window is rendered at all.
        /// </summary>
        private ICollection<KeyValuePair<int, string>> EidiMetrwn { get; set; }
        private int? SelectedEidosCreateId { get; set; }

        /// <summary>
        /// The framework can render once before this await completes, so the first render may skip
        /// the create window. It appears on the render that follows the load.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            EidiMetrwn = await KatastasiMetronEispraxhsHttpSrv.GetEidiMetrwnList();
        }

        /// <summary>
        /// The integer passed with each builder call is a sequence number that Blazor's diffing
        /// uses to match output across renders. These numbers run on through the helper methods
        /// below, 0 to 115, with each number used at one source position, so they should stay fixed
        /// when the code is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Title>(0);
            builder.AddComponentParameter(1, "Value", "Μέτρα Είσπραξης - Οικονομική");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n\r\n");

            builder.OpenComponent<EgListViewer<KatastasiMetronEispraxhsListDto>>(3);
            builder.AddComponentParameter(4, "Title", "Μέτρα Είσπραξης");
            builder.AddComponentParameter(5, "GridId", "KatastasiMetronEispraxhsList");
            builder.AddComponentParameter(6, "ViewId", "KatastasiMetronEispraxhsList");
            builder.AddComponentParameter(7, "HttpService", KatastasiMetronEispraxhsHttpSrv);
            builder.AddComponentParameter(8, "GridSelectionMode", GridSelectionMode.None);
            // The list viewer calls this delegate to ask for the create dialog. OpenCreateModal,
            // SelectedItems, IsCreateModalOpen and ListViewer are inherited from the base list
            // class.
            builder.AddComponentParameter(9, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
            builder.AddComponentParameter(10, "SelectedItems", SelectedItems);
            // This keeps the inherited SelectedItems in step with the viewer, a two-way binding
            // written out by hand.
            builder.AddComponentParameter(11, "SelectedItemsChanged",
                EventCallback.Factory.Create<IEnumerable<KatastasiMetronEispraxhsListDto>>(this, value => SelectedItems = value));
            builder.AddAttribute(12, "Legend", new RenderFragment(BuildLegend));
            builder.AddAttribute(27, "GridColumnsFragment", new RenderFragment(BuildGridColumns));
            // This stores the rendered viewer instance in the inherited ListViewer property once
            // the component has been created.
            builder.AddComponentReferenceCapture(91, value => ListViewer = (EgListViewer<KatastasiMetronEispraxhsListDto>)value);
            builder.CloseComponent();

            // Both a null list and an empty one skip the window entirely, so there is never a
            // create dialog with no choices in it.
            if (EidiMetrwn != null && EidiMetrwn.Any())
            {
                builder.OpenComponent<TelerikWindow>(92);
                builder.AddComponentParameter(93, "Modal", true);
                builder.AddComponentParameter(94, "Visible", IsCreateModalOpen);
                builder.AddComponentParameter(95, "Draggable", false);
                builder.AddAttribute(96, "WindowTitle", new RenderFragment(b =>
                    b.AddMarkupContent(97, "<strong>Επιλογή Μέτρου Είσπραξης για Δημιουργία</strong>")));
                builder.AddAttribute(98, "WindowContent", new RenderFragment(BuildCreateWindowContent));
                builder.AddAttribute(112, "WindowActions", new RenderFragment(b =>
                {
                    b.OpenComponent<WindowAction>(113);
                    b.AddComponentParameter(114, "Name", "Close");
                    // Closing the window only clears the flag. StateHasChanged then re-renders so
                    // that the window receives Visible = false.
                    b.AddComponentParameter(115, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        IsCreateModalOpen = false;
                        StateHasChanged();
                    }));
                    b.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Sequence numbers 13–26 fall between the Legend (12) and columns (27) attributes.
        /// </summary>
        private void BuildLegend(RenderTreeBuilder b)
        {
            b.OpenElement(13, "legend");
            b.AddAttribute(14, "class", "d-flex flex-wrap my-2 gap-2");
            b.AddAttribute(15, "style", "font-size: 14px;");

            b.OpenElement(16, "span");
            b.AddAttribute(17, "class", "mr-1");
            b.OpenElement(18, "i");
            // The leading space and the fa-fw suffix produce a class list such as " <icon classes>
            // text-primary fa-fw". The colour classes match the ones the status column below uses.
            b.AddAttribute(19, "class", " " + StatusIcons.Finalized.ToDescription() + " text-primary fa-fw");
            b.CloseElement();
            b.AddMarkupContent(20, " ΟΡΙΣΤΙΚΟΠΟΙΗΜΕΝΟ");
            b.CloseElement();
            b.AddMarkupContent(21, "\r\n            ");

            b.OpenElement(22, "span");
            b.AddAttribute(23, "class", "mr-1");
            b.OpenElement(24, "i");
            b.AddAttribute(25, "class", " " + StatusIcons.NotFinalized.ToDescription() + " text-warning fa-fw");
            b.CloseElement();
            b.AddMarkupContent(26, " ΜΗ ΟΡΙΣΤΙΚΟΠΟΙΗΜΕΝΟ");
            b.CloseElement();

            b.CloseElement();
        }

        /// <summary>
        /// The columns are passed to the list viewer as a fragment. Fields are bound by property
        /// name as strings, so renaming a DTO property without changing these strings leaves the
        /// column without data.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder b)
        {
            // This is a narrow status column locked in place, left out of the column menu,
            // reordering and the column chooser.
            b.OpenComponent<GridColumn>(28);
            b.AddComponentParameter(29, "Width", "50px");
            b.AddComponentParameter(30, "Title", " ");
            b.AddComponentParameter(31, "Locked", true);
            b.AddComponentParameter(32, "ShowColumnMenu", false);
            b.AddComponentParameter(33, "Reorderable", false);
            b.AddComponentParameter(34, "VisibleInColumnChooser", false);
            b.AddAttribute(35, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                t.OpenElement(36, "i");
                // A row with no snapshotID gets the finalized icon. A row with any snapshotID
                // value gets the not-finalized icon.
                t.AddAttribute(37, "class", !c.snapshotID.HasValue
                    ? StatusIcons.Finalized.ToDescription() + " text-primary"
                    : StatusIcons.NotFinalized.ToDescription() + " text-warning");
                t.CloseElement();
            }));
            b.CloseComponent();
            b.AddMarkupContent(38, "\r\n        ");

            b.OpenComponent<GridColumn>(39);
            b.AddComponentParameter(40, "Width", "200px");
            b.AddComponentParameter(41, "Field", "EidosPerigrafi");
            b.AddComponentParameter(42, "Title", "Είδος Μέτρου");
            b.CloseComponent();
            b.AddMarkupContent(43, "\r\n        ");

            b.OpenComponent<GridColumn>(44);
            b.AddComponentParameter(45, "Width", "200px");
            b.AddComponentParameter(46, "Field", "AA");
            b.AddComponentParameter(47, "Title", "Α/Α");
            b.AddAttribute(48, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                t.OpenElement(49, "a");
                // The Α/Α number links to the detail route built from the row's Id. For example,
                // Id 15 gives "/esoda/katastasimetroneispraxhs/15".
                t.AddAttribute(50, "href", "/esoda/katastasimetroneispraxhs/" + c.Id.ToString());
                t.AddAttribute(51, "style", "color:blue");
                t.AddContent(52, c.AA.ToString());
                t.CloseElement();
            }));
            b.CloseComponent();
            b.AddMarkupContent(53, "\r\n        ");

            b.OpenComponent<GridColumn>(54);
            b.AddComponentParameter(55, "Width", "200px");
            b.AddComponentParameter(56, "Field", "Aitiologia");
            b.AddComponentParameter(57, "Title", "Αιτιολογία");
            b.CloseComponent();
            b.AddMarkupContent(58, "\r\n        ");

            b.OpenComponent<GridColumn>(59);
            b.AddComponentParameter(60, "Width", "200px");
            b.AddComponentParameter(61, "Field", "AAProtokolou");
            b.AddComponentParameter(62, "Title", "Αρ. Πρωτ.");
            b.CloseComponent();
            b.AddMarkupContent(63, "\r\n        ");

            b.OpenComponent<GridColumn>(64);
            b.AddComponentParameter(65, "Width", "200px");
            b.AddComponentParameter(66, "Field", "HmeromhniaProtokolou");
            b.AddComponentParameter(67, "Title", "Ημ/νία Πρωτ.");
            b.AddAttribute(68, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                // The protocol date is nullable, and a null value leaves the cell empty through
                // the null-conditional call. The issue date below is not nullable and is always
                // formatted.
                t.AddContent(69, c.HmeromhniaProtokolou?.ToShortDateString());
            }));
            b.CloseComponent();
            b.AddMarkupContent(70, "\r\n        ");

            b.OpenComponent<GridColumn>(71);
            b.AddComponentParameter(72, "Width", "200px");
            b.AddComponentParameter(73, "Field", "HmeromhniaEkdoshs");
            b.AddComponentParameter(74, "Title", "Ημ/νία Έκδοσης");
            b.AddAttribute(75, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                t.AddContent(76, c.HmeromhniaEkdoshs.ToShortDateString());
            }));
            b.CloseComponent();
            b.AddMarkupContent(77, "\r\n        ");

            b.OpenComponent<GridColumn>(78);
            b.AddComponentParameter(79, "Width", "200px");
            b.AddComponentParameter(80, "Field", "PlithosOfeileton");
            b.AddComponentParameter(81, "Title", "Πλήθος Οφειλετών");
            b.AddAttribute(82, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                // IsOristikopoiimeno selects which figures to show: final rows use the live count
                // and other rows use the snapshot count. The value is shown as a decimal.
                decimal plithos = c.IsOristikopoiimeno
                    ? c.PlithosOfeileton
                    : c.PlithosOfeiletonSnapShot;
                t.AddContent(83, plithos);
            }));
            b.CloseComponent();
            b.AddMarkupContent(84, "\r\n        ");

            b.OpenComponent<GridColumn>(85);
            b.AddComponentParameter(86, "Width", "200px");
            // This column has no Field, so the grid has no property bound to it. Its content comes
            // only from the template.
            b.AddComponentParameter(87, "Title", "Συνολικό Ποσό");
            b.AddComponentParameter(88, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            b.AddAttribute(89, "Template", new RenderFragment<object>(context => t =>
            {
                var c = context as KatastasiMetronEispraxhsListDto;
                // This uses the same final-or-snapshot choice as the debtor count. For example, a
                // non-final row with SunolikoPosoSnapShot 120.5 shows 120.5 formatted through
                // ToCurrency.
                decimal poso = c.IsOristikopoiimeno ? c.SunolikoPoso : c.SunolikoPosoSnapShot;
                t.AddContent(90, poso.ToCurrency());
            }));
            b.CloseComponent();
        }

        private void BuildCreateWindowContent(RenderTreeBuilder b)
        {
            b.OpenElement(99, "div");
            b.AddAttribute(100, "class", "d-flex gap-1 flex-column justify-content-center");
            // Kinds are listed in ascending id order, whatever order the service returned them in.
            foreach (var eidos in EidiMetrwn.OrderBy(x => x.Key))
            {
                // Only kind 4 renders as a working link, to the fixed create route ending in /4,
                // with the gov.gr logo beside its label.
                if (eidos.Key == 4)
                {
                    b.OpenElement(101, "a");
                    b.AddAttribute(102, "class", "btn btn-primary");
                    b.AddAttribute(103, "href", "/esoda/katastasimetroneispraxhs/create/4");
                    b.OpenElement(104, "div");
                    b.AddAttribute(105, "class", "d-flex gap-2 align-items-center justify-content-between");
                    b.OpenElement(106, "span");
                    b.AddContent(107, eidos.Value);
                    b.CloseElement();
                    b.AddMarkupContent(108, "\r\n                                <img style=\"height:20px\" src=\"/img/gov_gr_logo.svg\" alt=\"gov.gr logo\">");
                    b.CloseElement();
                    b.CloseElement();
                }
                else
                {
                    // Every other kind renders as a disabled button-styled anchor with no href, so
                    // its label is visible but leads nowhere.
                    b.OpenElement(109, "a");
                    b.AddAttribute(110, "class", "btn btn-primary disabled");
                    b.AddContent(111, eidos.Value);
                    b.CloseElement();
                }
            }
            b.CloseElement();
        }
    }
}
