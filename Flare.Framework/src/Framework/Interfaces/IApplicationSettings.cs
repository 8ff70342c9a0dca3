/*
 * Declares culture-setting access: read the supported, active and two-letter language names, save
 * a culture name, and get the active CultureInfo.
 */
using Flare.Framework.Enums;
using System.Globalization;

namespace Flare.Framework.Interfaces
{
    public interface IApplicationSettings
    {        
        string GetSupportedCultureName();
        string GetTwoLetterISOLanguageName();
        void SaveCultureName(string value);
        string GetActiveCultureName();
        CultureInfo GetActiveCultureInfo();
    }
}
