/*
 * Declares, as public instance fields, the filters for this criteria set and the extra filters
 * used by two printable document types. GetFilters returns only the general search group, ordered
 * by theme: identity fields, deactivation, Gsis fields, tags, flags, tax-office ids, holds,
 * balance ranges and the Praxi fields. GetPrintFilters selects a print group by document type.
 * AtokimikiEidopoiisiOfeileth gets the Eidopoiisi fields with their two id lists,
 * Esoda_KiniseisOfeiletiByXreosi gets the Kiniseis fields plus OfeilethsId, and every other type
 * gets an empty list. None of these filters sets SqlParameterName, unlike the other criteria class
 * here.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria;

public class OfeiletesCriteria : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// Eponymia, OfeilethsKodikos and OfeilethsAFM are the only filters in this class created with
    /// IsSelected = true; all others keep the default.
    /// </summary>
    public FilterCriteriaDto Eponymia = new() { Name = nameof(Eponymia), Label = "Επωνυμία", Type = "string", IsSelected = true};
    public FilterCriteriaDto OfeilethsKodikos = new() { Name = nameof(OfeilethsKodikos), Label = "Κωδικός", Type = "string", IsSelected = true};
    public FilterCriteriaDto OfeilethsAFM = new() { Name = nameof(OfeilethsAFM), Label = "Α.Φ.Μ.", Type = "string", IsSelected = true };
    /// <summary>
    /// Typed "long". It is the only field that appears both in GetFilters and in a GetPrintFilters
    /// branch, the one for Esoda_KiniseisOfeiletiByXreosi.
    /// </summary>
    public FilterCriteriaDto OfeilethsId = new() { Name = nameof(OfeilethsId), Label = "Α/Α", Type = "long"};
    public FilterCriteriaDto Poli = new() { Name = nameof(Poli), Label = "Πόλη", Type = "string"};
    /// <summary>
    /// Boolean filters in the search group pass true to GetBooleanDatamap. The notification group
    /// below passes false instead, so keep that argument when adding a flag to either group.
    /// </summary>
    public FilterCriteriaDto IsGenikiKivernisi = new() { Name = nameof(IsGenikiKivernisi), Label = "Γενική Κυβέρνηση", Type = "bool", DataMap = GetBooleanDatamap(true) };
    
    public FilterCriteriaDto Apenergopoiimenos = new() { 
        Name = nameof(Apenergopoiimenos), 
        Label = "Απενεργοποιήμένος", 
        Type = "bool", 
        DataMap = GetBooleanDatamap(true),
    };
    
    /// <summary>
    /// Each date range is two independent filters, Apo then Eos, with no link between them in this
    /// class. GetFilters keeps each pair adjacent, and nothing here checks that the lower bound
    /// comes first.
    /// </summary>
    public FilterCriteriaDto HmeromhniaApenergopoihshsApo = new() { Name = nameof(HmeromhniaApenergopoihshsApo), Label = "Ημ. Απενεργοποίησης (από)", Type = "DateTime" };
    public FilterCriteriaDto HmeromhniaApenergopoihshsEos = new() { Name = nameof(HmeromhniaApenergopoihshsEos), Label = "Ημ. Απενεργοποίησης (εώς)", Type = "DateTime" };
    /// <summary>
    /// Multi-value filters state their element type in the Type string. These search-group id lists
    /// use "List&lt;int&gt;", while the two print-only id lists use "List&lt;long&gt;".
    /// </summary>
    public FilterCriteriaDto AitiologiaApenergopoihshsOfeilethIds = new() { Name = nameof(AitiologiaApenergopoihshsOfeilethIds), Label = "Αιτιολογία Απενεργοποίησης", Type = "List<int>" };
    
    public FilterCriteriaDto IsGsis = new() { 
        Name = nameof(IsGsis), 
        Label = "Γ.Γ.Π.Σ.",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto HmerominiaGsisApo = new() { Name = nameof(HmerominiaGsisApo), Label = "Ημ. Γ.Γ.Π.Σ. (από)", Type = "DateTime" };
    public FilterCriteriaDto HmerominiaGsisEos = new() { Name = nameof(HmerominiaGsisEos), Label = "Ημ. Γ.Γ.Π.Σ. (εώς)", Type = "DateTime" };
    public FilterCriteriaDto OfeilethsTagIds = new() { Name = nameof(OfeilethsTagIds), Label = "Ετικέτα", Type = "List<int>" };
    
    public FilterCriteriaDto MeDiakanonismo = new() { 
        Name = nameof(MeDiakanonismo), 
        Label = "Με Διακανονισμό",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto HasEnergiPagiaEntoli = new() { 
        Name = nameof(HasEnergiPagiaEntoli), 
        Label = "Ενεργή Πάγια Εντολή",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto HasDynatotitaSympsifismou = new() { 
        Name = nameof(HasDynatotitaSympsifismou), 
        Label = "Δυνατότητα Συμψηφισμού",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto KodikosDias = new() { Name = nameof(KodikosDias), Label = "Κωδικός Δ.Ι.Α.Σ.", Type = "string" };
    public FilterCriteriaDto DoyIds = new() { Name = nameof(DoyIds), Label = "Δ.Ο.Υ.", Type = "List<int>" };
    
    public FilterCriteriaDto HasForologikiDesmeusi = new() { 
        Name = nameof(HasForologikiDesmeusi), 
        Label = "Φορολογική Δέσμευση",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto HasDesmefsiAkiniton = new() { 
        Name = nameof(HasDesmefsiAkiniton), 
        Label = "Δέσμευση Ακινήτων",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto HasDesmefsiKiniton = new() { 
        Name = nameof(HasDesmefsiKiniton), 
        Label = "Δέσμευση Κινήτων",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    /// <summary>
    /// Three decimal ranges, one for each balance kind. As with the dates, each bound is a separate
    /// filter, and GetFilters lists them pair by pair in this order.
    /// </summary>
    public FilterCriteriaDto YpoloipoDesmeumenonOfeilonApo = new() { Name = nameof(YpoloipoDesmeumenonOfeilonApo), Label = "Υπόλοιπο Δεσμ. Οφειλών (από)", Type = "decimal"};
    public FilterCriteriaDto YpoloipoDesmeumenonOfeilonEos = new() { Name = nameof(YpoloipoDesmeumenonOfeilonEos), Label = "Υπόλοιπο Δεσμ. Οφειλών (εώς)", Type = "decimal"};
    
    public FilterCriteriaDto YpoloipoLixiprothesmonOfeilonApo = new() { Name = nameof(YpoloipoLixiprothesmonOfeilonApo), Label = "Υπόλοιπο Ληξ/σμων Οφειλών (από)", Type = "decimal"};
    public FilterCriteriaDto YpoloipoLixiprothesmonOfeilonEos = new() { Name = nameof(YpoloipoLixiprothesmonOfeilonEos), Label = "Υπόλοιπο Ληξ/σμων Οφειλών (εώς)", Type = "decimal"};
    
    public FilterCriteriaDto YpoloipoBebaiomenonOfeilonApo = new() { Name = nameof(YpoloipoBebaiomenonOfeilonApo), Label = "Υπόλοιπο Βεβαιωμένων Οφειλών (από)", Type = "decimal"};
    public FilterCriteriaDto YpoloipoBebaiomenonOfeilonEos = new() { Name = nameof(YpoloipoBebaiomenonOfeilonEos), Label = "Υπόλοιπο Βεβαιωμένων Οφειλών (εώς)", Type = "decimal"};
    
    /// <summary>
    /// HasPraxi and ArithmosPraxisEidopoiisis are listed together in GetFilters, just before
    /// HasDesmefsiApoOfeilesEtairias, which closes the list.
    /// </summary>
    public FilterCriteriaDto HasPraxi = new() { 
        Name = nameof(HasPraxi), 
        Label = "Πράξη Ειδοποίητηρίου",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    public FilterCriteriaDto ArithmosPraxisEidopoiisis = new() { Name = nameof(ArithmosPraxisEidopoiisis), Label = "Αριθμός Πράξης Ειδοποίητηρίου", Type = "int"};
    
    public FilterCriteriaDto HasDesmefsiApoOfeilesEtairias = new() {
        Name = nameof(HasDesmefsiApoOfeilesEtairias),
        Label = "Δέσμευση Από Οφειλές Εταιρίας",
        Type = "bool",
        DataMap = GetBooleanDatamap(true)
    };
    
    #region Filters for Kiniseis
    
    /// <summary>
    /// GetFilters leaves out this region. These seven fields are returned only by GetPrintFilters
    /// for Esoda_KiniseisOfeiletiByXreosi, in the order declared here.
    /// </summary>
    public FilterCriteriaDto KiniseisHmeromhniaEos = new()
    {
        Name = nameof(KiniseisHmeromhniaEos),
        Label = "Ημερομηνία εώς",
        Type = "DateTime",
    };
    
    public FilterCriteriaDto KiniseisIncludeOikothen = new()
    {
        Name = nameof(KiniseisIncludeOikothen),
        Label = "Εμφάνιση οίκοθεν",
        Type = "bool",
        DataMap = GetBooleanDatamap(true),
    };
    
    public FilterCriteriaDto KiniseisIncludeParastatikaEsodon = new()
    {
        Name = nameof(KiniseisIncludeParastatikaEsodon),
        Label = "Εμφάνιση παραστατικών",
        Type = "bool",
        DataMap = GetBooleanDatamap(true),
    };
    
    public FilterCriteriaDto KiniseisIncludeTriplotipaApefthiasEispraksis = new()
    {
        Name = nameof(KiniseisIncludeTriplotipaApefthiasEispraksis),
        Label = "Εμφάνιση τριπλοτύπων",
        Type = "bool",
        DataMap = GetBooleanDatamap(true),
    };
    
    public FilterCriteriaDto KiniseisSortByDate = new()
    {
        Name = nameof(KiniseisSortByDate),
        Label = "Ταξινόμηση με ημερομηνία",
        Type = "bool",
        DataMap = GetBooleanDatamap(true),
    };
    
    /// <summary>
    /// Disabled and hidden from the UI, yet it is still returned in the Kiniseis print list.
    /// Removing it from that list would drop it from the print filters entirely.
    /// </summary>
    public FilterCriteriaDto KiniseisEmfanisiMidenikonSeKeniEktyposi = new()
    {
        Name = nameof(KiniseisEmfanisiMidenikonSeKeniEktyposi),
        Label = "Εμφάνιση Μηδενικών σε κενή εκτύπωση",
        Type = "bool",
        IsDisabled = true,
        IsHiddenFromUI = true,
        DataMap = GetBooleanDatamap(true),
    };

    /// <summary>
    /// A text filter: the message printed when the statement has no movements.
    /// </summary>
    public FilterCriteriaDto KiniseisMessageForNoKiniseis = new()
    {
        Name = nameof(KiniseisMessageForNoKiniseis),
        Label = "Κείμενο κενής εκτύπωσης",
        Type = "string",
    };

    #endregion
    
    #region Filters for Email Notification
    
    /// <summary>
    /// Disabled and hidden, like IdsEggrafon. Together the two head the AtokimikiEidopoiisiOfeileth
    /// print list, and GetFilters includes neither.
    /// </summary>
    public FilterCriteriaDto IdsOfeileton = new() { Name = nameof(IdsOfeileton), Label = "Οφειλέτες", Type = "List<long>",
        IsDisabled = true,
        IsHiddenFromUI = true,
    };
    
    public FilterCriteriaDto IdsEggrafon = new() { Name = nameof(IdsEggrafon), Label = "IdsEggrafon", Type = "List<long>",
        IsDisabled = true,
        IsHiddenFromUI = true,
    };
    
    /// <summary>
    /// Notification booleans pass false to GetBooleanDatamap, while every boolean in the search and
    /// Kiniseis groups passes true.
    /// </summary>
    public FilterCriteriaDto EidopoiisiShowOnlyLixiprothesmes = new() { Name = nameof(EidopoiisiShowOnlyLixiprothesmes), Label = "Εμφάνιση ληξιπρόθεσμων οφειλών", Type = "bool", DataMap = GetBooleanDatamap(false) };
    
    public FilterCriteriaDto EidopoiisiMeProsafksisi = new() { Name = nameof(EidopoiisiMeProsafksisi), Label = "Εμφάνιση προσαυξήσεων", Type = "bool", DataMap = GetBooleanDatamap(false) };
    
    public FilterCriteriaDto EidopoiisiShowBebaiomenes = new() { Name = nameof(EidopoiisiShowBebaiomenes), Label = "Εμφάνιση βεβαιωμένων", Type = "bool", DataMap = GetBooleanDatamap(false) };
    public FilterCriteriaDto EidopoiisiShowMhBebaiomenes = new() { Name = nameof(EidopoiisiShowMhBebaiomenes), Label = "Εμφάνιση μη βεβαιωμένων", Type = "bool", DataMap = GetBooleanDatamap(false) };
    /// <summary>
    /// Both are single lower bounds with no matching Eos filter, unlike the due-date pair declared
    /// just after.
    /// </summary>
    public FilterCriteriaDto EidopoiisiSinolikoPosoApo = new() { Name = nameof(EidopoiisiSinolikoPosoApo), Label = "Σύνολο οφειλών από", Type = "decimal" };
    public FilterCriteriaDto EidopoiisiPosoOfeilisApo = new() { Name = nameof(EidopoiisiPosoOfeilisApo), Label = "Ποσό οφειλής από", Type = "decimal" };
    /// <summary>
    /// Disabled and hidden like the two id lists, but in the print list it sits among the visible
    /// notification filters, between EidopoiisiPosoOfeilisApo and the due-date range.
    /// </summary>
    public FilterCriteriaDto EidopoiisiHmEktiposis = new() { Name = nameof(EidopoiisiHmEktiposis), Label = "Ημερομηνία εκτύπωσης", Type = "DateTime", 
        IsDisabled = true,
        IsHiddenFromUI = true,
    };
    public FilterCriteriaDto EidopoiisiHmLixisApo = new() { Name = nameof(EidopoiisiHmLixisApo), Label = "Ημερομηνία λήξης από", Type = "DateTime" };
    public FilterCriteriaDto EidopoiisiHmLixisEos = new() { Name = nameof(EidopoiisiHmLixisEos), Label = "Ημερομηνία λήξης εώς", Type = "DateTime" };
    
    #endregion
    
    /// <summary>
    /// A new list is built on each call, so adding or removing entries in one result leaves the
    /// next call unchanged. The Kiniseis and notification fields are left out on purpose, so a new
    /// search filter must be added here as well as declared.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        return new List<FilterCriteriaDto>
        {
            Eponymia, 
            OfeilethsKodikos, 
            OfeilethsAFM, 
            OfeilethsId, 
            Poli, 
            IsGenikiKivernisi, 
            
            Apenergopoiimenos,
            HmeromhniaApenergopoihshsApo,
            HmeromhniaApenergopoihshsEos,
            AitiologiaApenergopoihshsOfeilethIds,
            
            IsGsis,
            HmerominiaGsisApo,
            HmerominiaGsisEos,
            OfeilethsTagIds,
            
            MeDiakanonismo,
            
            HasEnergiPagiaEntoli,
            HasDynatotitaSympsifismou,
            
            KodikosDias,
            DoyIds,
            
            HasForologikiDesmeusi,
            HasDesmefsiAkiniton,
            HasDesmefsiKiniton,
            
            YpoloipoDesmeumenonOfeilonApo,
            YpoloipoDesmeumenonOfeilonEos,
            YpoloipoLixiprothesmonOfeilonApo,
            YpoloipoLixiprothesmonOfeilonEos,
            YpoloipoBebaiomenonOfeilonApo,
            YpoloipoBebaiomenonOfeilonEos,
            
            HasPraxi,
            ArithmosPraxisEidopoiisis,
            
            HasDesmefsiApoOfeilesEtairias,
        };
    }
    
    /// <summary>
    /// Only two document types get filters here. Each branch builds a fresh list whose order is the
    /// order written in that branch.
    /// </summary>
    public override IList<FilterCriteriaDto> GetPrintFilters(TiposEggrafou tiposEggrafou)
    {
        switch (tiposEggrafou)
        {
            // This branch does not follow declaration order: EidopoiisiMeProsafksisi comes before
            // EidopoiisiShowOnlyLixiprothesmes, although it is declared after it.
            case TiposEggrafou.AtokimikiEidopoiisiOfeileth:
                return new List<FilterCriteriaDto>
                {
                    IdsOfeileton,
                    IdsEggrafon,
                        
                    EidopoiisiMeProsafksisi,
                    EidopoiisiShowOnlyLixiprothesmes,
                    
                    EidopoiisiShowBebaiomenes, 
                    EidopoiisiShowMhBebaiomenes, 
                    EidopoiisiSinolikoPosoApo, 
                    EidopoiisiPosoOfeilisApo, 
                    EidopoiisiHmEktiposis, 
                    EidopoiisiHmLixisApo, 
                    EidopoiisiHmLixisEos
                };
            // Lists the seven Kiniseis fields in declaration order, then adds OfeilethsId from the
            // search group as the last entry.
            case TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi:
                return new List<FilterCriteriaDto>
                {
                    KiniseisHmeromhniaEos,
                    KiniseisIncludeOikothen,
                    KiniseisIncludeParastatikaEsodon,
                    KiniseisIncludeTriplotipaApefthiasEispraksis,
                    KiniseisSortByDate,
                    KiniseisEmfanisiMidenikonSeKeniEktyposi,
                    KiniseisMessageForNoKiniseis,
                    
                    OfeilethsId,
                };
            
            // Any other document type, including an undefined enum value, gets an empty list
            // rather than null, so callers can enumerate the result without a null check.
            default:
                return new List<FilterCriteriaDto>();
        }
    }
}
