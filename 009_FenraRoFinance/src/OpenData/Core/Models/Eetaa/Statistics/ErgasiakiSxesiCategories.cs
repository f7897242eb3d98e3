/*
 * Defines one empty subclass of ErgasiakiSxesiData per employment category. Each overrides
 * ErgasiakiSxesi to return the enum member of the same name, so an ErgasiakiSxesiData reference
 * reports its category without a type check. A new category follows the same pattern: an enum
 * member and a class with the same name.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics;

/// <summary>
/// The employment categories of PAYROLL_EXPENSES; each is its own element and names its ErgasiakiSxesi.
/// </summary>
public class MONIMOI : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.MONIMOI; }
public class IDAX : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.IDAX; }
public class IDOX : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.IDOX; }
public class SYMBASH : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.SYMBASH; }
public class DIKHGOROI : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.DIKHGOROI; }
public class STAGE : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.STAGE; }
public class SPECIAL : ErgasiakiSxesiData { public override ErgasiakiSxesi ErgasiakiSxesi => ErgasiakiSxesi.SPECIAL; }
