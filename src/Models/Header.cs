/*
 * Request header; getDefault sets a fixed app version and client name and takes the token from
 * LiveData according to its flag.
 */
using Newtonsoft.Json;

using LiveTrace.Data;

namespace LiveTrace.Models
{
    public class Header
    {
        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }

        [JsonProperty("clientName")]
        public string ClientName { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        public static Header getDefault(bool isLiveTrace)
        {
            Header header = new Header();
            header.AppVersion = "1.0.0";
            header.ClientName = "xamarin";
            // true takes TokenLiveTrace, false TokenRemote; the token is read at call time, so a
            // header built earlier keeps the value it saw then.
            if (isLiveTrace)
            {
                header.Token = LiveData.getInstance().TokenLiveTrace;
            }
            else
            {
                header.Token = LiveData.getInstance().TokenRemote;
            }

            return header;
        }
    }
}
