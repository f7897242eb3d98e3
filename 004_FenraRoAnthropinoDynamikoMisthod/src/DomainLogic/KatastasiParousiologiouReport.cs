/*
 * Report row that extends KatastasiParousiologiouListDto with read-only strings computed on each
 * read from its enum properties through GetDescription or GetFlagDescription.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class KatastasiParousiologiouReport : KatastasiParousiologiouListDto
    {
        public string KatastasiDescription { get => Katastasi.GetDescription(); }
        public string TroposXrisisYperorionDescription { get => TroposXrisisYperorion.GetDescription(); }
        /// <summary>
        /// When the nullable value is null, this returns an empty string and GetFlagDescription is
        /// not called.
        /// </summary>
        public string DedomenaPouYparxounMisthodosiaDescription { get => DedomenaPouYparxounMisthodosia.HasValue ? DedomenaPouYparxounMisthodosia.Value.GetFlagDescription() : ""; }

        public string DedomenaPouYparxounAnadromikaDescription { get => DedomenaPouYparxounAnadromika.HasValue ? DedomenaPouYparxounAnadromika.Value.GetFlagDescription() : ""; }
    }
}
