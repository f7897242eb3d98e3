// The type-inference helpers of AitisiAdeiasDiastimata.razor.rendered.cs (its generic Telerik and
// validation components), in the form its calls take: the builder, the sequence, then a sequence
// and a value for each attribute, in the order of the component's markup. A helper of the same shape
// as an earlier one hands on to it.
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata
{
    /// <summary>
    /// Each helper opens one generic component at seq, sets its attributes with the caller's
    /// sequence numbers and values, and closes it. The type arguments appear in the parameter
    /// types, so C# infers TItem and TValue from the values passed and no call site names them. The
    /// numeric suffix ties each helper to one call site.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Builds a TelerikComboBox. TItem is inferred from Data and ItemTemplate. TValue is
        /// inferred from Value, ValueExpression and ValueChanged, so those three must agree on one
        /// type. TextField and ValueField name properties of TItem as strings, and ComboBoxSettings
        /// is a plain RenderFragment for nested settings.
        /// </summary>
        public static void CreateTelerikComboBox_0<TItem, TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1, int __seq2, IEnumerable<TItem> __arg2,
            int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, TValue __arg5, int __seq6, Expression<Func<TValue>> __arg6, int __seq7, EventCallback<TValue> __arg7,
            int __seq8, string __arg8, int __seq9, bool __arg9, int __seq10, bool __arg10, int __seq11, bool __arg11, int __seq12, StringFilterOperator __arg12,
            int __seq13, RenderFragment<TItem> __arg13, int __seq14, RenderFragment __arg14)
        {
            // The component takes seq, and each attribute then takes its own __seqN, so the caller
            // sets every number the diff sees.
            __builder.OpenComponent<TelerikComboBox<TItem, TValue>>(seq);
            __builder.AddAttribute(__seq0, "Class", __arg0);
            __builder.AddAttribute(__seq1, "Width", __arg1);
            __builder.AddAttribute(__seq2, "Data", __arg2);
            __builder.AddAttribute(__seq3, "TextField", __arg3);
            __builder.AddAttribute(__seq4, "ValueField", __arg4);
            __builder.AddAttribute(__seq5, "Value", __arg5);
            __builder.AddAttribute(__seq6, "ValueExpression", __arg6);
            __builder.AddAttribute(__seq7, "ValueChanged", __arg7);
            __builder.AddAttribute(__seq8, "Placeholder", __arg8);
            __builder.AddAttribute(__seq9, "Enabled", __arg9);
            __builder.AddAttribute(__seq10, "Filterable", __arg10);
            __builder.AddAttribute(__seq11, "ClearButton", __arg11);
            __builder.AddAttribute(__seq12, "FilterOperator", __arg12);
            __builder.AddAttribute(__seq13, "ItemTemplate", __arg13);
            __builder.AddAttribute(__seq14, "ComboBoxSettings", __arg14);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds a ValidationMessage for the field the For expression points to. TValue is that
        /// expression's result type.
        /// </summary>
        public static void CreateValidationMessage_1<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
        {
            __builder.OpenComponent<ValidationMessage<TValue>>(seq);
            __builder.AddAttribute(__seq0, "For", __arg0);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds a TelerikCheckBox bound two ways. Value, ValueChanged and ValueExpression must
        /// share one TValue, and Enabled turns editing on and off.
        /// </summary>
        public static void CreateTelerikCheckBox_2<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1, int __seq2, TValue __arg2,
            int __seq3, EventCallback<TValue> __arg3, int __seq4, Expression<Func<TValue>> __arg4)
        {
            __builder.OpenComponent<TelerikCheckBox<TValue>>(seq);
            __builder.AddAttribute(__seq0, "Class", __arg0);
            __builder.AddAttribute(__seq1, "Enabled", __arg1);
            __builder.AddAttribute(__seq2, "Value", __arg2);
            __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
            __builder.AddAttribute(__seq4, "ValueExpression", __arg4);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds a TelerikDatePicker with an upper bound. Max is a fixed DateTime rather than
        /// TValue, so the bound has the same type whether the bound value is nullable or not.
        /// OnChange takes an object argument and is separate from the typed ValueChanged.
        /// </summary>
        public static void CreateTelerikDatePicker_3<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, DateTime __arg2, int __seq3, EventCallback<object> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5, int __seq6, Expression<Func<TValue>> __arg6)
        {
            __builder.OpenComponent<TelerikDatePicker<TValue>>(seq);
            __builder.AddAttribute(__seq0, "Class", __arg0);
            __builder.AddAttribute(__seq1, "Enabled", __arg1);
            __builder.AddAttribute(__seq2, "Max", __arg2);
            __builder.AddAttribute(__seq3, "OnChange", __arg3);
            __builder.AddAttribute(__seq4, "Value", __arg4);
            __builder.AddAttribute(__seq5, "ValueChanged", __arg5);
            __builder.AddAttribute(__seq6, "ValueExpression", __arg6);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Each validation helper in this class comes right after a field helper, in the order _3
        /// then _4, _5 then _6, and so on up to _16 then _17.
        /// </summary>
        public static void CreateValidationMessage_4<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        public static void CreateTelerikDatePicker_5<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, DateTime __arg2, int __seq3, EventCallback<object> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5, int __seq6, Expression<Func<TValue>> __arg6)
            => CreateTelerikDatePicker_3<TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);

        public static void CreateValidationMessage_6<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        /// <summary>
        /// The same date picker without Max. It takes one argument pair fewer, so every later __seq
        /// moves down by one and its calls cannot use the _3 form.
        /// </summary>
        public static void CreateTelerikDatePicker_7<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, EventCallback<object> __arg2, int __seq3, TValue __arg3, int __seq4, EventCallback<TValue> __arg4, int __seq5, Expression<Func<TValue>> __arg5)
        {
            __builder.OpenComponent<TelerikDatePicker<TValue>>(seq);
            __builder.AddAttribute(__seq0, "Class", __arg0);
            __builder.AddAttribute(__seq1, "Enabled", __arg1);
            __builder.AddAttribute(__seq2, "OnChange", __arg2);
            __builder.AddAttribute(__seq3, "Value", __arg3);
            __builder.AddAttribute(__seq4, "ValueChanged", __arg4);
            __builder.AddAttribute(__seq5, "ValueExpression", __arg5);
            __builder.CloseComponent();
        }

        public static void CreateValidationMessage_8<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        /// <summary>
        /// The second combo box has the shape of _0, so the same fifteen attributes are set in the
        /// same order.
        /// </summary>
        public static void CreateTelerikComboBox_9<TItem, TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1, int __seq2, IEnumerable<TItem> __arg2,
            int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, TValue __arg5, int __seq6, Expression<Func<TValue>> __arg6, int __seq7, EventCallback<TValue> __arg7,
            int __seq8, string __arg8, int __seq9, bool __arg9, int __seq10, bool __arg10, int __seq11, bool __arg11, int __seq12, StringFilterOperator __arg12,
            int __seq13, RenderFragment<TItem> __arg13, int __seq14, RenderFragment __arg14)
            => CreateTelerikComboBox_0<TItem, TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6, __seq7, __arg7, __seq8, __arg8, __seq9, __arg9, __seq10, __arg10, __seq11, __arg11, __seq12, __arg12, __seq13, __arg13, __seq14, __arg14);

        public static void CreateValidationMessage_10<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        /// <summary>
        /// The second checkbox again needs Value, ValueChanged and ValueExpression to share one
        /// TValue.
        /// </summary>
        public static void CreateTelerikCheckBox_11<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1, int __seq2, TValue __arg2,
            int __seq3, EventCallback<TValue> __arg3, int __seq4, Expression<Func<TValue>> __arg4)
            => CreateTelerikCheckBox_2<TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4);

        /// <summary>
        /// The date pickers at _5, _12 and _14 all carry a Max and reuse _3. Like _7, _16 has none.
        /// </summary>
        public static void CreateTelerikDatePicker_12<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, DateTime __arg2, int __seq3, EventCallback<object> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5, int __seq6, Expression<Func<TValue>> __arg6)
            => CreateTelerikDatePicker_3<TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);

        public static void CreateValidationMessage_13<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        public static void CreateTelerikDatePicker_14<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, DateTime __arg2, int __seq3, EventCallback<object> __arg3, int __seq4, TValue __arg4, int __seq5, EventCallback<TValue> __arg5, int __seq6, Expression<Func<TValue>> __arg6)
            => CreateTelerikDatePicker_3<TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5, __seq6, __arg6);

        public static void CreateValidationMessage_15<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);

        /// <summary>
        /// Without Max, the argument order is Class, Enabled, OnChange, Value, ValueChanged,
        /// ValueExpression. Values passed in the _3 order would not compile, because Max is a
        /// DateTime and OnChange an EventCallback of object.
        /// </summary>
        public static void CreateTelerikDatePicker_16<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1,
            int __seq2, EventCallback<object> __arg2, int __seq3, TValue __arg3, int __seq4, EventCallback<TValue> __arg4, int __seq5, Expression<Func<TValue>> __arg5)
            => CreateTelerikDatePicker_7<TValue>(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        public static void CreateValidationMessage_17<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, Expression<Func<TValue>> __arg0)
            => CreateValidationMessage_1<TValue>(__builder, seq, __seq0, __arg0);
    }
}
