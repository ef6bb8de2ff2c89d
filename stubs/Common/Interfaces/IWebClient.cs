// Stand-in for the maker's Common library.
using System;

namespace Common.Interfaces
{
    public interface IWebClient
    {
        string GetString(Uri url);
    }
}
