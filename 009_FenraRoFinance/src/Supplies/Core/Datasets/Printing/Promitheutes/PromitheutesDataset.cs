/*
 * Declares the typed parts of the Promithies_BebaioseisAmivonEisodimatonDetails table inside
 * PromitheutesDataset: a DataTable subclass with one private DataColumn field per column, a
 * DataRow subclass for its rows, and four typed row events with their delegate and argument class.
 * The table's constructor sets the table name and then calls InitClass, and the column fields stay
 * null until something assigns them. All of it is nested in the partial PromitheutesDataset class,
 * so the other partial parts of these classes share the same private fields and events.
 */
namespace FenraRo.Finance.Supplies.Core.Datasets.Printing.Promitheutes {

    /// <summary>
    /// The members of the typed table that the generated part uses: its column fields, the row type and
    /// the row events.
    /// </summary>
    public partial class PromitheutesDataset
    {
        /// <summary>
        /// Handler shape shared by the four row events below: the second argument carries the row
        /// already typed as Promithies_BebaioseisAmivonEisodimatonDetailsRow, so handlers need no
        /// cast from DataRow.
        /// </summary>
        public delegate void Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEventHandler(object sender, Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent e);

        public partial class Promithies_BebaioseisAmivonEisodimatonDetailsDataTable
        {
            /// <summary>
            /// Private column handles, reachable only from members of this class in any of its
            /// partial parts. They stay null until assigned, so dereferencing one before InitClass
            /// has run throws.
            /// </summary>
            private global::System.Data.DataColumn columnSynalasomenosID;
            private global::System.Data.DataColumn columnEponymia;
            private global::System.Data.DataColumn columnEponimo;
            private global::System.Data.DataColumn columnOnoma;
            private global::System.Data.DataColumn columnPatronymo;
            private global::System.Data.DataColumn columnAFM;
            private global::System.Data.DataColumn columnisIdiotisByAFM;
            private global::System.Data.DataColumn columnEpaggelmaPerigrafi;
            private global::System.Data.DataColumn columnParastatikoID;
            private global::System.Data.DataColumn columnSeiraAA;
            private global::System.Data.DataColumn columnHmeromhniaEkdosisParastatikou;
            private global::System.Data.DataColumn columnAitiologiaParastatikou;
            private global::System.Data.DataColumn columnKA;
            private global::System.Data.DataColumn columnAnalitikiPerigrafiKA;
            private global::System.Data.DataColumn columnSinoptikiPerigrafiKA;
            private global::System.Data.DataColumn columnSinolikhAxiaParastatikou;
            private global::System.Data.DataColumn columnKrathshID;
            private global::System.Data.DataColumn columnPerigrafhKrathshs;
            private global::System.Data.DataColumn columnapoElefthEpaggelmataDefault;
            private global::System.Data.DataColumn columnapoEmporikesEpixeiriseisDefault;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault;
            private global::System.Data.DataColumn columnPososto;
            private global::System.Data.DataColumn columnKrathshParastatikouID;
            private global::System.Data.DataColumn columnapoElefthEpaggelmata;
            private global::System.Data.DataColumn columnapoEmporikesEpixeiriseis;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseon;
            private global::System.Data.DataColumn columnPosoKrathshsParastatikou;
            private global::System.Data.DataColumn columnPosoYpologismou;
            private global::System.Data.DataColumn columnLoipesKratiseis;
            private global::System.Data.DataColumn columnKatastasiPerigrafi;
            private global::System.Data.DataColumn columnArxeioBebaioseon_PosoXartosimou;
            private global::System.Data.DataColumn columnArxeioBebaioseon_PosoOGA;
            private global::System.Data.DataColumn columnPoli;
            private global::System.Data.DataColumn columnNumero;
            private global::System.Data.DataColumn columnTK;
            private global::System.Data.DataColumn columnDOY;
            private global::System.Data.DataColumn columnTelephone;
            private global::System.Data.DataColumn columnOdos;
            private global::System.Data.DataColumn columnKathariAxiaParastatikou;
            private global::System.Data.DataColumn columnKatastasiID;
            private global::System.Data.DataColumn columnFPAAxiaParastatikou;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonPOE;
            private global::System.Data.DataColumn columnPosostoKrathshsParastatikou;
            /// <summary>
            /// This field is separate from columnKatastasiID above; the two names differ only in
            /// letter case and the leading underscore, so make sure to edit the one you mean.
            /// </summary>
            private global::System.Data.DataColumn _columnkatastasiID;
            private global::System.Data.DataColumn columndateAnaforasApo;
            private global::System.Data.DataColumn columndateAnaforasEos;
            private global::System.Data.DataColumn columnEtosAnaforas;
            private global::System.Data.DataColumn columnapoElefthEpaggelmataEmporikesEpixeiriseis;
            private global::System.Data.DataColumn columnapoMisthotesYpiresiesDefault;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault;
            private global::System.Data.DataColumn columnkodikosArxeiouBebaioseonMerismataDefault;
            private global::System.Data.DataColumn columnIsMerismaDefault;
            private global::System.Data.DataColumn columnapoElefthEpaggelmataEmporikesEpixeiriseisDefault;
            private global::System.Data.DataColumn columnForcedMoved;
            private global::System.Data.DataColumn columnIsMerisma;
            /// <summary>
            /// A field of its own beside columnapoElefthEpaggelmataEmporikesEpixeiriseis; the
            /// trailing 1 is part of the name, as in columnEtosAnaforas1 below.
            /// </summary>
            private global::System.Data.DataColumn columnapoElefthEpaggelmataEmporikesEpixeiriseis1;
            private global::System.Data.DataColumn columnapoMisthotesYpiresies;
            private global::System.Data.DataColumn columnProsApodosiApoTritous;
            private global::System.Data.DataColumn columnEtosAnaforas1;
            private global::System.Data.DataColumn columnhasBeenIncluded;
            private global::System.Data.DataColumn columnhasBeenIncludedCurrent;
            private global::System.Data.DataColumn columnAMKA;
            private global::System.Data.DataColumn columnEidosParastatikouPerigrafh;

