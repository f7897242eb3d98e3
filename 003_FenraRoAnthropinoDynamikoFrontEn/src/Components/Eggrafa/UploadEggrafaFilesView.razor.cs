/*
 * Code-behind for a component that shows a list of employee documents in a chosen view and passes
 * download requests back to its parent.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;


[Layout(typeof(LayoutChooser))]
public partial class UploadEggrafaFilesView
{
    [Parameter] public EggrafaViewOptions ViewOption { get; set; }
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }
    /// <summary>
    /// The parent supplies the download handling; this component only raises the callback with a
    /// Guid.
    /// </summary>
    [Parameter] public EventCallback<Guid> OnEggrafoDownloadClicked { get; set; }
}
