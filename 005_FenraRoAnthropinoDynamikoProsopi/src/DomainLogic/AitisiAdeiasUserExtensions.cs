using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public static class AitisiAdeiasUserExtensions
{
    /// <summary>
    /// The employees a user may submit leave requests for: those of the units the user is placed
    /// in, and with TisYpomonadesIErgasies those of the units below them too; none without the
    /// permission or the units' tree.
    /// </summary>
    public static List<ErgazomenosMeThesiBaseDto> GetChristesPouMporeiNaYpoditheiOAitontasGiaAitisiAdeias(this IAppUserDto user, NTree<MonadaMeErgazomenousDto> monadesTree)
    {
        if (user == null || monadesTree == null || user.PermissionToSubmitAdeies == PermissionToSubmitAdeies.None)
            return new List<ErgazomenosMeThesiBaseDto>();

        var monades = monadesTree.Nodes().Where(n => n.NodeData != null && (user.MonadesTopothetimenosIds ?? []).Contains(n.NodeData.Id));
        if (user.PermissionToSubmitAdeies == PermissionToSubmitAdeies.TisYpomonadesIErgasies)
            monades = monades.SelectMany(n => n.Nodes());

        return monades.Where(n => n.NodeData?.Ergazomenoi != null)
                      .SelectMany(n => n.NodeData.Ergazomenoi)
                      .DistinctBy(e => e.Id)
                      .ToList();
    }
}
