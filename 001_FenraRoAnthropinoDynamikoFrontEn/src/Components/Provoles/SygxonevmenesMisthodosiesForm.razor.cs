/*
 * Lets an authorized user select payroll calculations, confirm them in a modal that lists their
 * descriptions, and print them together as a merged report. The selection list calls
 * OnConfirmMisthodosiesSelection. That handler stores the rows, sets the modal flag and builds a
 * report request carrying every selected Id with the merged-view flag set. The Reports property
 * builds new items on each read, so the items handed to the modal footer carry the request from
 * the latest confirmation. The modal's open state follows IsConfirmationModalOpen, which the
 * modal's close callback and the dialog's confirm and cancel callbacks clear.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/m/provoles/sygxonevmenesMisthodosies")]
    public class SygxonevmenesMisthodosiesForm : ComponentBase
    {
        /// <summary>
        /// Starts empty, so a render before any confirmation would show a count of 0 and an empty
        /// list in the modal body.
        /// </summary>
        private List<YpologismosMisthodosiasListDto> YpologismoiSelectionsConfirmed { get; set; } = new List<YpologismosMisthodosiasListDto>();
        private bool IsConfirmationModalOpen { get; set; }

        /// <summary>
        /// Null until the first confirmation, so report items built before then carry a null
        /// request.
        /// </summary>
        private YpologismosMisthodosiasReportFormRequest? _customFormRequest { get; set; }


        // Ορισμός των διαθέσιμων αναφορών
        public List<ReportMenuItem> Reports => new List<ReportMenuItem>
        {
            new ReportMenuItem { Section = "Εκτύπωση Μισθοδοτικής Κατάστασης", Page = "/MisthodosiaViewReports/ReportMisthodotikiKatastasi/",  CustomFormRequest = _customFormRequest },
            new ReportMenuItem { Section = "Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ", Page = "/MisthodosiaViewReports/ReportMisthodotikiKatastasiOAED/",  CustomFormRequest = _customFormRequest }
        };

        // Χειριστής επιβεβαίωσης επιλογής μισθοδοσιών
        private void OnConfirmMisthodosiesSelection(List<YpologismosMisthodosiasListDto> ypologismoi)
        {
            // No size check is made, so the request gets one Id per row the list reported; two
            // rows with Ids 5 and 9 give YpologismosMisthodosiasIds [5, 9].
            YpologismoiSelectionsConfirmed = ypologismoi;
            IsConfirmationModalOpen = true;
            // A fresh request replaces the old one on every confirmation, so Ids from an earlier
            // selection never carry over. The re-render that follows the callback reads the new
            // request through Reports.
            _customFormRequest = new YpologismosMisthodosiasReportFormRequest
            {
                YpologismosMisthodosiasIds = ypologismoi.Select(m => m.Id).ToList(),
                IsProvoliSygxonevmenesMisthodosies = true
            };
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            CultureInfo.GetCultureInfo("el-GR");

            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Συγχωνευμένες Μισθοδοσίες")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card my-0");
            builder.AddMarkupContent(5, "<div class=\"card-header gradient-header d-flex py-1 d-flex align-items-center justify-content-between\"><div class=\"d-flex align-items-center\"><a class=\"btn btn-outline-light btn-sm mr-1 mb-0 d-flex align-items-center\" href=\"/m/provoles\"><i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i></a>\r\n            <h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-table mr-1\"></i>\r\n                Εκτύπωση Συγχωνευμένων Καταστάσεων Μισθοδοσίας\r\n            </h4></div></div>\r\n    ");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card-body");
            builder.OpenComponent<YpologismosMisthodosiasList>(8);
            builder.AddAttribute(9, "Mode", ComponentListMode.Select);
            // The method group is bound with this component as receiver, so the component
            // re-renders after each confirmation and the modal opens showing the new rows.
            builder.AddAttribute(10, "YpologismoiMisthodosiasSelected", EventCallback.Factory.Create<List<YpologismosMisthodosiasListDto>>(this, OnConfirmMisthodosiesSelection));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // This dialog stays hidden; IsOpen on the modal below reads the flag, so the modal
            // alone shows the confirmed selection.
            builder.OpenComponent<ConfirmationDialog>(11);
            // Confirm and cancel both only clear the modal flag, so either path closes the modal
            // on the next render.
            builder.AddAttribute(12, "OnConfirm", EventCallback.Factory.Create(this, (object _) => { IsConfirmationModalOpen = false; }));
            builder.AddAttribute(13, "Visible", false);
            builder.AddAttribute(14, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IsConfirmationModalOpen = false; }));
            builder.AddAttribute(15, "NotificationType", NotificationType.Info);
            builder.AddAttribute(16, "ConfirmTitle", "Επιβεβαίωση Επιλογής");
            builder.AddAttribute(17, "Content", (RenderFragment)(content => { }));
            builder.CloseComponent();

            builder.OpenComponent<Modal>(18);
            builder.AddAttribute(19, "WindowSize", "lg");
            builder.AddAttribute(20, "Title", "Επιβεβαίωση Επιλογής");
            // The flag is read anew on each render, so the modal opens right after a confirmation
            // and closes once any of the callbacks clears it.
            builder.AddAttribute(21, "IsOpen", IsConfirmationModalOpen);
            builder.AddAttribute(22, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsConfirmationModalOpen = false; }));
            builder.AddAttribute(23, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(24, "div");
                content.AddAttribute(25, "class", "card my-0");

                content.OpenElement(26, "div");
                content.AddAttribute(27, "class", "card-header");
                content.OpenElement(28, "h4");
                content.AddMarkupContent(29, "Επιλογή των παρακάτων ");
                // The count is read at render time from the stored selection, so it matches the
                // number of list items rendered below it.
                content.AddContent(30, YpologismoiSelectionsConfirmed.Count);
                content.AddMarkupContent(31, " Μισθοδοσιών;");
                content.CloseElement();
                content.CloseElement();

                content.OpenElement(32, "div");
                content.AddAttribute(33, "class", "card-body");
                content.OpenElement(34, "ol");
                // Every row reuses sequence numbers 35 and 36, because Blazor sequence numbers
                // identify source positions rather than items, so loop iterations share them.
                foreach (var ypologismos in YpologismoiSelectionsConfirmed)
                {
                    content.OpenElement(35, "li");
                    content.AddContent(36, ypologismos.Perigrafi);
                    content.CloseElement();
                }
                content.CloseElement();
                content.CloseElement();

                content.OpenElement(37, "div");
                content.AddAttribute(38, "class", "card-footer");
                content.OpenComponent<ReportsHandler<YpologismosMisthodosiasReportFormRequest>>(39);
                content.AddAttribute(40, "ButtonClass", "btn-primary");
                content.AddAttribute(41, "TextClass", "text-light text-uppercase px-1");
                // Reports builds new items on this read, each holding the current request, so the
                // footer receives the Ids from the latest confirmation.
                content.AddAttribute(42, "ReportItems", Reports);
                content.CloseComponent();
                content.CloseElement();

                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
