/*
 * Wraps a hub connection inherited from ProsopikoSignalrService so that pages can start
 * long-running server jobs and follow their progress. Each Start method checks the inherited
 * IsConnected flag, then awaits InvokeAsync on the shared _hubConnection with a hub method name
 * and its arguments. When not connected, it returns at once, with no exception and no later
 * progress. Progress flows the other way: RegisterMethodHandlers binds each server message name to
 * a private handler, which writes a console line and re-raises the payload through a public event.
 * Subscribers must attach before starting a job, because nothing is buffered for late listeners.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

/// <summary>
/// Adds only message registrations, Start methods and events; the connection itself, IsConnected
/// and _hubConnection are not declared here and come from the base class.
/// </summary>
public class MisthodosiaSignalrService : ProsopikoSignalrService
{
   /// <summary>
   /// Keeps no state of its own; every dependency goes straight to the base constructor unchanged.
   /// </summary>
   public MisthodosiaSignalrService(BlazorAppOptions blazorAppOptions, ILoggerProvider loggerProvider, IAppStateService appStateService, IJSRuntime jSRuntime) : base(blazorAppOptions, loggerProvider, appStateService, jSRuntime)
   {
   }

   /// <summary>
   /// Extends the base registrations rather than replacing them. Each On call pairs a message name
   /// sent by the hub with a handler and with the type that the message's single argument is
   /// deserialized into, so that type must match the payload shape the hub sends.
   /// </summary>
   protected override void RegisterMethodHandlers()
   {
      // Calling the base first keeps the inherited handlers in place; dropping this call would
      // leave the messages that the base class listens for with no handler.
      base.RegisterMethodHandlers();

      // The name strings are the hub's wire names, not C# symbols, so renaming a handler method is
      // harmless. Changing a string breaks the link silently: the hub's message would find no
      // handler, and the matching event would never fire.
      _hubConnection.On<YpologismosProgressDto>("YpologismosMisthodosiasProgressed", OnYpologismosMisthodosiasProgressCalled);
      _hubConnection.On<SendEmailProgressDto>("MazikiApostoliEmailsApodeixisPliromisProgressed", OnMazikiApostoliEmailsApodeixisPliromisProgressCalled);
      _hubConnection.On<SendEmailProgressDto>("ApostoliEmailApodeixisPliromisErgazomenouProgressed", OnApostoliEmailApodeixisPliromisErgazomenouProgressCalled);

      _hubConnection.On<YpologismosProgressDto>("YpologismoKatastasisFmyProgressed", OnYpologismoKatastasisFmyProgressCalled);
      _hubConnection.On<SendEmailProgressDto>("MazikiApostoliEmailsVevaiosiFmyProgressed", OnMazikiApostoliEmailsVevaiosiFmyProgressCalled);

      _hubConnection.On<MergeErgazomenoiProgressDto>("GetMergeErgazomenousProgressed", OnGetMergeErgazomenousProgressCalled);

      // These three messages share YpologismosAnadromikouProgressDto, so a subscriber tells the
      // three jobs apart only by which event fired, not by the payload type.
      _hubConnection.On<YpologismosAnadromikouProgressDto>("AnaktisiErgazomenonAnadromikouProgressed", OnAnaktisiErgazomenonAnadromikouProgressCalled);
      _hubConnection.On<YpologismosAnadromikouProgressDto>("CreateAnadromikaStoicheiaSynolaProgressed", OnCreateAnadromikaStoicheiaSynolaProgressCalled);
      _hubConnection.On<YpologismosAnadromikouProgressDto>("YpologismosAnadromikonProgressed", OnYpologismosAnadromikonProgressCalled);
      _hubConnection.On<EnimerosiProgressDto>("EnimerosiOlonTonOsykProgressed", OnEnimerosiOlonTonOsykProgressCalled);
      _hubConnection.On<EnimerosiProgressDto>("EnimerosiProtypaStoixeiaProgressed", OnEnimerosiProtypaStoixeiaProgressCalled);


      _hubConnection.On<EnimerosiSymvasiErganiProgressDto>("EnimerosiSymvaseonErganiProgressed", OnEnimerosiSymvaseonErganiProgressCalled);
      _hubConnection.On<DimiourgiaParametronYpologismouProgressDto>("DimiourgiaParametronYpologismouProgressed", OnDimiourgiaParametronYpologismouProgressCalled);
      // One payload type serves two separate messages here, one for each Start method that takes
      // AnathesiProtyponMisthodosiasRequestDto.
      _hubConnection.On<AnathesiProtyponMisthodosiasProgressDto>("AntlisiErgazomenonMeTaSostaStoicheiaProgressed", OnAntlisiErgazomenonMeTaSostaStoicheiaProgressCalled);
      _hubConnection.On<AnathesiProtyponMisthodosiasProgressDto>("AnathesiProtyponMisthodosiasProgressed", OnAnathesiProtyponMisthodosiasProgressCalled);

      // EnimerosiProgressDto is shared by these three messages and by the Osyk, ProtypaStoixeia
      // and DimiourgiaForon messages, six registrations in all.
      _hubConnection.On<EnimerosiProgressDto>("ImportArcheioDaykProgressed", OnImportArcheioDaykProgressCalled);
      _hubConnection.On<EnimerosiProgressDto>("YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed", OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressCalled);
      _hubConnection.On<EnimerosiProgressDto>("YpologismosEggrafonDaykApoProtypaProgressed", OnYpologismosEggrafonDaykApoProtypaProgressCalled);

      // Six messages carry GenericProgressDto. Each has its own Start method further down, and
      // five of those also accept an optional second id.
      _hubConnection.On<GenericProgressDto>("AntlisiOlonTonDedomenonParousiologiouProgressed", OnAntlisiOlonTonDedomenonParousiologiouProgressCalled);
      _hubConnection.On<GenericProgressDto>("AntlisiErgazomenonParousiologiouProgressed", OnAntlisiErgazomenonParousiologiouProgressCalled);
      _hubConnection.On<GenericProgressDto>("AntlisiDedomenonAstheneiasParousiologiouProgressed", OnAntlisiDedomenonAstheneiasParousiologiouProgressCalled);
      _hubConnection.On<GenericProgressDto>("AntlisiDedomenonApergionParousiologiouProgressed", OnAntlisiDedomenonApergionParousiologiouProgressCalled);
      _hubConnection.On<GenericProgressDto>("AntlisiDedomenonApousionParousiologiouProgressed", OnAntlisiDedomenonApousionParousiologiouProgressCalled);
      _hubConnection.On<GenericProgressDto>("AntlisiDedomenonYperorionParousiologiouProgressed", OnAntlisiDedomenonYperorionParousiologiouProgressCalled);

      _hubConnection.On<EnimerosiProgressDto>("DimiourgiaForonProgressed", OnDimiourgiaForonProgressCalled);
   }

   /// <summary>
   /// The awaited task tracks only the hub call itself; progress for the job arrives separately
   /// through OnYpologismosMisthodosiasProgressed. An error raised by the hub method surfaces here
   /// as an exception from InvokeAsync.
   /// </summary>
   public async Task StartMazikoYpologismoMisthodosiasAsync(YpologismosMisthodosiasRequestDto item)
   {
      // This return is silent, so the caller cannot tell a skipped call from a successful one. A
      // page waiting for progress events would then wait with nothing arriving.
      if (!IsConnected) return;

      await _hubConnection.InvokeAsync("StartMazikoYpologismoMisthodosias", item);
   }

   public async Task StartMazikiApostoliEmailsApodeixisPliromis(SubsetRequest subsetRequest)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartMazikiApostoliEmailsApodeixisPliromis");
      // The request is sent as one JSON string built by Newtonsoft.Json rather than as an object,
      // so the hub method receives a string and must parse it itself. Passing subsetRequest
      // directly would change the argument shape the hub gets.
      await _hubConnection.InvokeAsync("StartMazikiApostoliEmailsApodeixisPliromis", Newtonsoft.Json.JsonConvert.SerializeObject(subsetRequest));
   }

   public async Task StartApostoliEmailApodeixisPliromisErgazomenou(YpologismosMisthodosiasBasicRequest request)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartApostoliEmailApodeixisPliromisErgazomenou");
      // This uses the same string-wrapped shape as the method above. Only the three email-sending
      // Start methods serialize their argument before invoking; every other Start method passes
      // typed values.
      await _hubConnection.InvokeAsync("StartApostoliEmailApodeixisPliromisErgazomenou", Newtonsoft.Json.JsonConvert.SerializeObject(request));
   }


   /// <summary>
   /// Raised once for each progress message that arrives from the hub; when there is no subscriber,
   /// the message is logged and then dropped.
   /// </summary>
   public event EventHandler<YpologismosProgressDto> OnYpologismosMisthodosiasProgressed;
   /// <summary>
   /// Runs from the SignalR client's callback when the message arrives. The ?. guard turns a
   /// missing subscriber into a no-op instead of a NullReferenceException.
   /// </summary>
   private void OnYpologismosMisthodosiasProgressCalled(YpologismosProgressDto obj)
   {
      Console.WriteLine("OnYpologismosMisthodosiasProgressed");
      OnYpologismosMisthodosiasProgressed?.Invoke(this, obj);
   }

   public event EventHandler<SendEmailProgressDto> OnMazikiApostoliEmailsApodeixisPliromisProgressed;
   private void OnMazikiApostoliEmailsApodeixisPliromisProgressCalled(SendEmailProgressDto progress)
   {
      Console.WriteLine("OnMazikiApostoliEmailsApodeixisPliromisProgressCalled");
      OnMazikiApostoliEmailsApodeixisPliromisProgressed?.Invoke(this, progress);
   }

   public event EventHandler<SendEmailProgressDto> OnApostoliEmailApodeixisPliromisErgazomenouProgressed;
   private void OnApostoliEmailApodeixisPliromisErgazomenouProgressCalled(SendEmailProgressDto progress)
   {
      Console.WriteLine("OnApostoliEmailApodeixisPliromisErgazomenouProgressCalled");
      OnApostoliEmailApodeixisPliromisErgazomenouProgressed?.Invoke(this, progress);
   }


   public async Task StartMazikiApostoliEmailsVevaiosiFmy(SubsetRequest subsetRequest)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartMazikiApostoliEmailsVevaiosiFmy");
      // This is also serialized with Newtonsoft.Json into a single string argument, the same as
      // the two email methods above.
      await _hubConnection.InvokeAsync("StartMazikiApostoliEmailsVevaiosiFmy", Newtonsoft.Json.JsonConvert.SerializeObject(subsetRequest));
   }

   /// <summary>
   /// The hub binds arguments by position, so the id must stay first and the flag second. For
   /// example, (42, true) is sent as the argument list [42, true], and swapping the order here
   /// would hand the hub a bool where it expects an int.
   /// </summary>
   public async Task StartYpologismoKatastasisFmyAsync(int katastasiFmyId, bool ypologismosMiEpeksergasmenon)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartYpologismoKatastasisFmy");
      await _hubConnection.InvokeAsync("StartYpologismoKatastasisFmy", katastasiFmyId, ypologismosMiEpeksergasmenon);
   }

   public event EventHandler<SendEmailProgressDto> OnMazikiApostoliEmailsVevaiosiFmyProgressed;
   private void OnMazikiApostoliEmailsVevaiosiFmyProgressCalled(SendEmailProgressDto progress)
   {
      Console.WriteLine("OnMazikiApostoliEmailsVevaiosiFmyProgressCalled");
      OnMazikiApostoliEmailsVevaiosiFmyProgressed?.Invoke(this, progress);
   }

   public event EventHandler<YpologismosProgressDto> OnYpologismoKatastasisFmyProgressed;
   private void OnYpologismoKatastasisFmyProgressCalled(YpologismosProgressDto progress)
   {
      Console.WriteLine("OnYpologismoKatastasisFmyProgressCalled");
      OnYpologismoKatastasisFmyProgressed?.Invoke(this, progress);
   }


   public async Task StartGetMergeErgazomenousAsync(MergeErgazomenousRequest requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync GetMergeErgazomenousAsync");
      await _hubConnection.InvokeAsync("StartGetMergeErgazomenous", requestDto);
   }


   /// <summary>
   /// Passes the DTO as a typed argument, so the SignalR protocol serializes it, unlike the
   /// pre-serialized email requests.
   /// </summary>
   public async Task StartEnimerosiSymvaseonErganiAsync(EnimerosiSymvasiErganiRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync EnimerosiSymvaseonErganiAsync");
      await _hubConnection.InvokeAsync("StartEnimerosiSymvaseonErgani", requestDto);
   }

   public async Task StartDimiourgiaParametronYpologismouAsync(DimiourgiaParametronYpologismouRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync DimiourgiaParametronYpologismouAsync");
      await _hubConnection.InvokeAsync("StartDimiourgiaParametronYpologismou", requestDto);
   }

   public async Task StartAntlisiErgazomenonMeTaSostaStoicheiaAsync(AnathesiProtyponMisthodosiasRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiErgazomenonMeTaSostaStoicheiaAsync");
      await _hubConnection.InvokeAsync("StartAntlisiErgazomenonMeTaSostaStoicheia", requestDto);
   }

   public async Task StartAnathesiProtyponMisthodosiasAsync(AnathesiProtyponMisthodosiasRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync AnathesiProtyponMisthodosiasAsync");
      await _hubConnection.InvokeAsync("StartAnathesiProtyponMisthodosias", requestDto);
   }

   public event EventHandler<MergeErgazomenoiProgressDto> OnGetMergeErgazomenousProgressed;
   private void OnGetMergeErgazomenousProgressCalled(MergeErgazomenoiProgressDto progress)
   {
      Console.WriteLine("OnGetMergeErgazomenousProgressCalled");
      OnGetMergeErgazomenousProgressed?.Invoke(this, progress);
   }

   public event EventHandler<EnimerosiSymvasiErganiProgressDto> OnEnimerosiSymvaseonErganiProgressed;
   private void OnEnimerosiSymvaseonErganiProgressCalled(EnimerosiSymvasiErganiProgressDto progress)
   {
      Console.WriteLine("OnEnimerosiSymvaseonErganiProgressCalled");
      OnEnimerosiSymvaseonErganiProgressed?.Invoke(this, progress);
   }

   public event EventHandler<DimiourgiaParametronYpologismouProgressDto> OnDimiourgiaParametronYpologismouProgressed;
   private void OnDimiourgiaParametronYpologismouProgressCalled(DimiourgiaParametronYpologismouProgressDto progress)
   {
      Console.WriteLine("OnDimiourgiaParametronYpologismouProgressCalled");
      OnDimiourgiaParametronYpologismouProgressed?.Invoke(this, progress);
   }

   /// <summary>
   /// Shares its payload type with OnAnathesiProtyponMisthodosiasProgressed, and both Start methods
   /// take the same request type. The two flows differ only by hub method name and by event.
   /// </summary>
   public event EventHandler<AnathesiProtyponMisthodosiasProgressDto> OnAntlisiErgazomenonMeTaSostaStoicheiaProgressed;
   private void OnAntlisiErgazomenonMeTaSostaStoicheiaProgressCalled(AnathesiProtyponMisthodosiasProgressDto progress)
   {
      Console.WriteLine("OnAntlisiErgazomenonMeTaSostaStoicheiaProgressCalled");
      OnAntlisiErgazomenonMeTaSostaStoicheiaProgressed?.Invoke(this, progress);
   }

   public event EventHandler<AnathesiProtyponMisthodosiasProgressDto> OnAnathesiProtyponMisthodosiasProgressed;
   private void OnAnathesiProtyponMisthodosiasProgressCalled(AnathesiProtyponMisthodosiasProgressDto progress)
   {
      Console.WriteLine("OnAnathesiProtyponMisthodosiasProgressCalled");
      OnAnathesiProtyponMisthodosiasProgressed?.Invoke(this, progress);
   }

   public async Task StartImportArcheioDaykAsync(ImportDaykRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartImportArcheioDaykAsync");
      await _hubConnection.InvokeAsync("StartImportArcheioDayk", requestDto);
   }

   public async Task StartYpologismosEggrafonDaykApoYparxousesMisthodosiesAsync(YpologismosDaykApoMisthodosiesRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartYpologismosEggrafonDaykApoYparxousesMisthodosiesAsync");
      await _hubConnection.InvokeAsync("StartYpologismosEggrafonDaykApoYparxousesMisthodosies", requestDto);
   }

   /// <summary>
   /// Takes the same request type as StartYpologismosEggrafonDaykApoYparxousesMisthodosiesAsync;
   /// only the hub method name decides which job runs.
   /// </summary>
   public async Task StartYpologismosEggrafonDaykApoProtypaAsync(YpologismosDaykApoMisthodosiesRequestDto requestDto)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartYpologismosEggrafonDaykApoProtypaAsync");
      await _hubConnection.InvokeAsync("StartYpologismosEggrafonDaykApoProtypa", requestDto);
   }

   public event EventHandler<EnimerosiProgressDto> OnImportArcheioDaykProgressed;
   private void OnImportArcheioDaykProgressCalled(EnimerosiProgressDto progress)
   {
      Console.WriteLine("OnImportArcheioDaykProgressCalled");
      OnImportArcheioDaykProgressed?.Invoke(this, progress);
   }

   public event EventHandler<EnimerosiProgressDto> OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed;
   private void OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressCalled(EnimerosiProgressDto progress)
   {
      Console.WriteLine("OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressCalled");
      OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed?.Invoke(this, progress);
   }

   public event EventHandler<EnimerosiProgressDto> OnYpologismosEggrafonDaykApoProtypaProgressed;
   private void OnYpologismosEggrafonDaykApoProtypaProgressCalled(EnimerosiProgressDto progress)
   {
      Console.WriteLine("OnYpologismosEggrafonDaykApoProtypaProgressCalled");
      OnYpologismosEggrafonDaykApoProtypaProgressed?.Invoke(this, progress);
   }

   /// <summary>
   /// ergazomenosId may be null and is sent as a JSON null argument; what a null id means is up to
   /// the hub. For example, (12, null) sends [12, null], while (12, 5) sends [12, 5].
   /// </summary>
   public async Task StartAntlisiOlonTonDedomenonParousiologiouAsync(int parousiologioId, int? ergazomenosId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiOlonTonDedomenonParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiOlonTonDedomenonParousiologiou", parousiologioId, ergazomenosId);
   }

   /// <summary>
   /// Unlike its siblings, this method sends only the parousiologio id, so its hub method takes a
   /// single parameter.
   /// </summary>
   public async Task StartAntlisiErgazomenonParousiologiouAsync(int parousiologioId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiErgazomenonParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiErgazomenonParousiologiou", parousiologioId);
   }

   public async Task StartAntlisiDedomenonAstheneiasParousiologiouAsync(int parousiologioId, int? ergazomenosId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiDedomenonAstheneiasParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiDedomenonAstheneiasParousiologiou", parousiologioId, ergazomenosId);
   }

   public async Task StartAntlisiDedomenonApergionParousiologiouAsync(int parousiologioId, int? ergazomenosId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiDedomenonApergionParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiDedomenonApergionParousiologiou", parousiologioId, ergazomenosId);
   }

   public async Task StartAntlisiDedomenonApousionParousiologiouAsync(int parousiologioId, int? ergazomenosId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiDedomenonApousionParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiDedomenonApousionParousiologiou", parousiologioId, ergazomenosId);
   }

   public async Task StartAntlisiDedomenonYperorionParousiologiouAsync(int parousiologioId, int? ergazomenosId)
   {
      if (!IsConnected) return;
      Console.WriteLine("InvokeAsync StartAntlisiDedomenonYperorionParousiologiouAsync");
      await _hubConnection.InvokeAsync("StartAntlisiDedomenonYperorionParousiologiou", parousiologioId, ergazomenosId);
   }

   /// <summary>
   /// There are six events here, one for each parousiologio Start method above. GenericProgressDto
   /// alone does not say which job it belongs to, so subscribe to the event that matches the job
   /// you started.
   /// </summary>
   public event EventHandler<GenericProgressDto> OnAntlisiOlonTonDedomenonParousiologiouProgressed;
   private void OnAntlisiOlonTonDedomenonParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiOlonTonDedomenonParousiologiouProgressed");
      OnAntlisiOlonTonDedomenonParousiologiouProgressed?.Invoke(this, progress);
   }

   public event EventHandler<GenericProgressDto> OnAntlisiErgazomenonParousiologiouProgressed;
   private void OnAntlisiErgazomenonParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiErgazomenonParousiologiouProgressCalled");
      OnAntlisiErgazomenonParousiologiouProgressed?.Invoke(this, progress);
   }

   public event EventHandler<GenericProgressDto> OnAntlisiDedomenonAstheneiasParousiologiouProgressed;
   private void OnAntlisiDedomenonAstheneiasParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiDedomenonAstheneiasParousiologiouProgressCalled");
      OnAntlisiDedomenonAstheneiasParousiologiouProgressed?.Invoke(this, progress);
   }

   public event EventHandler<GenericProgressDto> OnAntlisiDedomenonApergionParousiologiouProgressed;
   private void OnAntlisiDedomenonApergionParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiDedomenonApergionParousiologiouProgressCalled");
      OnAntlisiDedomenonApergionParousiologiouProgressed?.Invoke(this, progress);
   }

   public event EventHandler<GenericProgressDto> OnAntlisiDedomenonApousionParousiologiouProgressed;
   private void OnAntlisiDedomenonApousionParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiDedomenonApousionParousiologiouProgressCalled");
      OnAntlisiDedomenonApousionParousiologiouProgressed?.Invoke(this, progress);
   }

   public event EventHandler<GenericProgressDto> OnAntlisiDedomenonYperorionParousiologiouProgressed;
   private void OnAntlisiDedomenonYperorionParousiologiouProgressCalled(GenericProgressDto progress)
   {
      Console.WriteLine("OnAntlisiDedomenonYperorionParousiologiouProgressCalled");
      OnAntlisiDedomenonYperorionParousiologiouProgressed?.Invoke(this, progress);
   }


   /// <summary>
   /// This request DTO is passed as a typed argument. The two Start methods after it send only an
   /// int anadromikoId.
   /// </summary>
   public async Task StartAnaktisiErgazomenonAnadromikouAsync(YpologismosAnadromikouRequestDto item)
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartAnaktisiErgazomenonAnadromikou", item);
   }

   /// <summary>
   /// Shares its single id parameter with StartYpologismosAnadromikonAsync. Nothing here enforces
   /// an order between the two calls, so any sequence they need must be kept by the caller or the
   /// hub.
   /// </summary>
   public async Task StartCreateAnadromikaStoicheiaSynolaAsync(int anadromikoId)
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartCreateAnadromikaStoicheiaSynola", anadromikoId);
   }

   public async Task StartYpologismosAnadromikonAsync(int anadromikoId)
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartYpologismosAnadromikon", anadromikoId);
   }

   /// <summary>
   /// These three events share one payload type, matching the three registrations in
   /// RegisterMethodHandlers that use YpologismosAnadromikouProgressDto.
   /// </summary>
   public event EventHandler<YpologismosAnadromikouProgressDto> OnAnaktisiErgazomenonAnadromikouProgressed;
   private void OnAnaktisiErgazomenonAnadromikouProgressCalled(YpologismosAnadromikouProgressDto obj)
   {
      Console.WriteLine("OnAnaktisiErgazomenonAnadromikouProgressed");
      OnAnaktisiErgazomenonAnadromikouProgressed?.Invoke(this, obj);
   }

   public event EventHandler<YpologismosAnadromikouProgressDto> OnCreateAnadromikaStoicheiaSynolaProgressed;
   private void OnCreateAnadromikaStoicheiaSynolaProgressCalled(YpologismosAnadromikouProgressDto obj)
   {
      Console.WriteLine("OnCreateAnadromikaStoicheiaSynolaProgressed");
      OnCreateAnadromikaStoicheiaSynolaProgressed?.Invoke(this, obj);
   }

   public event EventHandler<YpologismosAnadromikouProgressDto> OnYpologismosAnadromikonProgressed;
   private void OnYpologismosAnadromikonProgressCalled(YpologismosAnadromikouProgressDto obj)
   {
      Console.WriteLine("OnYpologismosAnadromikonProgressed");
      OnYpologismosAnadromikonProgressed?.Invoke(this, obj);
   }

   /// <summary>
   /// Sends no arguments, so the hub method must be parameterless for the invocation to bind.
   /// </summary>
   public async Task StartEnimerosiOlonTonOsykAsync()
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartEnimerosiOlonTonOsyk");
   }
   public event EventHandler<EnimerosiProgressDto> OnEnimerosiOlonTonOsykProgressed;
   private void OnEnimerosiOlonTonOsykProgressCalled(EnimerosiProgressDto obj)
   {
      Console.WriteLine("OnEnimerosiOlonTonOsykProgressed");
      OnEnimerosiOlonTonOsykProgressed?.Invoke(this, obj);
   }

   /// <summary>
   /// Also parameterless; its progress arrives as EnimerosiProgressDto, the same type the Osyk job
   /// reports with.
   /// </summary>
   public async Task StartEnimerosiProtypaStoixeiaAsync()
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartEnimerosiProtypaStoixeia");
   }
   public event EventHandler<EnimerosiProgressDto> OnEnimerosiProtypaStoixeiaProgressed;
   private void OnEnimerosiProtypaStoixeiaProgressCalled(EnimerosiProgressDto obj)
   {
      Console.WriteLine("OnEnimerosiProtypaStoixeiaProgressed");
      OnEnimerosiProtypaStoixeiaProgressed?.Invoke(this, obj);
   }

   /// <summary>
   /// Both dates are passed exactly as given. There is no check here that apo precedes eos, and
   /// DateTime.Kind is not normalized before sending.
   /// </summary>
   public async Task StartDimiourgiaForonAsync(DateTime apo, DateTime eos)
   {
      if (!IsConnected) return;
      await _hubConnection.InvokeAsync("StartDimiourgiaForon", apo, eos);
   }
   /// <summary>
   /// The last registration in RegisterMethodHandlers routes DimiourgiaForonProgressed here; with
   /// no subscriber, the progress is logged and dropped.
   /// </summary>
   public event EventHandler<EnimerosiProgressDto> OnDimiourgiaForonProgressed;
   private void OnDimiourgiaForonProgressCalled(EnimerosiProgressDto obj)
   {
      Console.WriteLine("OnDimiourgiaForonProgressed");
      OnDimiourgiaForonProgressed?.Invoke(this, obj);
   }
}
