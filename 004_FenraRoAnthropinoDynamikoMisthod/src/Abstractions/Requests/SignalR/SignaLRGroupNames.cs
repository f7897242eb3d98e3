/*
 * Holds SignalR group name strings for payment e-mail sending at three levels: a calculation, an
 * employee's calculation, and an employee summary.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Requests.SignalR;

public static class SignaLRGroupNames
{
    /// <summary>
    /// Each value ends in an underscore, so it reads as a prefix rather than a complete group name.
    /// </summary>
    public const string Send_Email_Pliromis_YpologismosMisthodosias = "pub_sendEmailPliromis_ym_";
    public const string Send_Email_Pliromis_YpologismosMisthodosiasErgazomenos = "pub_sendEmailPliromis_yme_";
    public const string Send_Email_Pliromis_SygkentrotikiErgazomenouGiaMisthodosia = "pub_sendEmailPliromis_sem_";
}
