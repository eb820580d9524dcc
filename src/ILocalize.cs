/*
 * Exposes getting and setting the current culture for localization.
 */
using System.Globalization;

namespace AlvaLor
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
