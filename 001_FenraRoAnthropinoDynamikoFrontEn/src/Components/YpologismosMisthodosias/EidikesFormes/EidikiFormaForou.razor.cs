/*
 * Takes the shared special-form calculation data as a Blazor parameter and keeps a second
 * reference to it typed as DedomenaFormasYpologismouForou, together with a fixed Greek culture.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using System.Globalization;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;

public partial class EidikiFormaForou
{
    private DedomenaEidikisFormasYpologismouDto dedomenaFormasYpologismou;
    [Parameter]
    public DedomenaEidikisFormasYpologismouDto DedomenaFormasYpologismou
    {
        get => dedomenaFormasYpologismou;
        set
        {
            dedomenaFormasYpologismou = value;
            // The as cast leaves this null when the passed value is of another type, so code that
            // uses it must allow for null.
            dedomenaFormasYpologismouForou = value as DedomenaFormasYpologismouForou;
        }
    }
    private DedomenaFormasYpologismouForou dedomenaFormasYpologismouForou { get; set; }
    /// <summary>
    /// Fixed to el-GR, so it does not depend on the thread's current culture.
    /// </summary>
    private CultureInfo cultureInfo = CultureInfo.GetCultureInfo("el-GR");
}
