/*
 * Code-behind for a Blazor component that receives a general calculation-form DTO and its computed
 * counterpart as parameters. Each setter also exposes its value as the more specific
 * DedomenaFormasYpologismouYperoriasDto. At initialization the component builds a list of the
 * distinct KlimakioId groups, selecting the first, when the input rows span more than one.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes
{
    public partial class EidikiFormaYperorias
    {
        
        [Parameter] public bool IsEditable { get; set; } = true;

        private DedomenaEidikisFormasYpologismouDto ypologismenaDedomenaFormasYpologismou;



        private DedomenaEidikisFormasYpologismouDto dedomenaFormasYpologismou;


        [Parameter]
        public DedomenaEidikisFormasYpologismouDto DedomenaFormasYpologismou
        {
            set
            {
                dedomenaFormasYpologismou = value;
                // The `as` cast yields null for any other DTO type, so the typed view becomes null
                // instead of throwing.
                DedomenaFormasYpologismouYperorias = (value as DedomenaFormasYpologismouYperoriasDto);
            }
            get
            {
                return dedomenaFormasYpologismou;
            }
        }
        [Parameter]
        public DedomenaEidikisFormasYpologismouDto YpologismenaDedomenaFormasYpologismou
        {
            set
            {
                ypologismenaDedomenaFormasYpologismou = value;
                YpologismenaDedomenaFormasYpologismouYperorias = (value as DedomenaFormasYpologismouYperoriasDto);
            }
            get
            {
                return ypologismenaDedomenaFormasYpologismou;
            }
        }
        /// <summary>
        /// kaleitai otan allazei to ypologismos
        /// </summary>
        [Parameter]
        public EventCallback<List<YpologismosYperoriasListDto>> OnYpologismoiYperoriasChanged { get; set; }

        public DedomenaFormasYpologismouYperoriasDto? DedomenaFormasYpologismouYperorias { get; set; }
        public DedomenaFormasYpologismouYperoriasDto? YpologismenaDedomenaFormasYpologismouYperorias { get; set; }

        public bool HasMultipleKlimakia
        {
            get
            {
                // True only for at least two distinct KlimakioId values: ids 3,3,5 give two groups
                // (true), while 3,3 give one (false).
                return DedomenaFormasYpologismouYperorias is not null && 
                    DedomenaFormasYpologismouYperorias.YpologismoiYperorias.Any() &&
                    DedomenaFormasYpologismouYperorias.YpologismoiYperorias.GroupBy(yy=>yy.KlimakioId).Count() > 1;
            }

        }

        public int? SelectedKlimakioId { get; set; } = null;
        public List<Pair<int, string>> Klimakia { get; set; }

        /// <summary>
        /// Parameters are assigned before this runs once, so later parameter changes do not rebuild
        /// Klimakia; with one group or none it stays null.
        /// </summary>
        protected override void OnInitialized()
        {
            if(HasMultipleKlimakia)
            {
                // Groups keep first-appearance order, and each label comes from the group's first
                // row.
                Klimakia = DedomenaFormasYpologismouYperorias.YpologismoiYperorias.GroupBy(yy=>yy.KlimakioId)
                    .Select(gyy=> new Pair<int,string>(gyy.Key, gyy.FirstOrDefault()?.KlimakioPerigrafi))
                    .ToList();
                // Rows with ids 5,3,5 give Klimakia [5,3] and preselect 5.
                SelectedKlimakioId = Klimakia.FirstOrDefault()?.Key;
            }

        }
    }
}
