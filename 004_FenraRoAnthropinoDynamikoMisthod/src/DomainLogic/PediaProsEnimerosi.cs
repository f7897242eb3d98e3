/*
 * Keeps one shared, static catalogue of 27 fields of ErgazomenosDetailDto. Each entry pairs a
 * display label with the PropertyInfo found by name through reflection. The merge DTOs reuse this
 * entry type through PedioProsEnimerosiAction, which adds a ToKeepFromErgazomenosId.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public static class PediaProsEnimerosi
  {
    /// <summary>
    /// This is a getter rather than a field, so the initializer of Pedia can use it without
    /// depending on static field order.
    /// </summary>
    public static Type ErgazomenosType => typeof(ErgazomenosDetailDto);
    /// <summary>
    /// Built once during static initialization. Type.GetProperty returns null for a name that has
    /// no public property, so renaming a member of ErgazomenosDetailDto leaves a null PropertyInfo
    /// here instead of failing at build time. The setter is public and the list is mutable, so any
    /// change is seen by every user of the class.
    /// </summary>
    public static List<PedioProsEnimerosi> Pedia { get; set; } = new List<PedioProsEnimerosi>
    {
      new PedioProsEnimerosi{ Perigrafi = "ΑΦΜ", PropertyInfo = ErgazomenosType.GetProperty("Afm") },
      new PedioProsEnimerosi{ Perigrafi = "ΑΜΚΑ", PropertyInfo = ErgazomenosType.GetProperty("Amka") },
      new PedioProsEnimerosi{ Perigrafi = "Αρ. Μητρώου ΙΚΑ", PropertyInfo = ErgazomenosType.GetProperty("ArithmosMitroouIka") },
      new PedioProsEnimerosi{ Perigrafi = "ΑΔΤ", PropertyInfo = ErgazomenosType.GetProperty("ArithmosTaftotitas") },
      new PedioProsEnimerosi{ Perigrafi = "Ημ. Έκδοσης ΑΔΤ", PropertyInfo = ErgazomenosType.GetProperty("ImerominiaTautotitas") },
      new PedioProsEnimerosi{ Perigrafi = "Ημ. Γέννησης", PropertyInfo = ErgazomenosType.GetProperty("ImerominiaGennisis") },
      new PedioProsEnimerosi{ Perigrafi = "Φύλο", PropertyInfo = ErgazomenosType.GetProperty("Fylo") },
      new PedioProsEnimerosi{ Perigrafi = "Όνομα Πατρός", PropertyInfo = ErgazomenosType.GetProperty("OnomaPatros") },
      new PedioProsEnimerosi{ Perigrafi = "Επώνυμο Πατρός", PropertyInfo = ErgazomenosType.GetProperty("EponimoPatros") },
      new PedioProsEnimerosi{ Perigrafi = "Όνομα Μητρός", PropertyInfo = ErgazomenosType.GetProperty("OnomaMitros") },
      new PedioProsEnimerosi{ Perigrafi = "Επώνυμο Μητρός", PropertyInfo = ErgazomenosType.GetProperty("EponimoMitros") },
      new PedioProsEnimerosi{ Perigrafi = "Παλαιός Ασφαλισμένος", PropertyInfo = ErgazomenosType.GetProperty("PalaiosAsfalismenos") },

      new PedioProsEnimerosi{ Perigrafi = "Ημ. Διορισμού", PropertyInfo = ErgazomenosType.GetProperty("ImerominiaDiorismou") },
      new PedioProsEnimerosi{ Perigrafi = "Ημ. Ανάληψης", PropertyInfo = ErgazomenosType.GetProperty("ImerominiaAnalipsisKathikontwn") },
      new PedioProsEnimerosi{ Perigrafi = "Ημ. Αποχώρησης", PropertyInfo = ErgazomenosType.GetProperty("ImerominiaApoxorisis") },
      new PedioProsEnimerosi{ Perigrafi = "Αιτιολογία Αποχώρησης", PropertyInfo = ErgazomenosType.GetProperty("AitiologiaApoxorisisId") },

      new PedioProsEnimerosi{ Perigrafi = "ΔΟΥ", PropertyInfo = ErgazomenosType.GetProperty("DoyId") },
      new PedioProsEnimerosi{ Perigrafi = "Αυτοδιοίκηση", PropertyInfo = ErgazomenosType.GetProperty("AutodioikisiId") },
      new PedioProsEnimerosi{ Perigrafi = "Περιοχή", PropertyInfo = ErgazomenosType.GetProperty("Periochi") },
      new PedioProsEnimerosi{ Perigrafi = "Οδός", PropertyInfo = ErgazomenosType.GetProperty("Odos") },
      new PedioProsEnimerosi{ Perigrafi = "Αριθμός", PropertyInfo = ErgazomenosType.GetProperty("Arithmos") },
      new PedioProsEnimerosi{ Perigrafi = "ΤΚ", PropertyInfo = ErgazomenosType.GetProperty("TK") },
      new PedioProsEnimerosi{ Perigrafi = "Σταθερό", PropertyInfo = ErgazomenosType.GetProperty("Stathero") },
      new PedioProsEnimerosi{ Perigrafi = "Κινητό", PropertyInfo = ErgazomenosType.GetProperty("Kinito") },
      new PedioProsEnimerosi{ Perigrafi = "FAX", PropertyInfo = ErgazomenosType.GetProperty("Fax") },
      new PedioProsEnimerosi{ Perigrafi = "Email", PropertyInfo = ErgazomenosType.GetProperty("Email") },
      new PedioProsEnimerosi{ Perigrafi = "Σχόλια", PropertyInfo = ErgazomenosType.GetProperty("Scholio") },
    };
  }

  /// <summary>
  /// Carries a PropertyInfo, which can read or write the named property on any ErgazomenosDetailDto
  /// passed to GetValue or SetValue.
  /// </summary>
  public class PedioProsEnimerosi
  {
    public string Perigrafi { get; set; }
    public PropertyInfo PropertyInfo { get; set; }
  }

  /// <summary>
  /// Used as the element type of the Pedia lists in MergeErgazomenoiDetailDto and
  /// MergeErgazomenosRequest.
  /// </summary>
  public class PedioProsEnimerosiAction : PedioProsEnimerosi
  {
    public int ToKeepFromErgazomenosId { get; set; }
  }
}
