/*
 * Gives the generic ComboListSelect component the common-lists HTTP service through dependency
 * injection.
 */
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;
using Telerik.Blazor.Components;
using FenraRo.Blazor.NorlaVex.Utils;
using FenraRo.Blazor.NorlaVex.Services;

namespace FenraRo.Blazor.NorlaVex.Components.ComboListSelect;

public partial class ComboListSelect<TItem,TValue>: ComponentBase
{
    [Inject] private CommonListsBaseHttpService BaseLists { get; set; } = null!;

   
}
