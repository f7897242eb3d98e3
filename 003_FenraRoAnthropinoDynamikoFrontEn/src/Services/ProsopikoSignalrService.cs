/*
 * Extends the base notifications hub client with the personnel app's long-running server jobs.
 * Each Start method sends one hub invocation, and the server reports progress back through named
 * hub messages. RegisterMethodHandlers binds each message name to a private handler. Most handlers
 * log the payload as JSON to the console, and every handler re-raises it as a public C# event that
 * components subscribe to. All methods share the base class's _hubConnection and IsConnected, so
 * while disconnected every Start call does nothing.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ProsopikoSignalrService : FrontEnd.Services.NotificationsSignalrService
    {
        /// <summary>
        /// Adds no state of its own; every dependency goes straight to the base notifications
        /// service.
        /// </summary>
        public ProsopikoSignalrService(BlazorAppOptions blazorAppOptions, ILoggerProvider loggerProvider, IAppStateService appStateService, IJSRuntime jsRuntime)
            : base(blazorAppOptions, loggerProvider, appStateService, jsRuntime)
        {
        }

        /// <summary>
        /// Calling the base first keeps its notification handlers bound before the job-specific
        /// ones are added to the same connection.
        /// </summary>
        protected override void RegisterMethodHandlers()
        {
            base.RegisterMethodHandlers();
            // The message names are matched as exact strings against what the server sends, and
            // each payload is deserialized into the DTO type given here. A renamed or retyped
            // server message stops reaching its handler without any compile error.
            _hubConnection.On<YpologismosProgressDto>("YpologismosProsopikouProgressed", OnYpologismosProsopikouProgressCalled);
            _hubConnection.On<YpologismosDedouleumenonProgressDto>("YpologismosDedouleumenonProgressed", OnYpologismosDedouleumenonProgressCalled);
            _hubConnection.On<YpologismosOrionAdeiasProgressDto>("YpologismosOrionAdeiasProgressed", OnYpologismosOrionAdeiasProgressCalled);
            // Uses the same DTO type as the personnel calculation, but the payload goes to a
            // separate event, so subscribers can tell the two jobs apart only by which event they
            // hooked.
            _hubConnection.On<YpologismosProgressDto>("YpologismosMoriodotiseisProgressed", OnYpologismosMoriodotisisProgressCalled);
            _hubConnection.On<EnimerosiProgressDto>("CheckKlimakiaProgressed", OnCheckKlimakiaProgressCalled);
            _hubConnection.On<EnimerosiProgressDto>("SisxetisiKladonProgressed", OnSisxetisiKladonProgressCalled);
            _hubConnection.On<EnimerosiProgressDto>("SisxetisiEidikotitonProgressed", OnSisxetisiEidikotitonProgressCalled);
            _hubConnection.On<MazikiAnathesiOrarionProgressDto>("MazikiAnathesiOrarionProgressed", OnMazikiAnathesiOrarionProgressCalled);
            // This line and the next carry the same DTO type for the two stages of the bulk start
            // job, fetching and saving. They are kept apart only by message name.
            _hubConnection.On<MazikiEnarksiApoErganiProgressDto>("MazikiEnarksiErgazomenonProgressed", OnMazikiEnarksiErgazomenonAntlisiProgressCalled);
            _hubConnection.On<MazikiEnarksiApoErganiProgressDto>("MazikiEnarksiErgazomenonApothikeusiProgressed", OnMazikiEnarksiErgazomenonApothikeusiProgressCalled);
            _hubConnection.On<MazikiProsthikiEggrafonProgressDto>("MazikiProsthikiEggrafonProgressed", OnMazikiProsthikiEggrafonProgressCalled);
            // The two document messages use different DTOs. The fetch stage reports
            // MazikiLipsiEggrafonProgressDto, and the download stage reports the Download variant.
            _hubConnection.On<MazikiLipsiEggrafonProgressDto>("MazikiAntlisiEggrafonProgressed", OnMazikiAntlisiEggrafonProgressCalled);
            _hubConnection.On<MazikiLipsiEggrafonDownloadProgressDto>("MazikiLipsiEggrafonProgressed", OnMazikiLipsiEggrafonProgressCalled);
            _hubConnection.On<MazikiAllagiKladonEidikotitonProgressDto>("MazikiAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed", OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressCalled);
            // The handler name matches the one used for the fetch stage. Overload resolution on
            // the MazikiAllagiKladonEidikotitonProgressDto parameter picks the private method at
            // the end of the class, so these messages raise
            // OnMazikiAllagiKladonEidikotitonProgressed.
            _hubConnection.On<MazikiAllagiKladonEidikotitonProgressDto>("MazikiAllagiKladonEidikotitonProgressed", OnMazikiEnarksiErgazomenonAntlisiProgressCalled);
        }

        public async Task StartMazikoYpologismoProsopikouAsync(YpologismosProsopikouDto item)
        {
            // When disconnected, the call returns a completed task without sending or throwing, so
            // the caller cannot tell that the job never started.
            if (!IsConnected)
            {
                return;
            }

            // InvokeAsync waits for the server method's own completion, and an error raised by the
            // server comes back as an exception here. Progress arrives separately through the
            // events below, possibly before this await finishes.
            await _hubConnection.InvokeAsync("StartMazikoYpologismoProsopikou", item);
        }

        /// <summary>
        /// The parameters travel as an already-serialized JSON string, passed through unchanged.
        /// Their shape is agreed only between the caller and the server.
        /// </summary>
        public async Task StartYpologismosDedouleumenonAsync(string paramsJson)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartYpologismosDedouleumenon", paramsJson);
        }
        public async Task StartYpologismosOrionAdeias(string jsonRequest)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartYpologismosOrionAdeias", jsonRequest);
        }
        /// <summary>
        /// Sends no arguments. Progress returns as EnimerosiProgressDto on the
        /// CheckKlimakiaProgressed message.
        /// </summary>
        public async Task StartCheckKlimakiaAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartCheckKlimakia");
        }

        public async Task StartSisxetisiKladonAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartSisxetisiKladon");
        }

        public async Task StartSisxetisiEidikotitonAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartSisxetisiEidikotiton");
        }

        public async Task StartMazikiAnathesiOrarion(MazikiAnathesiOrarionRequest item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiAnathesiOrarion", item);
        }

        /// <summary>
        /// Takes the same request DTO as the save method below but calls a different hub method.
        /// Progress for this one comes on MazikiEnarksiErgazomenonProgressed, and for the save on
        /// the Apothikeusi message.
        /// </summary>
        public async Task StartMazikiEnarksiErgazomenonAntlisi(MazikiEnarksiErgazomenouRequestDto item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiEnarksiErgazomenon", item);
        }

        public async Task StartMazikiEnarksiErgazomenonApothikeusi(MazikiEnarksiErgazomenouRequestDto item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiEnarksiErgazomenonApothikeusi", item);
        }
        public async Task StartMazikiProsthikiEggrafon(MazikiProsthikiEggrafouRequestDto item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiProsthikiEggrafon", item);
        }

        /// <summary>
        /// Shares its request type with StartMazikiLipsiEggrafon. The two calls differ only in hub
        /// method name and in which progress event reports back.
        /// </summary>
        public async Task StartMazikiAntlisiEggrafon(LipsiEggrafonRequestDto item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiAntlisiEggrafon", item);
        }

        public async Task StartMazikiLipsiEggrafon(LipsiEggrafonRequestDto item)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiLipsiEggrafon", item);
        }
        /// <summary>
        /// The hub method name and the progress message name are spelled differently
        /// ("Moriodotisis" versus "Moriodotiseis"). Both must stay as written to match the server.
        /// </summary>
        public async Task StartYpologismoMoriodotisisAsync(MoriodotisiDetailDto moriodotisi)
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartYpologismosMoriodotisis", moriodotisi);
        }

        public async Task StartAntlisiErgazomenonGiaAllagiKladonEidikotitonAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartAntlisiErgazomenonGiaAllagiKladonEidikotiton");
        }

        public async Task StartMazikiAllagiKladonEidikotitonAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartMazikiAllagiKladonEidikotiton");
        }

        public async Task StartAntlisiOrganogrammatosApoPublicApiApografisAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            await _hubConnection.InvokeAsync("StartAntlisiOrganogrammatosApoPublicApiApografis");
        }

        /// <summary>
        /// Every event below is raised with this service as sender and the server's DTO as the
        /// argument.
        /// </summary>
        public event EventHandler<YpologismosProgressDto> OnYpologismosProsopikouProgressed;
        private void OnYpologismosProsopikouProgressCalled(YpologismosProgressDto obj)
        {
            // The null-conditional invoke means a message arriving with no subscribers is dropped
            // and not queued.
            OnYpologismosProsopikouProgressed?.Invoke(this, obj);
        }

        public event EventHandler<YpologismosDedouleumenonProgressDto> OnYpologismosDedouleumenonProgressed;
        private void OnYpologismosDedouleumenonProgressCalled(YpologismosDedouleumenonProgressDto obj)
        {
            // The whole DTO is serialized to JSON on every progress message, so the logging cost
            // grows with payload size and message rate.
            Console.WriteLine("OnYpologismosDedouleumenonProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnYpologismosDedouleumenonProgressed?.Invoke(this, obj);
        }

        // Υπολογισμός ορίων αδειών εργαζομένων
        public event EventHandler<YpologismosOrionAdeiasProgressDto> OnYpologismosOrionAdeiasProgressed;
        private void OnYpologismosOrionAdeiasProgressCalled(YpologismosOrionAdeiasProgressDto obj)
        {
            Console.WriteLine("OnYpologismosOrionAdeiasProgressed: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnYpologismosOrionAdeiasProgressed?.Invoke(this, obj);
        }

        // Check Κλιμάκια
        public event EventHandler<EnimerosiProgressDto> OnCheckKlimakiaProgressed;
        private void OnCheckKlimakiaProgressCalled(EnimerosiProgressDto obj)
        {
            Console.WriteLine("OnYpologismosOrionAdeiasProgressed: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnCheckKlimakiaProgressed?.Invoke(this, obj);
        }

        // Συσχετίσεις Κλάδων
        public event EventHandler<EnimerosiProgressDto> OnSisxetisiKladonProgressed;
        private void OnSisxetisiKladonProgressCalled(EnimerosiProgressDto obj)
        {
            Console.WriteLine("OnSisxetisiKladonProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnSisxetisiKladonProgressed?.Invoke(this, obj);
        }

        // Συσχετίσεις Ειδικοτήτων
        public event EventHandler<EnimerosiProgressDto> OnSisxetisiEidikotitonProgressed;
        private void OnSisxetisiEidikotitonProgressCalled(EnimerosiProgressDto obj)
        {
            Console.WriteLine("OnSisxetisiEidikotitonProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnSisxetisiEidikotitonProgressed?.Invoke(this, obj);
        }

        // Αντλήσεις
        public event EventHandler<MazikiEnarksiApoErganiProgressDto> OnMazikiEnarksiErgazomenonAntlisiProgressed;
        /// <summary>
        /// Only the fetch-stage message with MazikiEnarksiApoErganiProgressDto reaches this
        /// overload. The same-named overload taking the branch-change DTO is a different method.
        /// </summary>
        private void OnMazikiEnarksiErgazomenonAntlisiProgressCalled(MazikiEnarksiApoErganiProgressDto obj)
        {
            Console.WriteLine("OnMazikiEnarksiErgazomenonAntlisiProgressed: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnMazikiEnarksiErgazomenonAntlisiProgressed?.Invoke(this, obj);
        }

        public event EventHandler<MazikiEnarksiApoErganiProgressDto> OnMazikiEnarksiErgazomenonApothikeusiProgressed;
        private void OnMazikiEnarksiErgazomenonApothikeusiProgressCalled(MazikiEnarksiApoErganiProgressDto obj)
        {
            Console.WriteLine("OnMazikiEnarksiErgazomenonApothikeusiProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnMazikiEnarksiErgazomenonApothikeusiProgressed?.Invoke(this, obj);
        }

        // Προσθήκες Εγγραφών
        public event EventHandler<MazikiProsthikiEggrafonProgressDto> OnMazikiProsthikiEggrafonProgressed;
        private void OnMazikiProsthikiEggrafonProgressCalled(MazikiProsthikiEggrafonProgressDto obj)
        {
            Console.WriteLine("OnMazikiProsthikiEggrafonProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnMazikiProsthikiEggrafonProgressed?.Invoke(this, obj);
        }

        // Αναθέσεις Ωραρίων
        public event EventHandler<MazikiAnathesiOrarionProgressDto> OnMazikiAnathesiOrarionProgressed;
        private void OnMazikiAnathesiOrarionProgressCalled(MazikiAnathesiOrarionProgressDto obj)
        {
            Console.WriteLine("OnMazikiAnathesiOrarionProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnMazikiAnathesiOrarionProgressed?.Invoke(this, obj);
        }

        // Λίψεις Εγγραφών
        public event EventHandler<MazikiLipsiEggrafonProgressDto> MazikiAntlisiEggrafonProgressed;
        /// <summary>
        /// Unlike most handlers here, it forwards without console logging.
        /// </summary>
        private void OnMazikiAntlisiEggrafonProgressCalled(MazikiLipsiEggrafonProgressDto obj)
        {
            MazikiAntlisiEggrafonProgressed?.Invoke(this, obj);
        }
        public event EventHandler<MazikiLipsiEggrafonDownloadProgressDto> MazikiLipsiEggrafonProgressed;
        private void OnMazikiLipsiEggrafonProgressCalled(MazikiLipsiEggrafonDownloadProgressDto obj)
        {
            Console.WriteLine("OnMazikiLipsiEggrafonZippedProgressCalled: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            MazikiLipsiEggrafonProgressed?.Invoke(this, obj);
        }

        public event EventHandler<YpologismosProgressDto> OnYpologismosMoriodotisisProgressed;
        private void OnYpologismosMoriodotisisProgressCalled(YpologismosProgressDto obj)
        {
            OnYpologismosMoriodotisisProgressed?.Invoke(this, obj);
        }

        // Agges Kladon Eidikotiton
        public event EventHandler<MazikiAllagiKladonEidikotitonProgressDto> OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed;
        private void OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressCalled(MazikiAllagiKladonEidikotitonProgressDto obj)
        {
            Console.WriteLine("OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed?.Invoke(this, obj);
        }

        public event EventHandler<MazikiAllagiKladonEidikotitonProgressDto> OnMazikiAllagiKladonEidikotitonProgressed;
        /// <summary>
        /// This is the overload chosen by the MazikiAllagiKladonEidikotitonProgressed registration,
        /// picked by parameter type despite its name.
        /// </summary>
        private void OnMazikiEnarksiErgazomenonAntlisiProgressCalled(MazikiAllagiKladonEidikotitonProgressDto obj)
        {
            Console.WriteLine("OnMazikiAllagiKladonEidikotitonProgressed: " + Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            OnMazikiAllagiKladonEidikotitonProgressed?.Invoke(this, obj);
        }
    }
}
