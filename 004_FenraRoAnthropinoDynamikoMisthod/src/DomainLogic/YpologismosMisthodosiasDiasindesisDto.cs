using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Klassi gia to apotelesma tou ypologismou
    /// </summary>
    public class YpologismosMisthodosiasDiasindesisDto
    {
        public YpologismosMisthodosiasDiasindesisDto() { }
        /// <summary>
        /// Converts a desktop run into the web shape. The employee list is always created, while
        /// Prokatavoles is left null.
        /// </summary>
        public YpologismosMisthodosiasDiasindesisDto(YpologismosMisthodosiasDiasindesisDesktopDto oldDto)
        {
            Id = oldDto.Id;
            ErgodotisId = oldDto.ErgodotisId;
            Perigrafi = oldDto.Perigrafi;
            Etos = oldDto.Etos;
            Minas = oldDto.Minas;
            // The integer sheet number becomes its string form, for example 7 becomes "7".
            AaKatastasis =oldDto.ArithmosKatastasis.ToString();
            EidosMisthodosiasId = oldDto.EidosMisthodosiasId;
            KiniseisErgazomenon = new List<YpologismosErgazomenosDiasindesisDto>();
            // Kiniseis must not be null, because a null list throws here. An empty list gives an
            // empty KiniseisErgazomenon.
            foreach (var x in oldDto.Kiniseis)
            {
                // Each employee goes through the employee constructor, which also renames the
                // contract and group ids.
                KiniseisErgazomenon.Add(new YpologismosErgazomenosDiasindesisDto(x));
            }

         
        }

        /// <summary>
        /// Id Ypologismou Misthodosias
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Id Ergodotis
        /// </summary>
        public int ErgodotisId { get; set; }
        /// <summary>
        /// Perigrafi Ypologismou Misthodosias
        /// </summary>
        public string Perigrafi { get; set; }
        /// <summary>
        /// Etos Ypologismou Misthodosias
        /// </summary>
        public int Etos { get; set; }
        /// <summary>
        /// Minas Ypologismou Misthodosias
        /// </summary>
        public int Minas { get; set; }
        /// <summary>
        /// AA Katastasis
        /// </summary>
        public string AaKatastasis { get; set; }
        /// <summary>
        /// Eidos Ypologismou Misthodosias
        /// </summary>
        public string EidosMisthodosiasId { get; set; }
        /// <summary>
        /// Lista ypologismenoy ergazomenoi
        /// </summary>
        public List<YpologismosErgazomenosDiasindesisDto> KiniseisErgazomenon { get; set; }
        /// <summary>
        /// List me ypologismenou prokatavoles misthou
        /// </summary>
        public List<ProkatavoliDiasindesisDto> Prokatavoles { get; set; }

    }


    /// <summary>
    /// Dto reprezenting YpologismosMisthodosiasModel
    /// </summary>
    public class YpologismosMisthodosiasDiasindesisDesktopDto
    {
        /// <summary>
        /// Id Ypologismou Misthodosias
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Id Ergodotis
        /// </summary>
        public int ErgodotisId { get; set; }
        /// <summary>
        /// Perigrafi Ypologismou Misthodosias
        /// </summary>
        public string Perigrafi { get; set; }
        /// <summary>
        /// Etos Ypologismou Misthodosias
        /// </summary>
        public int Etos { get; set; }
        /// <summary>
        /// Minas Ypologismou Misthodosias
        /// </summary>
        public int Minas { get; set; }
        /// <summary>
        /// AA Katastasis
        /// </summary>
        public int ArithmosKatastasis { get; set; }
        /// <summary>
        /// Eidos Ypologismou Misthodosias
        /// </summary>
        public string EidosMisthodosiasId { get; set; }
        /// <summary>
        /// Lista ypologismenoy ergazomenoi
        /// </summary>
        public List<YpologismosErgazomenosDiasindesisDesktopDto> Kiniseis { get; set; }


    }
}
