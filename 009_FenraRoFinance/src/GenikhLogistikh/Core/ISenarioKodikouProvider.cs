/*
 * Resolves a GenLog id for one code-usage scenario, with a failure id that may be null; the
 * getters take no input, so they rely on state loaded by LoadSenarioAsync and LoadSourceAsync.
 */
using FenraRo.Finance.GenikhLogistikh.Core.Models;

namespace FenraRo.Finance.GenikhLogistikh.Core;

public interface ISenarioKodikouProvider
{
    GenLog_EidosSenariouXrisisKodikon SenarioKodikou { get; }

    IList<GenLog_SenariaXrisisKodikon> EggrafesSenariou { get; }

    Task<long> GetGenLogIdAsync();

    Task<long?> GetGenLogIDApotyxiasAsync();

    Task LoadSenarioAsync();

    Task LoadSourceAsync(object source);
}
