/*
 * Renders each item in Items as a badge span, with its CSS class built from the item's Color
 * description, an optional icon, and then the item's Perigrafi text.
 */
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Core.Extensions;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls;

public class EgEntityStatePreview : ComponentBase
{
	[Parameter] public ICollection<EntityStatePreviewItem> Items { get; set; } = null!;

	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		// Items is enumerated directly, so the parameter must be set before rendering.
		foreach (var item in Items)
		{
			__builder.OpenElement(0, "span");
			__builder.AddAttribute(1, "class", "badge bg-" + item.Color.ToDescription());
			// The icon element appears only when Icon has a value.
			if (item.Icon.HasValue)
			{
				__builder.OpenElement(2, "i");
				__builder.AddAttribute(3, "class", $"{item.Icon.ToDescription()} mx-1");
				__builder.AddAttribute(4, "style", "margin-right: 0.25rem");
				__builder.CloseElement();
			}
			__builder.AddContent(5, item.Perigrafi);
			__builder.CloseElement();
		}
	}
}
