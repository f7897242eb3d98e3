/*
 * Shows two buttons for comparing one payroll calculation, given by
 * SelectedYpologismosMisthodosiasIdForSygkrisi, with another. The first button asks the HTTP
 * service for the calculation just before it. If one comes back, both ids go into
 * _ypologismoiIdsGiaSygkrisi and a modal renders the comparison from that list; if not, an error
 * toast is shown and no modal opens. The second button opens a search modal that hosts
 * SygkrisiMisthodosion with the selected id. Closing either modal clears the id list, so each
 * opening starts from an empty list.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Layout(typeof(LayoutChooser))]
public class SygkrisiMisthodosiasApoErgazomeno : ComponentBase
{
    [Inject]
    IToaster _toaster { get; set; }

    [Inject]
    YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }

    /// <summary>
    /// The id of the calculation being compared. It may be null, but the previous-payroll button
    /// needs a value.
    /// </summary>
    [Parameter]
    public int? SelectedYpologismosMisthodosiasIdForSygkrisi { get; set; }

    public bool IsAnazitisiModalOpen { get; set; }

    public bool IsSygkrisiMeTinProigoumeniModalOpen { get; set; }
    public bool IsSygkrisiMeTinProigoumeniLoading { get; set; }

    public async Task OnSygkrisiMeProigoumeniMisthClicked()
    {
        // Clears the list before the await, so the results component, which needs exactly two ids,
        // cannot render ids from an earlier comparison while the request is running.
        _ypologismoiIdsGiaSygkrisi = new List<int>();
        IsSygkrisiMeTinProigoumeniLoading = true;

        // The ! operator only silences the null warning; if the parameter is null, .Value throws
        // InvalidOperationException before any request is sent.
        var previousYpologismosMisthodosias = await _ypologismosMisthodosiasHttpService.GetPreviousMisthodosia(SelectedYpologismosMisthodosiasIdForSygkrisi!.Value);
        PreviousYpologismosMisthodosias = previousYpologismosMisthodosias;

        if (PreviousYpologismosMisthodosias is not null)
        {
            IsSygkrisiMeTinProigoumeniModalOpen = true;

            // Order in the list is the selected calculation first, then the previous one, e.g.
            // [57, 56] when the service returns id 56 for 57.
            _ypologismoiIdsGiaSygkrisi.Add(SelectedYpologismosMisthodosiasIdForSygkrisi!.Value);
            _ypologismoiIdsGiaSygkrisi.Add(PreviousYpologismosMisthodosias.Id);
        }
        else
        {
            _toaster.Error($"Δε βρέθηκε ακριβώς προηγούμενος Υπολογισμός Μισθοδοσίας");
            return;
        }


        IsSygkrisiMeTinProigoumeniLoading = false;
    }

    public YpologismosMisthodosiasListDto PreviousYpologismosMisthodosias { get; set; }

    /// <summary>
    /// Holds the ids passed to the results component; the comparison modal renders that component
    /// only when the list has exactly two entries.
    /// </summary>
    List<int> _ypologismoiIdsGiaSygkrisi { get; set; } = new List<int>();

    private void OnAnazitisiMisthClicked()
    {
        // Starts a fresh list so ids left from the previous-payroll comparison do not carry over;
        // the selected id is added only when the parameter has a value.
        _ypologismoiIdsGiaSygkrisi = new List<int>();
        if (SelectedYpologismosMisthodosiasIdForSygkrisi.HasValue)
            _ypologismoiIdsGiaSygkrisi.Add(SelectedYpologismosMisthodosiasIdForSygkrisi.Value);

        IsAnazitisiModalOpen = true;
    }

    /// <summary>
    /// Builds the markup by hand with the render tree builder. The sequence numbers are fixed per
    /// position so that Blazor's diffing can match elements between renders, and they must stay
    /// unique and in ascending order within this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");

        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "class", "btn btn-primary my-2 mr-2");
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSygkrisiMeProigoumeniMisthClicked));
        builder.AddMarkupContent(6, "<i class=\"fas fa-compress-alt\"></i> Σύγκριση με την προηγούμενη Μισθοδοσία\r\n    ");
        builder.CloseElement();

        builder.AddMarkupContent(7, "\r\n    ");

        builder.OpenElement(8, "button");
        builder.AddAttribute(9, "class", "btn btn-primary my-2");
        builder.AddAttribute(10, "type", "button");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAnazitisiMisthClicked));
        builder.AddMarkupContent(12, "<i class=\"fas fa-search\"></i> Αναζήτηση Μισθοδοσίας για Σύγκριση\r\n    ");
        builder.CloseElement();

        builder.CloseElement();

        // The modal is added to the tree only while its flag is true, so closing it removes the
        // component together with its state.
        if (IsAnazitisiModalOpen)
        {
            builder.OpenComponent<Modal>(13);
            builder.AddAttribute(14, "FixedWidth", "90%");
            builder.AddAttribute(15, "FixedHeight", "90%");
            builder.AddAttribute(16, "Title", "Αναζήτηση Μισθοδοσίας για Σύγκριση");
            builder.AddAttribute(17, "IsOpen", IsAnazitisiModalOpen);
            builder.AddAttribute(18, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsAnazitisiModalOpen = false;
                _ypologismoiIdsGiaSygkrisi = new List<int>();
            }));
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SygkrisiMisthodosion>(20);
                // Passes the nullable id as it stands, so the search component receives null when
                // no calculation is selected.
                content.AddAttribute(21, "SelectedYpologismosMisthodosiasIdForSygkrisi", SelectedYpologismosMisthodosiasIdForSygkrisi);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        if (IsSygkrisiMeTinProigoumeniModalOpen)
        {
            builder.OpenComponent<Modal>(22);
            builder.AddAttribute(23, "FixedWidth", "90%");
            builder.AddAttribute(24, "FixedHeight", "90%");
            builder.AddAttribute(25, "Title", "Σύγκριση με την ακριβώς προηγούμενη Μισθοδοσία");
            builder.AddAttribute(26, "IsOpen", IsSygkrisiMeTinProigoumeniModalOpen);
            builder.AddAttribute(27, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsSygkrisiMeTinProigoumeniModalOpen = false;
                _ypologismoiIdsGiaSygkrisi = new List<int>();
            }));
            builder.AddAttribute(28, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<EgLoader>(29);
                content.AddAttribute(30, "IsLoading", IsSygkrisiMeTinProigoumeniLoading);
                content.CloseComponent();

                // Until both ids are in the list, only the loader is shown inside the modal.
                if (_ypologismoiIdsGiaSygkrisi.Count == 2)
                {
                    content.OpenComponent<ApotelesmataSygkrisisMisthodosion>(31);
                    content.AddAttribute(32, "YpologismoiMisthodosiasGiaSygkrisi", _ypologismoiIdsGiaSygkrisi);
                    content.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
