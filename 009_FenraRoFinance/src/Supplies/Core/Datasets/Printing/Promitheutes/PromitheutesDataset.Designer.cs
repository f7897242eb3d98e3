namespace FenraRo.Finance.Supplies.Core.Datasets.Printing.Promitheutes {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PromitheutesDataset : global::System.Data.DataSet
    {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Promithies_BebaioseisAmivonEisodimatonDetailsDataTable : global::System.Data.TypedTableBase<Promithies_BebaioseisAmivonEisodimatonDetailsRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Promithies_BebaioseisAmivonEisodimatonDetailsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnSynalasomenosID = base.Columns["SynalasomenosID"];
                this.columnEponymia = base.Columns["Eponymia"];
                this.columnEponimo = base.Columns["Eponimo"];
                this.columnOnoma = base.Columns["Onoma"];
                this.columnPatronymo = base.Columns["Patronymo"];
                this.columnAFM = base.Columns["AFM"];
                this.columnisIdiotisByAFM = base.Columns["isIdiotisByAFM"];
                this.columnEpaggelmaPerigrafi = base.Columns["EpaggelmaPerigrafi"];
                this.columnParastatikoID = base.Columns["ParastatikoID"];
                this.columnSeiraAA = base.Columns["SeiraAA"];
                this.columnHmeromhniaEkdosisParastatikou = base.Columns["HmeromhniaEkdosisParastatikou"];
                this.columnAitiologiaParastatikou = base.Columns["AitiologiaParastatikou"];
                this.columnKA = base.Columns["KA"];
                this.columnAnalitikiPerigrafiKA = base.Columns["AnalitikiPerigrafiKA"];
                this.columnSinoptikiPerigrafiKA = base.Columns["SinoptikiPerigrafiKA"];
                this.columnSinolikhAxiaParastatikou = base.Columns["SinolikhAxiaParastatikou"];
                this.columnKrathshID = base.Columns["KrathshID"];
                this.columnPerigrafhKrathshs = base.Columns["PerigrafhKrathshs"];

                this.columnapoElefthEpaggelmataDefault = base.Columns["apoElefthEpaggelmataDefault"];

                this.columnapoEmporikesEpixeiriseisDefault = base.Columns["apoEmporikesEpixeiriseisDefault"];

                this.columnkodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault = base.Columns["kodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault"];

                this.columnkodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault = base.Columns["kodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault"];

                this.columnPososto = base.Columns["Pososto"];
                this.columnKrathshParastatikouID = base.Columns["KrathshParastatikouID"];

                this.columnapoElefthEpaggelmata = base.Columns["apoElefthEpaggelmata"];

                this.columnapoEmporikesEpixeiriseis = base.Columns["apoEmporikesEpixeiriseis"];

                this.columnkodikosArxeiouBebaioseon = base.Columns["kodikosArxeiouBebaioseon"];
                this.columnPosoKrathshsParastatikou = base.Columns["PosoKrathshsParastatikou"];
                this.columnPosoYpologismou = base.Columns["PosoYpologismou"];
                this.columnLoipesKratiseis = base.Columns["LoipesKratiseis"];
                this.columnKatastasiPerigrafi = base.Columns["KatastasiPerigrafi"];
                this.columnArxeioBebaioseon_PosoXartosimou = base.Columns["ArxeioBebaioseon_PosoXartosimou"];
                this.columnArxeioBebaioseon_PosoOGA = base.Columns["ArxeioBebaioseon_PosoOGA"];
                this.columnPoli = base.Columns["Poli"];
                this.columnNumero = base.Columns["Numero"];
                this.columnTK = base.Columns["TK"];
                this.columnDOY = base.Columns["DOY"];
                this.columnTelephone = base.Columns["Telephone"];
                this.columnOdos = base.Columns["Odos"];
                this.columnKathariAxiaParastatikou = base.Columns["KathariAxiaParastatikou"];
                this.columnKatastasiID = base.Columns["KatastasiID"];
                this.columnFPAAxiaParastatikou = base.Columns["FPAAxiaParastatikou"];
                this.columnkodikosArxeiouBebaioseonPOE = base.Columns["kodikosArxeiouBebaioseonPOE"];
                this.columnPosostoKrathshsParastatikou = base.Columns["PosostoKrathshsParastatikou"];
                this._columnkatastasiID = base.Columns["katastasiID"];
                this.columndateAnaforasApo = base.Columns["dateAnaforasApo"];
                this.columndateAnaforasEos = base.Columns["dateAnaforasEos"];
                this.columnEtosAnaforas = base.Columns["EtosAnaforas"];

                this.columnapoElefthEpaggelmataEmporikesEpixeiriseis = base.Columns["apoElefthEpaggelmataEmporikesEpixeiriseis"];

                this.columnapoMisthotesYpiresiesDefault = base.Columns["apoMisthotesYpiresiesDefault"];

                this.columnkodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault = base.Columns["kodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault"];

                this.columnkodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault = base.Columns["kodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault"];

                this.columnkodikosArxeiouBebaioseonMerismataDefault = base.Columns["kodikosArxeiouBebaioseonMerismataDefault"];

                this.columnIsMerismaDefault = base.Columns["IsMerismaDefault"];

                this.columnapoElefthEpaggelmataEmporikesEpixeiriseisDefault = base.Columns["apoElefthEpaggelmataEmporikesEpixeiriseisDefault"];

                this.columnForcedMoved = base.Columns["ForcedMoved"];

                this.columnIsMerisma = base.Columns["IsMerisma"];

                this.columnapoElefthEpaggelmataEmporikesEpixeiriseis1 = base.Columns["apoElefthEpaggelmataEmporikesEpixeiriseis1"];

                this.columnapoMisthotesYpiresies = base.Columns["apoMisthotesYpiresies"];

                this.columnProsApodosiApoTritous = base.Columns["ProsApodosiApoTritous"];

                this.columnEtosAnaforas1 = base.Columns["EtosAnaforas1"];

                this.columnhasBeenIncluded = base.Columns["hasBeenIncluded"];

                this.columnhasBeenIncludedCurrent = base.Columns["hasBeenIncludedCurrent"];

                this.columnAMKA = base.Columns["AMKA"];

                this.columnEidosParastatikouPerigrafh = base.Columns["EidosParastatikouPerigrafh"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnSynalasomenosID = new global::System.Data.DataColumn("SynalasomenosID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSynalasomenosID);
                this.columnEponymia = new global::System.Data.DataColumn("Eponymia", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEponymia);
                this.columnEponimo = new global::System.Data.DataColumn("Eponimo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEponimo);
                this.columnOnoma = new global::System.Data.DataColumn("Onoma", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOnoma);
                this.columnPatronymo = new global::System.Data.DataColumn("Patronymo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatronymo);
                this.columnAFM = new global::System.Data.DataColumn("AFM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAFM);
                this.columnisIdiotisByAFM = new global::System.Data.DataColumn("isIdiotisByAFM", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisIdiotisByAFM);
                this.columnEpaggelmaPerigrafi = new global::System.Data.DataColumn("EpaggelmaPerigrafi", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEpaggelmaPerigrafi);
                this.columnParastatikoID = new global::System.Data.DataColumn("ParastatikoID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParastatikoID);
                this.columnSeiraAA = new global::System.Data.DataColumn("SeiraAA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeiraAA);
                this.columnHmeromhniaEkdosisParastatikou = new global::System.Data.DataColumn("HmeromhniaEkdosisParastatikou", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHmeromhniaEkdosisParastatikou);
                this.columnAitiologiaParastatikou = new global::System.Data.DataColumn("AitiologiaParastatikou", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAitiologiaParastatikou);
                this.columnKA = new global::System.Data.DataColumn("KA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKA);
                this.columnAnalitikiPerigrafiKA = new global::System.Data.DataColumn("AnalitikiPerigrafiKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnalitikiPerigrafiKA);
                this.columnSinoptikiPerigrafiKA = new global::System.Data.DataColumn("SinoptikiPerigrafiKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSinoptikiPerigrafiKA);
                this.columnSinolikhAxiaParastatikou = new global::System.Data.DataColumn("SinolikhAxiaParastatikou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSinolikhAxiaParastatikou);
                this.columnKrathshID = new global::System.Data.DataColumn("KrathshID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKrathshID);
                this.columnPerigrafhKrathshs = new global::System.Data.DataColumn("PerigrafhKrathshs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPerigrafhKrathshs);

                this.columnapoElefthEpaggelmataDefault = new global::System.Data.DataColumn("apoElefthEpaggelmataDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoElefthEpaggelmataDefault);

                this.columnapoEmporikesEpixeiriseisDefault = new global::System.Data.DataColumn("apoEmporikesEpixeiriseisDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoEmporikesEpixeiriseisDefault);

                this.columnkodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonEleftheronEpaggelmatonDefault);

                this.columnkodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonEmporikonEpixeiriseonDefault);

                this.columnPososto = new global::System.Data.DataColumn("Pososto", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPososto);
                this.columnKrathshParastatikouID = new global::System.Data.DataColumn("KrathshParastatikouID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKrathshParastatikouID);
                this.columnapoElefthEpaggelmata = new global::System.Data.DataColumn("apoElefthEpaggelmata", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoElefthEpaggelmata);
                this.columnapoEmporikesEpixeiriseis = new global::System.Data.DataColumn("apoEmporikesEpixeiriseis", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoEmporikesEpixeiriseis);
                this.columnkodikosArxeiouBebaioseon = new global::System.Data.DataColumn("kodikosArxeiouBebaioseon", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseon);
                this.columnPosoKrathshsParastatikou = new global::System.Data.DataColumn("PosoKrathshsParastatikou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPosoKrathshsParastatikou);
                this.columnPosoYpologismou = new global::System.Data.DataColumn("PosoYpologismou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPosoYpologismou);
                this.columnLoipesKratiseis = new global::System.Data.DataColumn("LoipesKratiseis", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoipesKratiseis);
                this.columnKatastasiPerigrafi = new global::System.Data.DataColumn("KatastasiPerigrafi", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKatastasiPerigrafi);
                this.columnArxeioBebaioseon_PosoXartosimou = new global::System.Data.DataColumn("ArxeioBebaioseon_PosoXartosimou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArxeioBebaioseon_PosoXartosimou);
                this.columnArxeioBebaioseon_PosoOGA = new global::System.Data.DataColumn("ArxeioBebaioseon_PosoOGA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArxeioBebaioseon_PosoOGA);
                this.columnPoli = new global::System.Data.DataColumn("Poli", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPoli);
                this.columnNumero = new global::System.Data.DataColumn("Numero", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumero);
                this.columnTK = new global::System.Data.DataColumn("TK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTK);
                this.columnDOY = new global::System.Data.DataColumn("DOY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOY);
                this.columnTelephone = new global::System.Data.DataColumn("Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTelephone);
                this.columnOdos = new global::System.Data.DataColumn("Odos", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOdos);
                this.columnKathariAxiaParastatikou = new global::System.Data.DataColumn("KathariAxiaParastatikou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKathariAxiaParastatikou);
                this.columnKatastasiID = new global::System.Data.DataColumn("KatastasiID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKatastasiID);
                this.columnFPAAxiaParastatikou = new global::System.Data.DataColumn("FPAAxiaParastatikou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPAAxiaParastatikou);
                this.columnkodikosArxeiouBebaioseonPOE = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonPOE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonPOE);
                this.columnPosostoKrathshsParastatikou = new global::System.Data.DataColumn("PosostoKrathshsParastatikou", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPosostoKrathshsParastatikou);
                this._columnkatastasiID = new global::System.Data.DataColumn("katastasiID", typeof(int), null, global::System.Data.MappingType.Element);
                this._columnkatastasiID.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_katastasiID");
                this._columnkatastasiID.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_katastasiIDColumn");
                this._columnkatastasiID.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnkatastasiID");
                this._columnkatastasiID.ExtendedProperties.Add("Generator_UserColumnName", "katastasiID");
                base.Columns.Add(this._columnkatastasiID);
                this.columndateAnaforasApo = new global::System.Data.DataColumn("dateAnaforasApo", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndateAnaforasApo);
                this.columndateAnaforasEos = new global::System.Data.DataColumn("dateAnaforasEos", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndateAnaforasEos);
                this.columnEtosAnaforas = new global::System.Data.DataColumn("EtosAnaforas", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEtosAnaforas);
                this.columnapoElefthEpaggelmataEmporikesEpixeiriseis = new global::System.Data.DataColumn("apoElefthEpaggelmataEmporikesEpixeiriseis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoElefthEpaggelmataEmporikesEpixeiriseis);
                this.columnapoMisthotesYpiresiesDefault = new global::System.Data.DataColumn("apoMisthotesYpiresiesDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoMisthotesYpiresiesDefault);
                this.columnkodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonMisthwtwnYpiresiwnDefault);
                this.columnkodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonElefthEpagelEmpEpixDefault);
                this.columnkodikosArxeiouBebaioseonMerismataDefault = new global::System.Data.DataColumn("kodikosArxeiouBebaioseonMerismataDefault", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkodikosArxeiouBebaioseonMerismataDefault);
                this.columnIsMerismaDefault = new global::System.Data.DataColumn("IsMerismaDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMerismaDefault);
                this.columnapoElefthEpaggelmataEmporikesEpixeiriseisDefault = new global::System.Data.DataColumn("apoElefthEpaggelmataEmporikesEpixeiriseisDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoElefthEpaggelmataEmporikesEpixeiriseisDefault);
                this.columnForcedMoved = new global::System.Data.DataColumn("ForcedMoved", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnForcedMoved);
                this.columnIsMerisma = new global::System.Data.DataColumn("IsMerisma", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMerisma);
                this.columnapoElefthEpaggelmataEmporikesEpixeiriseis1 = new global::System.Data.DataColumn("apoElefthEpaggelmataEmporikesEpixeiriseis1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoElefthEpaggelmataEmporikesEpixeiriseis1);
                this.columnapoMisthotesYpiresies = new global::System.Data.DataColumn("apoMisthotesYpiresies", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapoMisthotesYpiresies);
                this.columnProsApodosiApoTritous = new global::System.Data.DataColumn("ProsApodosiApoTritous", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProsApodosiApoTritous);
                this.columnEtosAnaforas1 = new global::System.Data.DataColumn("EtosAnaforas1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEtosAnaforas1);
                this.columnhasBeenIncluded = new global::System.Data.DataColumn("hasBeenIncluded", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnhasBeenIncluded);
                this.columnhasBeenIncludedCurrent = new global::System.Data.DataColumn("hasBeenIncludedCurrent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnhasBeenIncludedCurrent);
                this.columnAMKA = new global::System.Data.DataColumn("AMKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAMKA);
                this.columnEidosParastatikouPerigrafh = new global::System.Data.DataColumn("EidosParastatikouPerigrafh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEidosParastatikouPerigrafh);
                this.columnSynalasomenosID.AllowDBNull = false;
                this.columnEponymia.MaxLength = 200;
                this.columnEponimo.MaxLength = 100;
                this.columnOnoma.MaxLength = 50;
                this.columnPatronymo.MaxLength = 100;
                this.columnAFM.MaxLength = 15;
                this.columnEpaggelmaPerigrafi.MaxLength = 50;
                this.columnParastatikoID.AllowDBNull = false;
                this.columnSeiraAA.MaxLength = 66;
                this.columnHmeromhniaEkdosisParastatikou.AllowDBNull = false;
                this.columnAitiologiaParastatikou.MaxLength = 500;
                this.columnKA.AllowDBNull = false;
                this.columnKA.MaxLength = 50;
                this.columnAnalitikiPerigrafiKA.MaxLength = 200;
                this.columnSinoptikiPerigrafiKA.MaxLength = 100;
                this.columnKrathshID.AllowDBNull = false;
                this.columnPerigrafhKrathshs.MaxLength = 100;
                this.columnPososto.AllowDBNull = false;
                this.columnKrathshParastatikouID.AllowDBNull = false;
                this.columnKatastasiPerigrafi.MaxLength = 200;
                this.columnPoli.MaxLength = 50;
                this.columnNumero.MaxLength = 50;
                this.columnTK.MaxLength = 50;
                this.columnDOY.MaxLength = 50;
                this.columnTelephone.MaxLength = 100;
                this.columnOdos.MaxLength = 50;

                this.columnapoElefthEpaggelmataEmporikesEpixeiriseis1.Caption = "apoElefthEpaggelmataEmporikesEpixeiriseis";
                this.columnProsApodosiApoTritous.ReadOnly = true;
                this.columnEtosAnaforas1.Caption = "EtosAnaforas";
                this.columnEtosAnaforas1.MaxLength = 4;

                this.columnhasBeenIncluded.ReadOnly = true;
                this.columnhasBeenIncludedCurrent.ReadOnly = true;
                this.columnAMKA.MaxLength = 11;
                this.columnEidosParastatikouPerigrafh.AllowDBNull = false;
                this.columnEidosParastatikouPerigrafh.MaxLength = 50;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Promithies_BebaioseisAmivonEisodimatonDetailsRow NewPromithies_BebaioseisAmivonEisodimatonDetailsRow() {
                return ((Promithies_BebaioseisAmivonEisodimatonDetailsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Promithies_BebaioseisAmivonEisodimatonDetailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Promithies_BebaioseisAmivonEisodimatonDetailsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Promithies_BebaioseisAmivonEisodimatonDetailsRowChanged != null)) {
                    this.Promithies_BebaioseisAmivonEisodimatonDetailsRowChanged(this, new Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent(((Promithies_BebaioseisAmivonEisodimatonDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Promithies_BebaioseisAmivonEisodimatonDetailsRowChanging != null)) {
                    this.Promithies_BebaioseisAmivonEisodimatonDetailsRowChanging(this, new Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent(((Promithies_BebaioseisAmivonEisodimatonDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleted != null)) {
                    this.Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleted(this, new Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent(((Promithies_BebaioseisAmivonEisodimatonDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleting != null)) {
                    this.Promithies_BebaioseisAmivonEisodimatonDetailsRowDeleting(this, new Promithies_BebaioseisAmivonEisodimatonDetailsRowChangeEvent(((Promithies_BebaioseisAmivonEisodimatonDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePromithies_BebaioseisAmivonEisodimatonDetailsRow(Promithies_BebaioseisAmivonEisodimatonDetailsRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
