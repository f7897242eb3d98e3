/*
 * Runs a FluentValidation validator against the model of a Blazor EditForm and feeds its errors
 * into the form's validation message store. The validator is resolved from dependency injection.
 * On initialization it requires a cascaded EditContext, opens a DI scope and resolves TValidator
 * from that scope. If a validator is found, it subscribes to the field-changed and
 * validation-requested events, and each event re-validates the whole model. Error property paths
 * are mapped back to FieldIdentifiers by walking the model with reflection, and disposing removes
 * the handlers and disposes the scope.
 */
using FenraRo.Core.Extensions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace FenraRo.Blazor.NorlaVex.Components
{
    public class FluentValidator<TValidator> : ComponentBase, IDisposable where TValidator : class, IValidator
    {
        /// <summary>
        /// Characters that end a token in a property path: '.' comes before a property name and '['
        /// comes before an indexer argument.
        /// </summary>
        private static readonly char[] Separators = { '.', '[' };
        private TValidator? _validator;
        private bool _disposedValue;
        /// <summary>
        /// The handler delegates are kept in fields so Dispose can remove the exact instances that
        /// were added to the EditContext events.
        /// </summary>
        private EventHandler<FieldChangedEventArgs>? _onFieldChanged;
        private EventHandler<ValidationRequestedEventArgs>? _onValidationRequested;

        [CascadingParameter]
        public EditContext EditContext { get; set; }

        [Inject]
        public IServiceProvider ServiceProvider { get; set; }

        private IServiceScope ServiceScope { get; set; }

        protected override void OnInitialized()
        {
            ValidationMessageStore messages;
            if (EditContext is null)
            {
                throw new InvalidOperationException($"{nameof(DataAnnotationsValidator)} requires a cascading " +
                    $"parameter of type {nameof(EditContext)}. For example, you can use {nameof(DataAnnotationsValidator)} " +
                    $"inside an {nameof(EditForm)}.");
            }

            // The scope must exist before TryGetValidator runs, because the validator is resolved
            // from it, and scoped services resolved there last until this component is disposed.
            ServiceScope = ServiceProvider.CreateScope();
            if (TryGetValidator(out _validator))
            {
                // Both local handler functions capture messages, so every event writes to this one
                // store bound to the EditContext.
                messages = new ValidationMessageStore(EditContext);
                EditContext.OnFieldChanged += _onFieldChanged = EditContext_OnFieldChanged;
                EditContext.OnValidationRequested += _onValidationRequested = EditContext_OnValidationRequested;
            }
            else
            {
                // When no validator is found, no handlers are attached, so this component adds no
                // validation to the form.
                Console.WriteLine("ERROR: Could not find registered validator of type TValidator");
            }

            void EditContext_OnFieldChanged(object? sender, FieldChangedEventArgs eventArgs)
            {
                ValidateModel((EditContext)sender!, messages);
            }

            void EditContext_OnValidationRequested(object? sender, ValidationRequestedEventArgs eventArgs)
            {
                ValidateModel((EditContext)sender!, messages);
            }
        }

        /// <summary>
        /// Validates the whole model on every event, not only the changed field. The store is
        /// cleared after validation and refilled with the complete current error set, and
        /// NotifyValidationStateChanged then tells listeners such as message components that the
        /// state changed.
        /// </summary>
        private void ValidateModel(EditContext editContext, ValidationMessageStore messages)
        {
            var context = new ValidationContext<object>(editContext.Model);
            var validationResult = _validator!.Validate(context);
            messages.Clear();
            foreach (var error in validationResult.Errors)
            {
                var id = ToFieldIdentifier(editContext, error.PropertyName);
                messages.Add(in id, error.ErrorMessage);
            }
            editContext.NotifyValidationStateChanged();
        }

        /// <summary>
        /// GetService returns null when the type is not registered, which yields false. An
        /// exception during resolution is written to the console through GetAllMessages and also
        /// yields false.
        /// </summary>
        private bool TryGetValidator(out TValidator? validator)
        {
            try
            {
                validator = ServiceScope.ServiceProvider.GetService(typeof(TValidator)) as TValidator;
            }
            catch (Exception ex)
            {
                validator = null;
                Console.WriteLine(ex.GetAllMessages());
            }

            return validator != null;
        }

        private static FieldIdentifier ToFieldIdentifier(EditContext editContext, string propertyPath)
        {
            // This method parses property paths like 'SomeProp.MyCollection[123].ChildProp'
            // and returns a FieldIdentifier which is an (instance, propName) pair. For example,
            // it would return the pair (SomeProp.MyCollection[123], "ChildProp"). It traverses
            // as far into the propertyPath as it can go until it finds any null instance.

            object obj = editContext.Model;

            while (true)
            {
                // For example, 'Address.Lines[2].Text' gives the token 'Address' (cut at '.'),
                // then 'Lines' (cut at '['), then '2]' (cut at '.'), which is handled as an
                // indexer. The rest, 'Text', has no separator and becomes the field name on the
                // list element.
                var nextTokenEnd = propertyPath.IndexOfAny(Separators);
                if (nextTokenEnd < 0)
                {
                    return new FieldIdentifier(obj, propertyPath);
                }

                var nextToken = propertyPath.Substring(0, nextTokenEnd);
                propertyPath = propertyPath.Substring(nextTokenEnd + 1);

                object newObj;
                if (nextToken.EndsWith("]"))
                {
                    // It's an indexer
                    // This code assumes C# conventions (one indexer named Item with one param)
                    nextToken = nextToken.Substring(0, nextToken.Length - 1);
                    var prop = obj.GetType().GetProperty("Item");
                    var indexerType = prop!.GetIndexParameters()[0].ParameterType;
                    // The index text is converted to the indexer's parameter type, so '2' becomes
                    // the int 2 for a list.
                    var indexerValue = Convert.ChangeType(nextToken, indexerType);
                    newObj = prop.GetValue(obj, new object[] { indexerValue })!;
                }
                else
                {
                    // It's a regular property
                    var prop = obj.GetType().GetProperty(nextToken);
                    if (prop == null)
                    {
                        throw new InvalidOperationException($"Could not find property named {nextToken} on object of type {obj.GetType().FullName}.");
                    }

                    newObj = prop.GetValue(obj)!;
                }

                // When an intermediate value is null, the field is attached to the last non-null
                // object under the current token name.
                if (newObj == null)
                {
                    // This is as far as we can go
                    return new FieldIdentifier(obj, nextToken);
                }

                obj = newObj;
            }
        }

        /// <summary>
        /// _disposedValue turns repeated calls into no-ops. When disposing is false, the scope is
        /// left alone but the references are still dropped. The handlers leave the EditContext,
        /// which may outlive this component.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Disposing the scope also disposes the disposable services it created, which
                    // includes the validator when it was created by this scope.
                    ServiceScope.Dispose();
                }
                EditContext.OnFieldChanged -= _onFieldChanged;
                EditContext.OnValidationRequested -= _onValidationRequested;
                ServiceScope = null!;
                _validator = null!;
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
}
