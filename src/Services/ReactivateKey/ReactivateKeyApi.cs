/*
 * Asks the activation server to reactivate a license key for a machine GUID. The host depends on
 * whether the environment is production or staging, and the escaped key and lower-cased GUID go
 * into the query string. The JSON reply is deserialized into a ReactivateResponse. Request and
 * parse errors never escape: they come back as an unsuccessful response with
 * DaysBeforeNextActivation of -1 and a message.
 */
using System;
using Common;
using Common.Interfaces;
using Monetization.Model;
using Newtonsoft.Json;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyApi : IReactivateKeyApi
    {
        private readonly IWebClient _client;
        private readonly IEnvironmentProvider _environmentProvider;

        public ReactivateKeyApi(IWebClient client, IEnvironmentProvider environmentProvider)
        {
            _client = client;
            _environmentProvider = environmentProvider;
        }

        private string ReactivationHostName
        {
            get
            {
                // Any environment other than Production uses the staging host.
                return _environmentProvider.GetEnvironment() == ApplicationEnvironment.Production
                    ? "https://activation.dravoto.com"
                    : "https://staging-activation.dravoto.com";
            }
        }

        public ReactivateResponse ReactivateKeyForMachine(string key, string guid)
        {
            try
            {
                var url =
                    new Uri(string.Format("{0}/Reactivation/reactivate.php?key={1}&guid={2}",
                        ReactivationHostName, Uri.EscapeDataString(key), Uri.EscapeDataString(guid.ToLower())));
                var response = _client.GetString(url);
                var reactivateResponse = JsonConvert.DeserializeObject<ReactivateResponse>(response);
                // JsonConvert returns null for an empty body or a JSON null, which is turned into
                // a failure instead of returning null.
                if (reactivateResponse == null)
                {
                    reactivateResponse = new ReactivateResponse();
                    reactivateResponse.IsSuccess = false;
                    reactivateResponse.DaysBeforeNextActivation = -1;
                    reactivateResponse.Message = "Error in url responce!";
                }
                return reactivateResponse;
            }
            catch (Exception e)
            {
                // Because Message is set and the day count is not positive, ReactivateKeyService
                // shows no dialog for these failures.
                return new ReactivateResponse { IsSuccess = false, DaysBeforeNextActivation = -1, Message = e.Message };
            }
        }
    }
}
