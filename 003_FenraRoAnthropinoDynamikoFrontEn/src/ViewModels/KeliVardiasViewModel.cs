/*
 * Builds calendar view models for leave and shift entries. GetResourceList turns seven EidosKeliou
 * values into resources, and KeliAdeiasVm.ResourceId uses the same enum ToString, so each leave
 * entry finds its resource by Value. KeliAdeiasVm exposes its DTO's fields as read-only calendar
 * properties. KeliVardiasVm wraps a shift DTO and exposes the weekday it starts on.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Extensions;

using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class KeliAdeiasVm
{
    public static List<KeliResource> GetResourceList()
    {
        // Each call builds a new list, so changes a caller makes to it do not affect other
        // callers.
        var resources = new List<KeliResource>() 
        {
            new KeliResource() { Value = EidosKeliou.KanonikiAdeia.ToString(), Text = EidosKeliou.KanonikiAdeia.ToDescription(), Color = "DarkKhaki" },
            new KeliResource() { Value = EidosKeliou.EpiploYpallilou.ToString(), Text = EidosKeliou.EpiploYpallilou.ToDescription(), Color = "GoldenRod" },
            new KeliResource() { Value = EidosKeliou.RepoRepoEpaggelmatiki.ToString(), Text = EidosKeliou.RepoRepoEpaggelmatiki.ToDescription(), Color = "SeaGreen" },
            new KeliResource() { Value = EidosKeliou.RepoRepoGameri.ToString(), Text = EidosKeliou.RepoRepoGameri.ToDescription(), Color = "MediumSeaGreen" },
            new KeliResource() { Value = EidosKeliou.Kyoferisi.ToString(), Text = EidosKeliou.Kyoferisi.ToDescription(), Color = "LightBlue" },
            new KeliResource() { Value = EidosKeliou.Meletiki.ToString(), Text = EidosKeliou.Meletiki.ToDescription(), Color = "SteelBlue" },
            new KeliResource() { Value = EidosKeliou.Logou.ToString(), Text = EidosKeliou.Logou.ToDescription(), Color = "FireBrick" },
        };

        return resources;
    }

    /// <summary>
    /// This must equal a Value from GetResourceList; an EidosKeliou outside those seven values
    /// matches no resource.
    /// </summary>
    public string ResourceId => Dto.EidosKeliou.ToString();

    public KeliAdeiasDto Dto { get; }

    public Guid Id { get; set; }
    public string Title => Dto.Titlos;
    public string Description => Dto.Scholio;
    public DateTime Start => Dto.Apo;
    public DateTime End => Dto.Eos;
    public bool IsAllDay => Dto.Oloimero;
    public bool HasChanges { get; set; }

    /// <summary>
    /// Id is not set here and stays Guid.Empty.
    /// </summary>
    public KeliAdeiasVm()
    {
        Dto = new KeliAdeiasDto();
    }

    public KeliAdeiasVm(KeliAdeiasDto dto)
    {
        Dto = dto;
        // Id is a new Guid on every wrapping, so wrapping the same DTO twice gives two different
        // Ids.
        Id = Guid.NewGuid();
    }
}

public class KeliVardiasVm
{
    public KeliVardiasDto Dto { get; }
    /// <summary>
    /// The weekday comes from the start time only, so a shift that crosses midnight counts under
    /// its starting day.
    /// </summary>
    public DayOfWeek DayOfWeek => Dto.Apo.DayOfWeek;
    public bool HasChanges { get; set; }

    public KeliVardiasVm(KeliVardiasDto dto)
    {
        Dto = dto;
    }
}
