/*
 * DenEinai is 0, so an unset field takes that member.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public enum MoriodotoumenoEidosMonadas
{
    DenEinai = 0,
    Tmima = 1,
    Dieuthinsi = 2,
    GenikiDieuthinsi = 3
}
