/*
 * Switches FluentValidation's messages to Greek by setting the culture to "el" and adding each
 * entry of the Greek message table as an "el" translation under its key.
 */
using System.Globalization;
using FluentValidation.Resources;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;

    public class CustomLanguageManager : LanguageManager
    {
        public CustomLanguageManager()
        {
            Culture = new CultureInfo("el");
            foreach(var i in Resources.FluentValidationGreekMessages.Translations)
            {
                AddTranslation("el", i.Key, i.Value);
            }
        }
    }
