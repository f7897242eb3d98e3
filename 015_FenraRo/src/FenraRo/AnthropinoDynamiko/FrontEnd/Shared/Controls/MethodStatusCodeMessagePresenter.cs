/*
 * Takes a MethodStatusCode and a Font Awesome size, "4x" by default, as component parameters.
 */
using FenraRo.Core.Models.Common;

using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public partial class MethodStatusCodeMessagePresenter
{
    [Parameter]
    public MethodStatusCode MethodStatusCode { get; set; }

    [Parameter]
    public string FontAwesomeSize { get; set; } = "4x";
}
