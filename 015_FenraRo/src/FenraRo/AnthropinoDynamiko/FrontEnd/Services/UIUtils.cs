/*
 * Shared helpers for the Blazor front end: option lists for pickers, string trimming and title
 * building, filling form dictionaries, parsing time text, and browser calls through IJSRuntime.
 * The static PageDimentions field is shared state with two writers, GetWindowDimentions, which
 * asks the script side for the size, and onWindowResized, which script calls back; whichever runs
 * last wins. A Telerik localizer alongside resolves component text from resources by the current
 * UI culture.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    using FenraRo.AnthropinoDynamiko.Utilities;

    /// <summary>
    /// Looks up the key in the TelerikMessages resources using the thread's current UI culture; a
    /// missing or empty entry gives an empty string, never null.
    /// </summary>
    public class TaldevelTelerikStringLocalizer : Telerik.Blazor.Services.ITelerikStringLocalizer
    {
        public string this[string name] => GetStringFromResource(name);
        public string GetStringFromResource(string key)
        {
            string value = Resources.TelerikMessages.ResourceManager.GetString(key, System.Threading.Thread.CurrentThread.CurrentUICulture);
            if (string.IsNullOrEmpty(value))
                return "";
            return value;
        }
    }


    public static class UIUtils
    {
        /// <summary>
        /// Shared by every caller of this class, and null until one of the two interop methods
        /// below sets it.
        /// </summary>
        public static PageDimentions PageDimentions;

        public static List<Pair<int, string>> MonthPairs
        {
            // Month names come from the current culture's date format info, keyed 1 to 12.
            get => Enumerable.Range(1, 12).Select(i => new { Index = i, Name = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(i) })
                  .Select(m => new Pair<int, string>(m.Index, m.Name)).ToList();
        }

        public static List<Pair<int, string>> YearPairs
        {
            // The count is the current year minus 2002, so keys run from 2004 to next year, and
            // Reverse puts the newest first.
            get => Enumerable.Range(2004, (DateTime.Now.Year + 2) - 2004).Select(e => new Pair<int, string>()
            { Key = e, Value = e.ToString() }).Reverse().ToList();
        }

        public static List<Pair<bool, string>> YesNoPairs = new List<Pair<bool, string>>()
        {
            new Pair<bool, string>(false, "Όχι"),
            new Pair<bool, string>(true, "Ναι")
        };

        /// <summary>
        /// Callable from script. Fatal and Error map to the same class, and any other value falls
        /// back to secondary.
        /// </summary>
        [JSInvokable]
        public static string GetCssClassNameFromNotificationType(NotificationType notificationType)
        => notificationType switch
        {
            NotificationType.Fatal => "error",
            NotificationType.Warn => "warning",
            NotificationType.Success => "success",
            NotificationType.Info => "info",
            NotificationType.Error => "error",
            _ => "secondary",
        };

        /// <summary>
        /// Script calls this by the name onWindowResized, and whatever object arrives replaces the
        /// cached dimensions.
        /// </summary>
        [JSInvokable("onWindowResized")]
        public static void onWindowResized(PageDimentions pageDimentions)
        {
            PageDimentions = pageDimentions;
        }


        public static async Task<PageDimentions> GetWindowDimentions(IJSRuntime js)
        {
            // Caches the result in the shared field before returning it.
            PageDimentions = await js.InvokeAsync<PageDimentions>("taldevelBlazor.getDocumentDimentions", null);
            return PageDimentions;
        }

        public static string TrimLektiko(this string lektiko, int trimAtLength)
        {
            // Longer text keeps its first trimAtLength characters plus three dots, so the result
            // is three characters longer than the limit.
            if (lektiko.Length <= trimAtLength) return lektiko;
            return lektiko.Substring(0, trimAtLength) + "...";
        }

        public static string PageHeaderTitle(string viewName, string itemPerigrafi, bool? isNew = null)
        {
            // isNew true gives the first prefix, false gives the second, and null gives none.
            var prefix = isNew.HasValue && true == isNew.Value ? "Δημιουργία " : isNew is false ? "Επεξεργασία " : "";
            StringBuilder title = new StringBuilder(prefix + viewName);
            // Example: viewName X with description Y and isNew null yields X: Y; a blank
            // description adds nothing.
            if (!string.IsNullOrWhiteSpace(itemPerigrafi))
                title.Append($": {itemPerigrafi}");
            return title.ToString();
        }

        public static string EndWithThreeDotsWhenLengthGreatherThan(this string text, int greaterThanLength)
        {
            // Unlike TrimLektiko, blank input returns null, and only lengths strictly greater than
            // the limit are cut.
            if (string.IsNullOrWhiteSpace(text)) return null;
            return text.Length > greaterThanLength ? text.Substring(0, greaterThanLength) + "..." : text;
        }


        public static async Task NavigateToUrl(IJSRuntime jsRuntime, string url)
        {
            // A null url is sent as an empty string.
            await jsRuntime.InvokeVoidAsync("taldevelBlazor.replaceHistoryState", url ?? "");
        }



        public static bool? SetTriStateCheckBoxState(bool? prevState, bool nextState)
        {
            // Cycles the state: null goes to true, true goes to false only when nextState is
            // false, and every other case, including a previous false, returns null.
            if (prevState is null) return true;

            if (prevState.Value && !nextState)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Δημιουργεί τα items που αφορούν φίλτρα συγκεκριμένου τύπου σε λίστες των
        /// request dictionary για επεξεργασία αυτών στον server.
        /// </summary>
        public static void AddListValuesToFormRequest<T>(List<T> listToCheck, string formItemName, Dictionary<string, object> formValuesDictionary)
        {
            // Each item goes under formItemName[index], for example tags[0] and tags[1];
            // Dictionary.Add throws if such a key already exists.
            if (listToCheck == null || listToCheck.Count == 0) return;
            for (int i = 0; i < listToCheck.Count; i++)
            {
                var listItem = listToCheck[i];
                formValuesDictionary.Add($"{formItemName}[{i}]", listItem);
            }
        }


        public static void AddSubSetFilterListValuesToFormRequest<T>(string filterList, string formItemName, Dictionary<string, object> formValuesDictionary)
        {
            // Only text starting with an opening brace is parsed; anything else adds no entries.
            if (filterList != null && filterList.Length > 0 && filterList[0] == '{')
            {
                List<T> list = PropertyFilterHelper.GetFilterListFromValue<T>(filterList);
                for (int i = 0; i < list.Count; i++)
                {
                    var listItem = list[i];
                    formValuesDictionary.Add($"{formItemName}[{i}]", listItem);
                }
            }
        }


        public static int MinutesFromTimeFormat(string timeFormat)
        {
            // Strips the unit words and dashes; for null input the null-conditional chain stays
            // null, which returns 0 below.
            timeFormat = timeFormat?.Replace("Ώρα", "")
                                    .Replace("Ώρες", "")
                                    .Replace("Ώρες", "")
                                    .Replace("Λεπτό", "").Replace("Λεπτά", "")
                                    .Replace("-", "");
            if (String.IsNullOrWhiteSpace(timeFormat)) return 0;
            // Example: 2 Ώρες : 30 Λεπτά splits into 2 and 30 once stripped, and int.TryParse
            // ignores the surrounding spaces, giving 120 + 30 = 150. Parts after the second are
            // ignored, and a part that fails to parse adds nothing.
            var hoursMins = timeFormat.Split(":");
            var sHours = hoursMins.Length > 0 ? hoursMins[0] : "00";
            var sMins = hoursMins.Length > 1 ? hoursMins[1] : "00";
            int totalMins = 0;
            if (int.TryParse(sHours, out var hours))
            {
                totalMins += (hours * 60);
            }
            if (int.TryParse(sMins, out var mins))
            {
                totalMins += mins;
            }
            return totalMins;
        }



        public static async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
        {
            // If the task faults, the exception propagates and the callback is not invoked.
            onloaded(await loadMethod);
        }
    }
}
