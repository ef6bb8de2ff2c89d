// Stand-in for the maker's WPF message dialog in its Common library: writes the icon, title and text
// to the console.
using System;

namespace Common.DravotoDialogs
{
    public class DravotoDialogShower : IDravotoDialogShower
    {
        public void Show(string title, string text, DravotoDialogIcon icon)
        {
            Console.WriteLine("[{0}] {1}: {2}", icon, title, text);
        }
    }
}
