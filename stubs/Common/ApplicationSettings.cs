// Stand-in for the maker's Common library: the application's global settings.
using System.Globalization;

namespace Common
{
    public class ApplicationSettings
    {
        public static ApplicationSettings Instance { get; } = new ApplicationSettings();

        public string Culture { get; set; } = CultureInfo.CurrentUICulture.Name;
    }
}
