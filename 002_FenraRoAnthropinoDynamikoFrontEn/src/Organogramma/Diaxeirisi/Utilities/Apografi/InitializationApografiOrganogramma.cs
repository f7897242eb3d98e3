/*
 * Renders a card with a button that opens a modal for drawing an organogramma from the inventory
 * platform. Inside the modal are a combo box, a loader and a two-tab strip. All state read here
 * lives in the code-behind partial: the button sets IsDetailModalOpen, and the combo box hands its
 * choice to OnSelectedOrganogrammaChanged. The tabs appear only once that method has left a
 * non-null SelectedOrganogramma and finished loading. Both the modal's own close event and the
 * footer cancel button go through OnModalClose, which clears the selection and hides the modal.
 */
using System.Linq;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi
{
    public partial class InitializationApografiOrganogramma
    {
        /// <summary>
        /// Each frame keeps a fixed sequence number so the renderer's diff can line up frames
        /// between renders, so new frames should get their own numbers rather than shifting
        /// existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "class", "form container-fluid mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", "Άντληση Οργανογράμματος από Πλατφόρμα Απογραφής");
            builder.AddAttribute(6, "Class", "col-12");
            builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddMarkupContent(8, "<p class=\"mb-1 text-secondary\">\r\n                    Κατά την άντληση δημιουργείται νέο οργανόγραμμα στην βάση.\r\n                </p>\r\n                ");
                contentBuilder.OpenElement(9, "button");
                contentBuilder.AddAttribute(10, "class", "btn btn-sm btn-primary");
                contentBuilder.AddAttribute(11, "type", "button");
                // Only flips the flag. Because the callback is created with this as receiver, the
                // component re-renders after the handler, and that render passes IsOpen true to
                // the Modal.
                contentBuilder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (_) =>
                {
                    IsDetailModalOpen = true;
                }));
                contentBuilder.AddMarkupContent(13, "<i class=\"fas fa-download\"></i> Άντληση Οργανογράμματος\r\n                ");
                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n\r\n");
            builder.OpenComponent<Modal>(15);
            builder.AddAttribute(16, "WindowSize", "lg");
            builder.AddAttribute(17, "Title", "Άντληση Οργανογράμματος από Πλατφόρμα Απογραφής");
            // IsOpen is read from IsDetailModalOpen on every render, so that flag must be reset,
            // which OnModalClose does, for the modal to stay closed on later renders.
            builder.AddAttribute(18, "IsOpen", IsDetailModalOpen);
            builder.AddAttribute(19, "ModalClosed", EventCallback.Factory.Create<bool>(this, _ => OnModalClose()));
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenElement(21, "div");
                modalBuilder.AddAttribute(22, "class", "card my-0");
                modalBuilder.OpenElement(23, "div");
                modalBuilder.AddAttribute(24, "class", "card-header");
                // Items come from Organogrammata, shown by Perigrafi and keyed by the nullable Id.
                // AllowCustom false limits the value to ids in that list, and Contains filtering
                // matches typed text anywhere in the description.
                modalBuilder.OpenComponent<TelerikComboBox<OrganogrammaDto, int?>>(25);
                modalBuilder.AddAttribute(26, "AllowCustom", false);
                modalBuilder.AddAttribute(27, "Class", "w-100 mr-1");
                modalBuilder.AddAttribute(28, "FilterOperator", StringFilterOperator.Contains);
                // Organogrammata stays null until the request in OnInitializedAsync returns, so
                // the first render may hand the combo box no data.
                modalBuilder.AddAttribute(29, "Data", Organogrammata);
                modalBuilder.AddAttribute(30, "TextField", "Perigrafi");
                modalBuilder.AddAttribute(31, "ValueField", "Id");
                modalBuilder.AddAttribute(32, "Placeholder", "Επιλέξτε Οργανόγραμμα...");
                // Value is passed one way from SelectedOrganogrammaId, and choices reach the
                // component only through ValueChanged below.
                modalBuilder.AddAttribute(33, "Value", SelectedOrganogrammaId);
                // Because the handler is awaited, the event pipeline re-renders once after
                // IsLoading has been set and again when loading ends, which is what makes the
                // loader visible in between.
                modalBuilder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? organogrammaId) =>
                {
                    await OnSelectedOrganogrammaChanged(organogrammaId);
                }));
                modalBuilder.AddAttribute(35, "ItemTemplate", (RenderFragment<OrganogrammaDto>)((OrganogrammaDto context) => itemBuilder =>
                {
                    OrganogrammaDto c = context;
                    itemBuilder.OpenElement(36, "div");
                    itemBuilder.AddContent(37, c.Perigrafi);
                    // Items without an inventory code get an italic note, which marks the ones
                    // that OnSelectedOrganogrammaChanged will reject with an error toast.
                    if (string.IsNullOrEmpty(c.KodikosApografis))
                    {
                        itemBuilder.AddMarkupContent(38, "<span class=\"fst-italic ms-1\">(Δεν έχει οριστεί κωδικός απογραφής)</span>");
                    }
                    itemBuilder.CloseElement();
                }));
                modalBuilder.CloseComponent();
                // SelectedOrganogramma is null before any choice, after a rejected choice and
                // after closing. This block, including its reads of SelectedOrganogrammaVersions
                // (null until initialization finishes), therefore runs only for a choice that
                // passed the inventory-code check.
                if (SelectedOrganogramma != null)
                {
                    modalBuilder.OpenComponent<EgLoader>(39);
                    modalBuilder.AddAttribute(40, "IsLoading", IsLoading);
                    modalBuilder.CloseComponent();
                    if (!IsLoading)
                    {
                        if (!SelectedOrganogrammaVersions.Any())
                        {
                            modalBuilder.AddMarkupContent(41, "<div class=\"alert alert-warning d-flex align-items-center p-1 mb-1 mt-3\" role=\"alert\"><i class=\"fas fa-info-circle mr-1\"></i> Δεν υπάρχουν διαθέσιμες εκδόσεις οργανογράμματος.\r\n                        </div>");
                        }
                        else
                        {
                            modalBuilder.OpenElement(42, "div");
                            modalBuilder.AddAttribute(43, "class", "mt-3");
                            modalBuilder.AddMarkupContent(44, "<p>\r\n                                Επιλέξτε μία από τις ακόλουθες μεθόδους για την δημιουργία έκδοσης οργανογράμματος από την πλατφόρμα απογραφής.\r\n                            </p>\r\n\r\n                            ");
                            // Both tabs pass the same versions list and selected organogramma, so
                            // the two import components always see the same selection.
                            modalBuilder.OpenComponent<TelerikTabStrip>(45);
                            modalBuilder.AddAttribute(46, "Class", "my-2");
                            modalBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(tabStripBuilder =>
                            {
                                tabStripBuilder.OpenComponent<TabStripTab>(48);
                                tabStripBuilder.AddAttribute(49, "Title", "Public API");
                                tabStripBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(tabBuilder =>
                                {
                                    tabBuilder.OpenComponent<InitOrganogrammaFromApografiPublicApi>(51);
                                    tabBuilder.AddAttribute(52, "OrganogrammaVersions", SelectedOrganogrammaVersions);
                                    tabBuilder.AddAttribute(53, "Organogramma", SelectedOrganogramma);
                                    tabBuilder.CloseComponent();
                                }));
                                tabStripBuilder.CloseComponent();
                                tabStripBuilder.AddMarkupContent(54, "\r\n                                ");
                                tabStripBuilder.OpenComponent<TabStripTab>(55);
                                tabStripBuilder.AddAttribute(56, "Title", "Excel");
                                tabStripBuilder.AddAttribute(57, "ChildContent", (RenderFragment)(tabBuilder =>
                                {
                                    tabBuilder.OpenComponent<InitOrganogrammaFromApografiExcel>(58);
                                    tabBuilder.AddAttribute(59, "OrganogrammaVersions", SelectedOrganogrammaVersions);
                                    tabBuilder.AddAttribute(60, "Organogramma", SelectedOrganogramma);
                                    tabBuilder.CloseComponent();
                                }));
                                tabStripBuilder.CloseComponent();
                            }));
                            modalBuilder.CloseComponent();
                            modalBuilder.CloseElement();
                        }
                    }
                }
                modalBuilder.CloseElement();
                modalBuilder.AddMarkupContent(61, "\r\n        ");
                modalBuilder.OpenElement(62, "div");
                modalBuilder.AddAttribute(63, "class", "card-footer");
                modalBuilder.OpenElement(64, "button");
                modalBuilder.AddAttribute(65, "class", "btn btn-warning mb-0");
                modalBuilder.AddAttribute(66, "type", "button");
                // Cancel runs the same reset as the modal's own close event, so both ways of
                // leaving the modal clear the selection.
                modalBuilder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (_) => OnModalClose()));
                modalBuilder.AddMarkupContent(68, "\r\n                Ακύρωση\r\n            ");
                modalBuilder.CloseElement();
                modalBuilder.CloseElement();
                modalBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
