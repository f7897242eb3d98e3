/*
 * Code-behind for a Blazor component that edits the health-committee details of a leave
 * application. The parent passes in the application DTO and lists of id/label pairs. The component
 * exposes the DTO's committee status enum as a nullable int so it can be bound against integer
 * keys.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Layout(typeof(LayoutChooser))]
public partial class AitisiAdeiasStoixeiaYgeionomikisEpitropis
{
    [Parameter]
    public AitisiAdeiasDto Model { get; set; }

    /// <summary>
    /// Items are shown by Value and bound by Key, which is the committee id.
    /// </summary>
    [Parameter]
    public List<Pair<int, string>> YgeionomikesEpitropes { get; set; }

    [Parameter]
    public List<Pair<int, string>> KatastaseisYgeionomikisEpitropis { get; set; }
    [Parameter]
    public bool IsInFullWidth { get; set; } = false;

    /// <summary>
    /// Converts the status on Model to and from its integer value, with null passing through both
    /// ways. Model must be set before either accessor runs.
    /// </summary>
    public int? KatastasiYgeionomikisEpitropisId 
    { 
        get
        {
            return Model.KatastasiYgeionomikisEpitropis.HasValue ? (int?)Model.KatastasiYgeionomikisEpitropis : null;
        }
        set
        {
            Model.KatastasiYgeionomikisEpitropis = value.HasValue ? 
                (KatastasiYgeionomikisEpitropisAitisis?)value.Value : null;
        }
    }

    [Inject]
    private IProsopikoAppStateService _appStateSrv { get; set; }
}
