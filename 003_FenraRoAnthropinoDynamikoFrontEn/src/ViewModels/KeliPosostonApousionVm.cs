/*
 * Turns one day's absence percentage into an all-day calendar entry. The constructor copies the
 * DTO's day into both Start and End, formats the percentage with "P2" into Title and Description,
 * and assigns a new Guid on each construction.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class KeliPosostonApousionVm
{
    public KeliApousionMonadasDto Dto { get; }

    public bool IsAllDay { get; set; } = true;

    public KeliPosostonApousionVm(KeliApousionMonadasDto Dto)
    {
        Id = Guid.NewGuid();
        Start = Dto.Imera;
        End = Dto.Imera;

        // With "P2", a value of 0.125 shows as 12.50 with a percent sign, in the current culture's
        // layout.
        Title = Dto.ApousiesPercentage.ToString("P2");
        Description = Dto.ApousiesPercentage.ToString("P2");
    }

    public Guid Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public DateTime Start { get; set; }
    public DateTime End { get; set; }
}
