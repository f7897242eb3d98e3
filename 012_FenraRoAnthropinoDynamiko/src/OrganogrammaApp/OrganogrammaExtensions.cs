using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp;

public static class OrganogrammaExtensions
{
    /// <summary>
    /// "Surname Name (Code)", without the parentheses when there is no code; empty before the
    /// employee has loaded (the leave request form shows it while its snapshot may still be null).
    /// </summary>
    public static string GetErgazomenosDescription(this IProsopo prosopo)
    {
        if (prosopo == null)
            return "";
        return string.IsNullOrWhiteSpace(prosopo.Kodikos)
            ? $"{prosopo.Eponimo} {prosopo.Onoma}"
            : $"{prosopo.Eponimo} {prosopo.Onoma} ({prosopo.Kodikos})";
    }

    /// <summary>
    /// The nodes of the tree whose unit is one of monadesIds, each with the units below it.
    /// </summary>
    public static List<NTree<MonadaMeErgazomenousDto>> FindMonadesInTree(NTree<MonadaMeErgazomenousDto> tree, IEnumerable<int> monadesIds)
    {
        if (tree == null || monadesIds == null)
            return new List<NTree<MonadaMeErgazomenousDto>>();

        var ids = monadesIds.ToHashSet();
        return tree.Nodes().Where(n => n.NodeData != null && ids.Contains(n.NodeData.Id)).ToList();
    }

    /// <summary>
    /// The employees placed in the given units and, with meYpagomenesMonades, in the units below
    /// them; each employee and position once.
    /// </summary>
    public static List<ErgazomenosMeThesiBaseDto> GetAllErgazomenousFromMonades(IEnumerable<NTree<MonadaMeErgazomenousDto>> monades, bool meYpagomenesMonades)
    {
        return monades
            .SelectMany(m => meYpagomenesMonades ? m.Nodes() : new[] { m })
            .Where(n => n.NodeData?.Ergazomenoi != null)
            .SelectMany(n => n.NodeData.Ergazomenoi)
            .GroupBy(e => (e.Id, e.ThesiId))
            .Select(g => g.First())
            .ToList();
    }

    /// <summary>
    /// The employees of one organisation chart: those of its top units and, with
    /// meYpagomenesMonades, of all the units below them.
    /// </summary>
    public static List<ErgazomenosMeThesiBaseDto> GetAllErgazomenousInOrganogrammaTree(NTree<MonadaMeErgazomenousDto> tree, int organogrammaId, bool meYpagomenesMonades)
    {
        if (tree == null)
            return new List<ErgazomenosMeThesiBaseDto>();

        // Top units: those of the chart whose parent node is not a unit of the same chart.
        var koryfes = tree.Nodes()
            .Where(n => n.NodeData?.OrganogrammaId == organogrammaId && n.Parent?.NodeData?.OrganogrammaId != organogrammaId);

        return GetAllErgazomenousFromMonades(koryfes, meYpagomenesMonades);
    }
}
