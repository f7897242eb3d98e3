/*
 * Lets an authorized user pick payroll calculations from a list in select mode and, once exactly
 * two are confirmed, shows their comparison in a large modal. The list reports the chosen rows
 * through a callback to OnConfirmMisthodosiesSelection. That handler either raises an error toast
 * or stores the pair and sets the flag that opens the modal. BuildRenderTree reads the stored pair
 * and the flag on each render, and the modal's close callback clears the flag again.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/m/provoles/sygkrisiMisthodosion")]
    public class SygkrisiMisthodosion : ComponentBase
    {
        [Inject] private IToaster _toaster { get; set; } = null!;
        [Inject] private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; } = null!;
        [Parameter] public int? SelectedYpologismosMisthodosiasIdForSygkrisi { get; set; }

        public List<YpologismosMisthodosiasListDto> YpologismoiMisthodosiasGiaSygkrisi { get; set; } = new List<YpologismosMisthodosiasListDto>();
        private bool IsResultsModalOpen { get; set; }


        // Χειριστής επιβεβαίωσης επιλογής μισθοδοσιών
        private void OnConfirmMisthodosiesSelection(List<YpologismosMisthodosiasListDto> ypologismoi)
        {
            // The null-conditional turns a null list into null != 2, so a null, one-row or
            // three-row selection all land here. For example, a selection of 3 rows shows the
            // toast and leaves the previous pair and the modal flag untouched.
            if (ypologismoi?.Count != 2)
            {
                _toaster.Error("Πρέπει να επιλέξετε ακριβώς 2 Μισθοτικές Καταστάσεις προς Σύγκριση", "Σφάλμα Επιλογής");
                return;
            }

            // The callback is created with this component as receiver, so the component re-renders
            // after this handler returns, and that render passes the new pair and the true flag to
            // the modal.
            YpologismoiMisthodosiasGiaSygkrisi = ypologismoi;
            IsResultsModalOpen = true;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            CultureInfo.GetCultureInfo("el-GR");

            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Σύγκριση Μισθοδοσιών")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card my-0");
            builder.AddMarkupContent(5, "<div class=\"card-header gradient-header d-flex py-1 d-flex align-items-center justify-content-between\"><div class=\"d-flex align-items-center\"><a class=\"btn btn-outline-light btn-sm mr-1 mb-0 d-flex align-items-center\" href=\"/m/provoles\"><i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i></a>\r\n            <h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-table mr-1\"></i>\r\n                Σύγκριση Καταστάσεων Μισθοδοσίας\r\n            </h4></div></div>\r\n    ");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card-body");
            builder.OpenComponent<YpologismosMisthodosiasList>(8);
            builder.AddAttribute(9, "Mode", ComponentListMode.Select);
            builder.AddAttribute(10, "YpologismoiMisthodosiasSelected", EventCallback.Factory.Create<List<YpologismosMisthodosiasListDto>>(this, misthodosies => OnConfirmMisthodosiesSelection(misthodosies)));
            // Passed on unchanged, so it is null when this page gets no value for the parameter.
            builder.AddAttribute(11, "SelectedYpologismosMisthodosiasIdForSygkrisi", SelectedYpologismosMisthodosiasIdForSygkrisi);
            builder.AddAttribute(12, "ButtonTextForSelectionConfirmation", "Σύγκριση Μισθοδοσιών");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Modal>(13);
            builder.AddAttribute(14, "FixedWidth", "90%");
            builder.AddAttribute(15, "FixedHeight", "90%");
            builder.AddAttribute(16, "Title", "Αποτελέσματα Σύγκρισης Μισθοδοσιών");
            // IsOpen is recomputed from the flag on every render, so the modal is passed true only
            // while the flag is set.
            builder.AddAttribute(17, "IsOpen", IsResultsModalOpen);
            // Clearing the flag here keeps the next render from passing true back to the modal
            // after the user closes it.
            builder.AddAttribute(18, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsResultsModalOpen = false; }));
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(content =>
            {
                // The stored list starts empty, so until a valid pair is confirmed the modal
                // renders no comparison content.
                if (YpologismoiMisthodosiasGiaSygkrisi.Count == 2)
                {
                    content.OpenComponent<ApotelesmataSygkrisisMisthodosion>(20);
                    // Only the Id of each of the two stored rows is handed on, in the order of the
                    // list received from the selection callback.
                    content.AddAttribute(21, "YpologismoiMisthodosiasGiaSygkrisi", YpologismoiMisthodosiasGiaSygkrisi.Select(y => y.Id).ToList());
                    content.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
