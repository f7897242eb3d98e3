/*
 * Renders the notification screens against a started test context and checks them through their
 * markup. Each test seeds records with ctx.Store, opens a route with ProsopikoScreens.Open, then
 * waits on the markup, since the lists load asynchronously.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The notification screens of the staff module: in-app notifications, bulk jobs and emails.
/// </summary>
public class NotificationsTests
{
    [Fact]
    public async Task The_lists_show_the_stored_notifications_and_emails()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Notification", new { ContentSortText = "Νέα αίτηση άδειας", DateCreated = new DateTime(2025, 3, 1) });
        // SendStatus 2 is the value the email list is expected to show as the send-or-store
        // failure text checked below.
        await ctx.Store("ExternalNotifications", new { Apodektis = "maria@example.gr", SendStatus = 2, ErrorMessage = "SMTP" });

        var app = ProsopikoScreens.Open(ctx, "/InAppNotificationsList");
        app.WaitForAssertion(() => Assert.Contains("Νέα αίτηση άδειας", app.Markup), TimeSpan.FromSeconds(30));

        // Navigation goes through InvokeAsync so it runs on the renderer's dispatcher, and the
        // same rendered app then shows the emails route.
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/NotificationEmailsList"));
        app.WaitForAssertion(() => Assert.Contains("maria@example.gr", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Αποτυχία αποστολής ή αποθήκευσης", app.Markup);
    }

    [Fact]
    public async Task A_failed_email_is_sent_again_after_confirmation_and_takes_the_answered_status()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ExternalNotifications", new { Apodektis = "maria@example.gr", SendStatus = 2 });
        var app = ProsopikoScreens.Open(ctx, "/NotificationEmailsList");
        app.WaitForAssertion(() => app.Find("button[title='Επαναποστολή']").Click(), TimeSpan.FromSeconds(30));

        // The resend asks for confirmation first, and the Ναι button exists only once that prompt
        // has rendered, hence the wait.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), TimeSpan.FromSeconds(30));

        app.WaitForAssertion(() => Assert.Contains("θα αποσταλεί σύντομα", app.Markup), TimeSpan.FromSeconds(30));
    }
}