            /// <summary>
            /// Names the table before calling InitClass, so InitClass runs on a table that already
            /// has its TableName; a new instance holds no rows.
            /// </summary>
            public Promithies_BebaioseisAmivonEisodimatonDetailsDataTable()
            {
                this.TableName = "Promithies_BebaioseisAmivonEisodimatonDetails";
                this.InitClass();
            }

            /// <summary>
            /// Typed counterparts of DataTable's RowChanging, RowChanged, RowDeleting and
            /// RowDeleted. As field-like events they can be raised only from inside this class, and
            /// subscribing here does not subscribe to the base DataTable events of the same kind.
            /// </summary>
            public event Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEventHandler Promithies_BebaioseisAmivonEisodimatonDetailsRowChanging;
            public event Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEventHandler Promithies_BebaioseisAmivonEisodimatonDetailsRowChanged;
            public event Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEventHandler Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleting;
            public event Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEventHandler Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleted;
        }

        public partial class Promithies_BebaioseisAmivonEisodimatonDetailsRow : global::System.Data.DataRow
        {
            /// <summary>
            /// Internal and requiring a DataRowBuilder, which user code cannot create. Instances
            /// therefore come only from code that DataTable hands a builder to, such as an override
            /// of NewRowFromBuilder.
            /// </summary>
            internal Promithies_BebaioseisAmivonEisodimatonDetailsRow(global::System.Data.DataRowBuilder rb) : base(rb)
            {
            }
        }

        /// <summary>
        /// Read-only once built: Row and Action are set in the constructor and have no setters.
        /// Action tells what happened to the row, for example DataRowAction.Add, Change or Delete.
        /// </summary>
        public class Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent : global::System.EventArgs
        {
            public Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent(Promithies_BebaioseisAmivonEisodimatonDetailsRow row, global::System.Data.DataRowAction action)
            {
                Row = row;
                Action = action;
            }

            public Promithies_BebaioseisAmivonEisodimatonDetailsRow Row { get; }

            public global::System.Data.DataRowAction Action { get; }
        }
    }
}
