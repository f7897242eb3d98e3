/*
 * Renders the home-page profile card for the signed-in user by building the render tree directly
 * in code instead of from markup. On initialization the component copies the user from the
 * injected app-state service into User, subscribes to the service's user-change event and calls
 * into JavaScript. When that event fires the copy is refreshed and the card re-renders. Dispose
 * removes the subscription. The whole card is wrapped in a NavLink that points to the employees
 * page only for the main layout and for admin or personnel-office users, and to "#" for everyone
 * else.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core;
using FenraRo.Dms.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Home;

[Layout(typeof(LayoutChooser))]
public class HomeErgazomenosInfo : ComponentBase, IDisposable
{
	//INJECTS
	[Inject] private IProsopikoAppStateService appStateSrv { get; set; }
	[Inject] private IJSRuntime _jsRuntime { get; set; }

	//PROPERTIES
	public AppUserFullInfoDto User { get; set; }

	//RENDERING
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The integer passed to each builder call is a fixed sequence number that Blazor uses to
		// match frames between renders, so each call site keeps its own constant and must not be
		// computed at run time.
		builder.OpenComponent<PageTitle>(0);
		builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Αρχική")));
		builder.CloseComponent();
		builder.AddMarkupContent(3, "\r\n\r\n");

		// This reads appStateSrv.User directly rather than the User copy. Both conditions must
		// hold; otherwise the link target is "#" and clicking the card leaves the user on this
		// page.
		var canOpenErgazomenoi = appStateSrv.UserLayout == UserLayout.MainLayout
			&& appStateSrv.User.IsAdminOrYpallilosGrafeiouProsopikou();

		builder.OpenComponent<NavLink>(4);
		builder.AddAttribute(5, "href", canOpenErgazomenoi ? "/ergazomenoi" : "#");
		builder.AddAttribute(6, "class", "card-body dashboard-selection");
		// The method group becomes the NavLink's child content, so the whole profile card is the
		// clickable link area.
		builder.AddAttribute(7, "ChildContent", (RenderFragment)BuildProfileCard);
		builder.CloseComponent();
	}

	private void BuildProfileCard(RenderTreeBuilder builder)
	{
		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "card-block py-0");
		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "media");
		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "media-body white text-left");
		builder.AddMarkupContent(14, "<b><u>ΤΟ ΠΡΟΦΙΛ ΜΟΥ</u></b> <br>");

		if (User != null)
		{
			BuildUserDetails(builder);
		}

		builder.CloseElement();
		builder.AddMarkupContent(55, "\r\n            ");
		builder.AddMarkupContent(56, "<div class=\"media-right white text-right\"><i class=\"fas fa-users font-large-1\"></i></div>");
		builder.CloseElement();
		builder.CloseElement();
	}

	private void BuildUserDetails(RenderTreeBuilder builder)
	{
		builder.OpenElement(15, "span");
		builder.AddMarkupContent(16, "Ονοματεπώνυμο: ");
		builder.AddContent(17, User.FullName);
		builder.CloseElement();
		builder.AddMarkupContent(18, "<br>\r\n                    ");

		builder.OpenElement(19, "span");
		builder.AddContent(20, "Email: ");
		builder.AddContent(21, User.Email);
		builder.CloseElement();
		builder.AddMarkupContent(22, "<br>\r\n                    ");

		var roleDescription = EnumHelper.GetDescription(User.Role);
		builder.OpenElement(23, "span");
		builder.AddMarkupContent(24, "Ρόλος Χρήστη: ");
		builder.AddContent(25, roleDescription);
		builder.CloseElement();
		builder.AddMarkupContent(26, "<br>");

		// The placement role line is shown only when its description text differs from the
		// user-role text. The comparison is on strings, so two different enum values that share a
		// description hide this line.
		var topothetisiRoleDescription = EnumHelper.GetDescription(User.TopothetisiRole);
		if (topothetisiRoleDescription != roleDescription)
		{
			builder.OpenElement(27, "span");
			builder.AddMarkupContent(28, "Ρόλος Τοποθέτησης: ");
			builder.AddContent(29, topothetisiRoleDescription);
			builder.CloseElement();
			builder.AddMarkupContent(30, "\r\n                        <br>");
		}

		// A Default leave role is left out entirely.
		if (User.AdeiesRole != AdeiesRole.Default)
		{
			builder.OpenElement(31, "span");
			builder.AddMarkupContent(32, "Ρόλος Αδειών: ");
			builder.AddContent(33, EnumHelper.GetDescription(User.AdeiesRole));
			builder.CloseElement();
			builder.AddMarkupContent(34, "\r\n                        <br>");
		}

		builder.OpenElement(35, "span");
		builder.AddMarkupContent(36, "\r\n                        ErgazomenosId:\r\n");
		// With no ErgazomenosId, a warning icon is shown in place of the number. Sequences 37 and
		// 38 sit in separate branches, so only one of them is emitted per render.
		if (User.ErgazomenosId.HasValue)
		{
			builder.AddContent(38, User.ErgazomenosId);
		}
		else
		{
			builder.AddMarkupContent(37, "<small class=\"text-warning ml-1 mt-1\"><i class=\"fas fa-exclamation-circle\"></i></small>");
		}
		builder.AddMarkupContent(39, "<br>");
		builder.CloseElement();

		if (User.PermissionToSubmitAdeies != PermissionToSubmitAdeies.None)
		{
			builder.OpenElement(40, "span");
			builder.AddMarkupContent(41, "Δυνατότητα Υποβολής Αιτήσεων Αδειών: ");
			builder.AddContent(42, EnumHelper.GetDescription(User.PermissionToSubmitAdeies));
			builder.CloseElement();
			builder.AddMarkupContent(43, "<br>");
		}

		// A null or empty list renders nothing. Each entry gets its own warning alert, and the
		// loop reuses sequences 46–54 on every pass, so without keys the alerts are matched by
		// position between renders.
		if (User.TheseisPouAnaplironei?.Any() == true)
		{
			builder.OpenElement(44, "div");
			builder.AddAttribute(45, "class", "d-flex flex-column");
			foreach (var thesi in User.TheseisPouAnaplironei)
			{
				builder.OpenElement(46, "div");
				builder.AddAttribute(47, "class", "alert alert-warning d-flex align-items-center mt-2 mb-0");
				builder.AddAttribute(48, "role", "alert");
				builder.AddMarkupContent(49, "<i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                                    ");
				builder.OpenElement(50, "span");
				builder.AddMarkupContent(51, "\r\n                                        Έχετε οριστεί ως ");
				builder.AddMarkupContent(52, "<b>αναπληρωτής</b> του/της Εργαζομένου ");
				builder.OpenElement(53, "b");
				builder.AddContent(54, thesi);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
		}
	}

	//LIFE CYCLE
	protected override async Task OnInitializedAsync()
	{
		User = appStateSrv.User;
		appStateSrv.OnAppUserChange += OnUserChanged;
		// This runs after the event subscription is made, so if the JavaScript call throws,
		// Dispose still has to remove the handler.
		await _jsRuntime.InvokeVoidAsync("taldevelBlazor.requestNotificationsPermission");
	}

	private Task OnUserChanged()
	{
		// The handler re-reads the service's user rather than taking it as an argument, then asks
		// for a re-render.
		User = appStateSrv.User;
		StateHasChanged();
		return Task.CompletedTask;
	}

	public void Dispose()
	{
		// Removing the handler stops the service from keeping this component alive and calling
		// StateHasChanged on it after disposal.
		appStateSrv.OnAppUserChange -= OnUserChanged;
	}
}
