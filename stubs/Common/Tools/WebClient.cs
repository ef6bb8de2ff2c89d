// Stand-in for the maker's Common library: a plain HTTP GET through the framework's web client.
using System;
using Common.Interfaces;

namespace Common.Tools
{
    public class WebClient : IWebClient
    {
        public string GetString(Uri url)
        {
            using (var client = new System.Net.WebClient())
            {
                return client.DownloadString(url);
            }
        }
    }
}
