/*
 * Describes the merge of several Ergazomenos records into one singled-out record, carrying each
 * record's details and related data with a MergeAction attached to every item. Child entities that
 * are listed one by one are wrapped in EntityInfo<T>. Categories that are only counted use
 * MergePlithos, which records a count, an action and the owning ErgazomenosId. Each category here
 * has a same-named list in MergeErgazomenosRequest, where EntityInfo entries become EntityAction
 * ids and single MergePlithos values become lists.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public class MergeErgazomenoiDetailDto
  {

    /// <summary>
    /// Has the same shape as each Ergazomenoi entry, but is kept in its own property.
    /// </summary>
    public MergeErgazomenosDetailInfoDto KiriaKartelaErgazomenou { get; set; }
    public List<MergeErgazomenosDetailInfoDto> Ergazomenoi { get; set; }

    /// <summary>
    /// Holds per-field entries built on PedioProsEnimerosi, each of which adds a
    /// ToKeepFromErgazomenosId.
    /// </summary>
    public List<PedioProsEnimerosiAction> Pedia { get; set; }

  }

  public class MergeErgazomenosDetailInfoDto
  {

    public ErgazomenosDetailDto Ergazomenos { get; set; }
    public List<EntityInfo<SimvasiMergeInfoDto>> Simvaseis { get; set; }
    public List<EntityInfo<ErgazomenosLogariasmosDto>> Logariasmoi { get; set; }
    public List<EntityInfo<ErgazomenosOrarioDto>> Oraria { get; set; }
    public List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>> OikogeneiakesKatastasis { get; set; }
    /// <summary>
    /// Tekna, Sizigoi and AllaMeloi share the MelosDto element type, so only the property tells the
    /// three groups apart.
    /// </summary>
    public List<EntityInfo<MelosDto>> Tekna { get; set; }
    public List<EntityInfo<MelosDto>> Sizigoi { get; set; }
    public List<EntityInfo<MelosDto>> AllaMeloi { get; set; }
    public List<EntityInfo<ErgazomenosTitlosSpoudonDto>> Spoudes { get; set; }
    public List<EntityInfo<ErgazomenosGlossaDto>> Glosses { get; set; }
    public List<EntityInfo<ErgazomenosEpimorfosiDto>> Epimorfoseis { get; set; }
    public List<EntityInfo<ErgazomenosDeksiotitaDto>> Deksiotites { get; set; }

    /// <summary>
    /// Holds one count per category for this record. The request side takes a list of these, so
    /// each entry can name its own ErgazomenosId.
    /// </summary>
    public MergePlithos KartesOrometrisis { get; set; }
    public MergePlithos Proipiresies { get; set; }
    public MergePlithos AmoivesPoines { get; set; }
    public MergePlithos YpiresiakesMetavoles { get; set; }
    public MergePlithos Entaksis { get; set; }
    public MergePlithos Apospasis { get; set; }
    public MergePlithos Topothetiseis { get; set; }
    public MergePlithos Anapiries { get; set; }
    public MergePlithos ProsopikaEggrafa { get; set; }
    public MergePlithos Eggrafa { get; set; }
    public MergePlithos ArcheiaErgani { get; set; }
    public MergePlithos ArcheiaApd { get; set; }
    public MergePlithos Adeies { get; set; }
    public MergePlithos ApofasisKlimakion { get; set; }
    public MergePlithos ApofasisVathmon { get; set; }
    public MergePlithos Dedouleumena { get; set; }
    public MergePlithos KatastasisFMY { get; set; }

  }

  public class SimvasiMergeInfoDto
  {
    public int Id { get; set; }
    public int ErgazomenosId { get; set; }
    public EidosApascholisis EidosApascholisis { get; set; }
    public EidosErgazomenou EidosErgazomenou { get; set; }
    public DateTime? Eos { get; set; }
    public string EidosSymvasisPerigrafi { get; set; }
    public List<string> StoicheiaSymvasis { get; set; }
    public List<string> StoicheiaTameion { get; set; }
    public List<string> ParametroiYpologismouMisthodosias { get; set; }
    /// <summary>
    /// These are counts of dependent records only, not the records themselves.
    /// </summary>
    public int PlithosStoicheiaMisthodosias { get; set; }
    public int PlithosYpologismonMisthodosias { get; set; }
    public int PlithosAnadromikon { get; set; }
    public int PlithosYpologismonProsopikou { get; set; }
    public int PlithosDaneion { get; set; }

  }

  public class MergePlithos
  {

    public int Plithos { get; set; }
    public MergeAction MergeAction { get; set; }
    public int ErgazomenosId { get; set; }

  }

}
