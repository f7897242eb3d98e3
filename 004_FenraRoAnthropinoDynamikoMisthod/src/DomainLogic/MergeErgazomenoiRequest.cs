/*
 * Request shapes for the merge. One asks for the details of a main id plus other ids, one carries
 * flags and modes for the merge run, and one submits the chosen actions per field, per entity and
 * per counted category. Entity choices travel as EntityAction id pairs rather than as full
 * entities.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  /// <summary>
  /// Its main id and id list match the KiriaKartelaErgazomenou and Ergazomenoi split in
  /// MergeErgazomenoiDetailDto.
  /// </summary>
  public class ErgazomenoiDetailRequest
  {
    public int KyriosErgazomenosId { get; set; }
    public List<int> ErgazomenoiIds { get; set; }
  }

  public class MergeErgazomenousRequest
  {

    // Algorithmos Sygchoneusis
    public bool MonoEnergous { get; set; }
    public bool SinthikiKai { get; set; }
    public List<int> EidosSymvasisIds { get; set; }
    public TroposLeitourgias TroposLeitourgias { get; set; }
    public bool KaiPatronimo { get; set; }
    public TroposLeitourgiasStoicheiaMitroon TroposLeitourgiasStoicheiaMitroon { get; set; }

  }

  /// <summary>
  /// Mirrors MergeErgazomenosDetailInfoDto category by category. The 11 EntityInfo lists there
  /// become EntityAction lists here, and the 17 single MergePlithos values there become lists.
  /// </summary>
  public class MergeErgazomenosRequest
  {
    public int ErgazomenosKiriosId { get; set; }
    public List<PedioProsEnimerosiAction> Pedia { get; set; }
    public List<int> ToMergeErgazomenoiIds { get; set; }
    public List<EntityAction> Logariasmoi { get; set; }
    public List<EntityAction> Simvaseis { get; set; }
    public List<EntityAction> Oraria { get; set; }
    public List<EntityAction> OikogeneiakesKatastasis { get; set; }
    public List<EntityAction> Tekna { get; set; }
    public List<EntityAction> Sizigoi { get; set; }
    public List<EntityAction> AllaMeloi { get; set; }
    public List<EntityAction> Spoudes { get; set; }
    public List<EntityAction> Glosses { get; set; }
    public List<EntityAction> Epimorfoseis { get; set; }
    public List<EntityAction> Deksiotites { get; set; }

    /// <summary>
    /// This is a list rather than a single value, because each MergePlithos carries its own
    /// ErgazomenosId and action.
    /// </summary>
    public List<MergePlithos> KartesOrometrisis { get; set; }
    public List<MergePlithos> Proipiresies { get; set; }
    public List<MergePlithos> AmoivesPoines { get; set; }
    public List<MergePlithos> YpiresiakesMetavoles { get; set; }
    public List<MergePlithos> Entaksis { get; set; }
    public List<MergePlithos> Apospasis { get; set; }
    public List<MergePlithos> Topothetiseis { get; set; }
    public List<MergePlithos> Anapiries { get; set; }
    public List<MergePlithos> ProsopikaEggrafa { get; set; }
    public List<MergePlithos> Eggrafa { get; set; }
    public List<MergePlithos> ArcheiaErgani { get; set; }
    public List<MergePlithos> ArcheiaApd { get; set; }
    public List<MergePlithos> ApofasisKlimakion { get; set; }
    public List<MergePlithos> ApofasisVathmon { get; set; }

    public List<MergePlithos> Adeies { get; set; }
    public List<MergePlithos> Dedouleumena { get; set; }
    public List<MergePlithos> KatastasisFMY { get; set; }

  }

  /// <summary>
  /// Pairs a MergeAction with a whole entity of any type, while EntityAction below pairs it with
  /// just an id.
  /// </summary>
  public class EntityInfo<T>
  {
    public MergeAction MergeAction { get; set; }
    public T Entity { get; set; }
  }

  public class EntityAction
  {
    public MergeAction MergeAction { get; set; }
    public int EntityId { get; set; }
  }
}
