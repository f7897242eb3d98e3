/*
 * Holds one route prefix per back-end controller. Each route is a static class with a single const
 * ControllerApiRoute string, so services read it without creating any instance.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

/// <summary>
/// The back end's routes of the controllers that the payroll services call, under the names the
/// services read them.
/// </summary>
public static class BaseEapForeaKratisisController { public const string ControllerApiRoute = "api/EapForeaKratisis"; }
/// <summary>
/// Each route is relative, with no leading slash, and is the controller name after api/. Because
/// these are const, referencing code in other assemblies keeps the value it was built with.
/// </summary>
public static class BaseEidosMisthodosiasController { public const string ControllerApiRoute = "api/EidosMisthodosias"; }
public static class BaseEidosMisthodosiasIstorikoController { public const string ControllerApiRoute = "api/EidosMisthodosiasIstoriko"; }
public static class BaseEidosSymvasisMisthodosiaController { public const string ControllerApiRoute = "api/EidosSymvasisMisthodosia"; }
public static class BaseEidosSymvasisStoicheiaMisthodosiasController { public const string ControllerApiRoute = "api/EidosSymvasisStoicheiaMisthodosias"; }
public static class BaseEkptoseisForouController { public const string ControllerApiRoute = "api/EkptoseisForou"; }
public static class BaseErgazomenoiMisthodosiaEggrafaController { public const string ControllerApiRoute = "api/ErgazomenoiMisthodosiaEggrafa"; }
public static class BaseErgazomenosProsopikoController { public const string ControllerApiRoute = "api/ErgazomenosProsopiko"; }
