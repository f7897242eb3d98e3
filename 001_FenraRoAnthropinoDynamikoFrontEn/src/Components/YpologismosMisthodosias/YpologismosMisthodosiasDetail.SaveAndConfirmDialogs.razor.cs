/*
 * Save, document loading and dialog content for the YpologismosMisthodosiasDetail component. Save
 * either updates an existing Model along with the changed employee rows, or creates a new Model
 * and navigates to its page, then refreshes the view. Each confirm handler awaits
 * OnYpologismosClicked before clearing its dialog flag, while cancel handlers only clear the flag.
 * Two RenderFragments supply dialog bodies: an AnadromikaList bound to the current Model, and
 * static warning markup.
 */
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

public partial class YpologismosMisthodosiasDetail : IAsyncDisposable
{
    private async Task Save()
    {
        IsLoadingSave = true;
        // A positive Id means the record already exists and is updated; zero or less means it is
        // created.
        if (Model!.Id > 0)
        {
            // A null ChangedErgazomenoi is sent as an empty list.
            var req = new YpologismosMisthodosiasUpdateRequestDto { YpologismosMisthodosiasDto = Model, ChangedYpologismosMisthodosiasErgazomenoi = ChangedErgazomenoi ?? new() };
            var resp = await YpologismosMisthodosiasHttpService.UpdateYpologismoMisthodosiasAsync(req);
            if (resp != null)
            {
                Model = resp;
            }

            // The pending employee changes are cleared even when the update returns null.
            ChangedErgazomenoi?.Clear();
        }
        else
        {
            var resp = await YpologismosMisthodosiasHttpService.CreateYpologismoMisthodosiasAsync(Model!);
            if (resp != null)
            {
                Model = resp.YpologismosMisthodosias;
                CheckRightEktyposiApodeixeonPliromisLinkExists();
                // The new Id is only known after creation, so the browser moves to the saved
                // record's own page.
                _navManager.NavigateTo($"/m/ypologismoi-misthodosias/{Model.Id}", false, false);
            }
        }

        // IsYpologismeno is set only for the Oloklirothike state and is never reset here.
        if (Model?.Katastasi == KatastasiYpologismouMisthodosias.Oloklirothike)
            IsYpologismeno = true;

        StateHasChanged();
        IsLoadingSave = false;
    }

    void OnAddOrChangeErgazomenoClicked()
    {
        IsAddModalOpen = false;
    }

    async Task<List<ErgazomenosEggrafoListDto>> LoadErgazomenoEggrafa()
    {
        // Requests at most 100 documents sorted by Id, filtered by Model's Id and the
        // YpologismosMisthodosias domain type.
        var req = new SubsetRequest
        {
            Sorts = new() { new("Id", true) },
            Filters = new()
            {
                new("ErgazomenosId", Model?.Id.ToString()),
                new("DmsDomainType", "YpologismosMisthodosias")
            },
            Length = 100
        };

        var subset = await ErgazomenoiEggrafaHttpService!.GetEggrafaErgazomenouSubset(req);

        // Returns an empty list when no subset comes back.
        return subset?.Data.ToList() ?? new();
    }

    RenderFragment AnadromikaProsPliromiContent => builder =>
    {
        builder.OpenComponent<AnadromikaList>(0);
        // Attribute sequence numbers 0 to 3 stay fixed so the renderer can diff this fragment.
        builder.AddAttribute(1, "AnadromikaProsPliromi", (int?)Model!.Id);
        builder.AddAttribute(2, "HasErgazomenous", (bool?)HasErgazomenous);
        builder.AddAttribute(3, "OnApothikeusiAnadromikonClicked",
            EventCallback.Factory.Create<IEnumerable<AnadromikoListDto>>(this, async toSave => await OnAnadromikaProsPliromiSaveClicked(toSave)));
        builder.CloseComponent();
    };

    static readonly RenderFragment YpologismosWarningContent = builder =>
    {
        // Two paragraphs of static markup, the first in bold.
        builder.AddMarkupContent(0, "<p class=\"fw-bold\">Με την έναρξη του υπολογισμού θα διαγραφούν όλα δεδομένα των εργαζομένων.</p>\r\n        ");
        builder.AddMarkupContent(1, "<p>Είστε σίγουροι πως θέλετε να συνεχίσετε;</p>");
    };

    async Task OnConfirmYpologismos()
    {
        // Passes true, as the EpanaYpologismos handler does; the MiOlokliromenon handler passes
        // false.
        await OnYpologismosClicked(true);
        IsConfirmDialogOpen_Ypologismos = false;
    }

    void OnCancelYpologismos(object args)
    {
        IsConfirmDialogOpen_Ypologismos = false;
    }

    async Task OnConfirmYpologismosMiOlokliromenon()
    {
        await OnYpologismosClicked(false);
        IsConfirmDialogOpen_YpologismosMiOlokliromenon = false;
    }

    void OnCancelYpologismosMiOlokliromenon(object args)
    {
        IsConfirmDialogOpen_YpologismosMiOlokliromenon = false;
    }

    async Task OnConfirmEpanaYpologismos()
    {
        await OnYpologismosClicked(true);
        IsConfirmDialogOpen_EpanaYpologismos = false;
    }

    void OnCancelEpanaYpologismos(object args)
    {
        IsConfirmDialogOpen_EpanaYpologismos = false;
    }
}
