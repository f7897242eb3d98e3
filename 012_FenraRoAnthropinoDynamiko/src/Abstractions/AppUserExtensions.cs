/*
 * Extension predicates that classify an IAppUserDto by comparing its Role, TopothetisiRole or
 * AdeiesRole with single enum values, plus combined checks and a helper that gathers the unit ids
 * a user may view. The single checks use null-conditional access, so a null user compares as null
 * and yields false. The combined checks rely on that, since extension methods run even on a null
 * receiver. IsSubmitAitiseisForOthersEnabled is the exception and returns true for null.
 */
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    /// <summary>
    /// Provides extensions and methods for <see cref="IAppUserDto"/>.
    /// </summary>
    public static class AppUserExtensions
    {
        public static bool IsErgazomenos(this IAppUserDto appUserDto)
        {
            return appUserDto?.Role == AppRole.Ergazomenos;
        }

        public static bool IsProistamenosKapou(this IAppUserDto appUserDto)
        {
            return appUserDto?.TopothetisiRole == TopothetisiRole.ProistamenosSeKapoiaMonada;
        }

        public static bool IsEpoptisKapou(this IAppUserDto appUserDto)
        {
            return appUserDto?.TopothetisiRole == TopothetisiRole.EpoptisSeKapoiaMonada;
        }

        /// <summary>
        /// Allows edit actions on any entities.
        /// </summary>
        public static bool IsAdmin(this IAppUserDto appUserDto)
        {
            return appUserDto?.Role == AppRole.Diacheiristis;
        }

        /// <summary>
        /// Allows CRUD actions on <see cref="AitisiDto"/> and submit aitiseis for any employee.
        /// Does not allow CRUD on headers.
        /// </summary>
        public static bool IsYpallilosGrafeiouProsopikou(this IAppUserDto appUserDto)
        {
            // Either the plain personnel-office role or the combined personnel-and-payroll role
            // counts. The same combined role also satisfies IsYpallilosGrafeiouMisthodosias.
            return appUserDto?.Role == AppRole.YpallilosGrafeiouProsopikou ||
                   appUserDto?.Role == AppRole.YpallilosGrafeiouProsopikouMisthodosias;
        }

        /// <summary>
        /// Allows management of variables in the context of Misthodosia.
        /// </summary>
        public static bool IsYpallilosGrafeiouMisthodosias(this IAppUserDto appUserDto)
        {
            return appUserDto?.Role == AppRole.YpallilosGrafeiouMisthodosias ||
                   appUserDto?.Role == AppRole.YpallilosGrafeiouProsopikouMisthodosias;
        }

        /// <summary>
        /// Allows to handle approvals for <see cref="AitisiDto"/>.
        /// </summary>
        public static bool IsYpefthinosAdeion(this IAppUserDto appUserDto)
        {
            return appUserDto?.AdeiesRole == AdeiesRole.YpallilosYpeythynosAdeion;
        }

        public static bool IsAdminOrYpallilosGrafeiouProsopikou(this IAppUserDto appUserDto)
        {
            return appUserDto.IsAdmin() || appUserDto.IsYpallilosGrafeiouProsopikou();
        }

        public static bool IsAdminOrYpeythynosAdeion(this IAppUserDto appUserDto)
        {
            return appUserDto.IsAdmin() || appUserDto.IsYpefthinosAdeion();
        }

        public static bool IsSubmitAitiseisForOthersEnabled(this IAppUserDto appUserDto)
        {
            // Only an explicit PermissionToSubmitAdeies.None disables this, and a null user counts
            // as enabled.
            return appUserDto == null || appUserDto.PermissionToSubmitAdeies != PermissionToSubmitAdeies.None;
        }

        public static int[] GetMonadesPouMporeiNaDei(this IAppUserDto appUserDto)
        {
            var result = new List<int>();

            // A null user gets an empty array.
            if (appUserDto == null)
                return result.ToArray();

            if (appUserDto.IsProistamenosKapou())
            {
                // This role collects both the units it heads and the units it oversees. Example:
                // heads [3,5] and oversees [5,7] gives [3,5,5,7], which the final Distinct reduces
                // to [3,5,7].
                result = appUserDto.MonadesIsProistamenosIds.Concat(appUserDto.MonadesIsEpoptisIds).ToList();
            }

            if (appUserDto.IsEpoptisKapou())
            {
                result = result.Concat(appUserDto.MonadesIsEpoptisIds).ToList();
            }

            return result.Distinct().ToArray();
        }
    }
}
