/*
 * Takes the shared special-form data as a Blazor parameter and also exposes it as
 * DedomenaFormasYpologismouOromisthionDto. It declares a callback through which a list of
 * ImeraOromisthiouDto values can be passed to the parent component.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;

[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public partial class EidikiFormaOromisthion
{
    private DedomenaEidikisFormasYpologismouDto dedomenaFormasYpologismou;
    [Parameter]
    public DedomenaEidikisFormasYpologismouDto DedomenaFormasYpologismou
    {
        get => dedomenaFormasYpologismou;
        set
        {
            dedomenaFormasYpologismou = value;
            // Null when the value is of another type, and reset on every assignment, because the
            // parameter setter overwrites it.
            DedomenaFormasYpologismouOromisthion = value as DedomenaFormasYpologismouOromisthionDto;

        }
    }
    /// <summary>
    /// If the parent binds no handler, invoking this default EventCallback does nothing.
    /// </summary>
    [Parameter]
    public EventCallback<List<ImeraOromisthiouDto>> OnYpologismoiOromisthionChanged { get; set; }
    public DedomenaFormasYpologismouOromisthionDto DedomenaFormasYpologismouOromisthion { get; set; }
}
