/*
 * Holds one filter rule of an EidosAdeias as a raw string, _timiFiltrou, plus a typed wrapper
 * rebuilt from it. Setting TyposFiltrouEidousAdeias or TimiFiltrou calls
 * _SetEidosAdeiasFilterValue, which picks a wrapper class by filter type and parses the string
 * into it. Each wrapper keeps a reference back to its DTO. It writes its values back into
 * _timiFiltrou directly, so string and wrapper stay in step without re-triggering the rebuild.
 * When both setters are used, the wrapper reflects whichever type is current at the last call.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosAdeiasFiltro")]
    public class EidosAdeiasFiltroDto : EntityDto<int>
    {
        /// <summary>
        /// A public field so the wrapper classes can write it. Going through TimiFiltrou would
        /// rerun _SetEidosAdeiasFilterValue and replace the very wrapper doing the write.
        /// </summary>
        public string _timiFiltrou = null;
        private EidosAdeiasFilterValue _EidosAdeiasFilterValue;
        /// <summary>
        /// Assigning this field directly skips the wrapper rebuild that the
        /// TyposFiltrouEidousAdeias setter performs.
        /// </summary>
        public TyposFiltrouEidousAdeias _typosFiltrouEidousAdeias;
        
        /// <summary>
        /// Integer view of the enum. A null assignment becomes the enum member with value 0, so the
        /// getter never returns null.
        /// </summary>
        public int? TyposFiltrouEidousAdeiasId
        {
            get { return (int) TyposFiltrouEidousAdeias; }
            set { TyposFiltrouEidousAdeias = (TyposFiltrouEidousAdeias) (value != null ? value.Value : 0); }
        }

        /// <summary>
        /// Same null-to-0 mapping as above. FilterOperator itself triggers no rebuild, because the
        /// parsed value does not depend on it.
        /// </summary>
        public int? FilterOperatorId
        {
            get { return (int) FilterOperator; }
            set { FilterOperator = (FilterOperator) (value != null ? value.Value : 0); }
        }

        public TyposFiltrouEidousAdeias TyposFiltrouEidousAdeias
        {
            get { return _typosFiltrouEidousAdeias; }
            set
            {
                _typosFiltrouEidousAdeias = value;
                _SetEidosAdeiasFilterValue();
            }
        }

        public FilterOperator FilterOperator { get; set; }

        public string TimiFiltrou
        {
            get { return _timiFiltrou; }
            set 
            { 
                _timiFiltrou = value; 
                _SetEidosAdeiasFilterValue();
            }
        }

        /// <summary>
        /// Chooses a wrapper by the current filter type and fills it from _timiFiltrou. On an empty
        /// or unparsable string the wrapper is still installed, with null values.
        /// </summary>
        private void _SetEidosAdeiasFilterValue()
        {
            switch (TyposFiltrouEidousAdeias)
            {
                case TyposFiltrouEidousAdeias.ErgazomenosFylo:
                    EidosAdeiasFilterValue<int?> singleValueInt = new EidosAdeiasFilterValue<int?>(this);
                    // If parsing fails, Value stays null but _timiFiltrou keeps the raw text,
                    // because nothing writes back.
                    if (!string.IsNullOrEmpty(this._timiFiltrou))
                    {
                        object parsedObj;
                        if (Enum.TryParse(typeof(Fylo), _timiFiltrou, out parsedObj))
                        {
                            // Setting Value rewrites _timiFiltrou as the integer text, so a Fylo
                            // member name is stored afterwards as its number.
                            singleValueInt.Value = (int)((Fylo)parsedObj);
                        }
                    }
                    _EidosAdeiasFilterValue = singleValueInt;
                    break;

                case TyposFiltrouEidousAdeias.ErgazomenosEcheiAnilikaTekna:
                case TyposFiltrouEidousAdeias.ErgazomenosEinaiDikastikosSymparastatis:
                    EidosAdeiasFilterValue<bool?> singleValueBool = new EidosAdeiasFilterValue<bool?>(this);
                    bool parsedBool = false;
                    // A parsed value is written back through Value. For example "true" is stored
                    // again as "True", the form bool.ToString produces.
                    if (!string.IsNullOrEmpty(this._timiFiltrou) && bool.TryParse(_timiFiltrou, out parsedBool))
                    {
                        singleValueBool.Value = parsedBool;
                    }
                    _EidosAdeiasFilterValue = singleValueBool;
                    break;

                case TyposFiltrouEidousAdeias.ErgazomenosArithmosAnilikonTeknon:
                case TyposFiltrouEidousAdeias.ErgazomenosVathmosAnapirias: 
                case TyposFiltrouEidousAdeias.TeknoVathmosAnapirias:
                    EidosAdeiasFilterMinMaxValue<int?> minMaxValue = new EidosAdeiasFilterMinMaxValue<int?>(this);
                    if (!string.IsNullOrEmpty(this._timiFiltrou))
                    {
                        // Expects "min-max". For example "3-10" splits into "3" and "10", both
                        // parse, and the range becomes 3 to 10. "-1-5" splits into three parts and
                        // is left as null, null.
                        string[] arr = this._timiFiltrou.Split('-');
                        int parsed;
                        if (arr.Length == 2 && int.TryParse(arr[0], out parsed) && int.TryParse(arr[1], out parsed))
                        {
                            // MinValue is set first while MaxValue is still null, so _timiFiltrou
                            // is briefly set to null. The MaxValue assignment then writes "3-10"
                            // back.
                            minMaxValue.MinValue = int.Parse(arr[0]);
                            minMaxValue.MaxValue = int.Parse(arr[1]);
                        }
                    }
                    _EidosAdeiasFilterValue = minMaxValue;
                    break;

                case TyposFiltrouEidousAdeias.ErgazomenosThesi:
                    EidosAdeiasFilterValue<string> singleValueString = new EidosAdeiasFilterValue<string>(this);
                    if (!string.IsNullOrEmpty(this._timiFiltrou))
                    {
                        singleValueString.Value = this._timiFiltrou;
                    }
                    _EidosAdeiasFilterValue = singleValueString;
                    break;
                case TyposFiltrouEidousAdeias.ErgazomenosSchesiErgasias:
                    EidosAdeiasFilterValue<int?> schesiErgasiasValue = new EidosAdeiasFilterValue<int?>(this);
                    if (!string.IsNullOrEmpty(this._timiFiltrou))
                    {
                        object parsedObj;
                        if (Enum.TryParse(typeof(SchesiErgasias), _timiFiltrou, out parsedObj))
                        {
                            schesiErgasiasValue.Value = (int?) ((SchesiErgasias) parsedObj);
                        }
                    }
                    _EidosAdeiasFilterValue = schesiErgasiasValue;
                    break;

                case TyposFiltrouEidousAdeias.ErgazomenosEidosSymvasis:
                case TyposFiltrouEidousAdeias.ErgazomenosEidikotita:
                case TyposFiltrouEidousAdeias.ErgazomenosKlados:
                case TyposFiltrouEidousAdeias.ErgazomenosMonada:
                case TyposFiltrouEidousAdeias.KatigoriaEkpaideusis:
                    // No parsing happens here; SelectedValues converts _timiFiltrou on each
                    // access.
                    EidosAdeiasFilterMultiSelectValue multiselectValueString = new EidosAdeiasFilterMultiSelectValue(this);
                    _EidosAdeiasFilterValue = multiselectValueString;
                    break;

                // Nothing is assigned, so any wrapper built for an earlier filter type stays in
                // place.
                case TyposFiltrouEidousAdeias.None:
                default:
                    break;
            }
        }

        /// <summary>
        /// Null until a filter type handled by one of the cases above has been set.
        /// </summary>
        public EidosAdeiasFilterValue EidosAdeiasFilterValue
        {
            get
            {
                return _EidosAdeiasFilterValue;
            }
        }

        public int EidosAdeiasId { get; set; }
    }

    /// <summary>
    /// Common base for the typed wrappers so the DTO can expose any of them through one property;
    /// the protected constructor allows only subclasses to create it.
    /// </summary>
    public abstract class EidosAdeiasFilterValue
    {
        protected EidosAdeiasFilterValue()
        { }
    }

    public class EidosAdeiasFilterValue<T> : EidosAdeiasFilterValue
    {
        private EidosAdeiasFiltroDto _eidosAdeiasFiltroDto;
        private T _value;

        public EidosAdeiasFilterValue(EidosAdeiasFiltroDto eidosAdeiasFiltroDto) : base()
        {
            this._eidosAdeiasFiltroDto = eidosAdeiasFiltroDto;
        }

        public T Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                // Keeps the owning DTO's string in step, with null stored as null and anything
                // else as its ToString text.
                this._eidosAdeiasFiltroDto._timiFiltrou = value == null ? null : value.ToString();
            }
        }
    }

    public class EidosAdeiasFilterMinMaxValue<T> : EidosAdeiasFilterValue
    {
        private EidosAdeiasFiltroDto _eidosAdeiasFiltroDto;
        private T _minValue;
        private T _maxValue;

        public EidosAdeiasFilterMinMaxValue(EidosAdeiasFiltroDto eidosAdeiasFiltroDto) : base()
        {
            this._eidosAdeiasFiltroDto = eidosAdeiasFiltroDto;
        }

        public T MinValue
        {
            get
            {
                return this._minValue;
            }
            set
            {
                this._minValue = value;
                // The string is only written when both ends are present; with either end null the
                // stored filter becomes null.
                if (this._maxValue != null && this._minValue != null)
                {
                    this._eidosAdeiasFiltroDto._timiFiltrou = this._minValue + "-" + this._maxValue;
                }
                else
                {
                    this._eidosAdeiasFiltroDto._timiFiltrou = null;
                }
            }
        }

        public T MaxValue
        {
            get
            {
                return this._maxValue;
            }
            set
            {
                this._maxValue = value;
                if (this._maxValue != null && this._minValue != null)
                {
                    this._eidosAdeiasFiltroDto._timiFiltrou = this._minValue + "-" + this._maxValue;
                }
                else
                {
                    this._eidosAdeiasFiltroDto._timiFiltrou = null;
                }
            }
        }
    }

    public class EidosAdeiasFilterMultiSelectValue : EidosAdeiasFilterValue
    {
        private EidosAdeiasFiltroDto _eidosAdeiasFiltroDto;

        public EidosAdeiasFilterMultiSelectValue(EidosAdeiasFiltroDto eidosAdeiasFiltroDto) : base()
        {
            this._eidosAdeiasFiltroDto = eidosAdeiasFiltroDto;
        }

        public List<int> SelectedValues
        {
            // Recomputed from the string on every get, so the list returned is not linked to later
            // changes. The setter replaces the string as a whole.
            get {return _eidosAdeiasFiltroDto._timiFiltrou.GetFilterListFromValue<int>();}
            set { _eidosAdeiasFiltroDto._timiFiltrou = value.EnumerableToPropertyFilterValue<int>();}
                
        }
    }
}
