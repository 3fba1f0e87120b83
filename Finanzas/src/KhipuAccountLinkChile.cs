/*
 * Posts account-link credentials as JSON to one of four endpoints under
 * MdlVariables.urlAccountLink and returns the raw response body. ClsKhipu_AccountLink holds the
 * same values as properties, while the KhipuAccountLink methods take them as separate arguments.
 * Each method creates its own HttpClient, adds a fixed key header and blocks on the POST. It then
 * stores the HTTP status in responseStatusCode, which callers read after the call.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using System.Net;


namespace Finanzas
{
    /// <summary>
    /// Holds the four values that CreaAccountLinkKhipu takes as arguments, each backed by a private
    /// field with no validation.
    /// </summary>
    public class ClsKhipu_AccountLink
    {
        private string _username;
        private string _password;
        private string _enterpriseIdentity;
        private string _account;

        public string Username { get { return _username; } set { _username = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        public string EnterpriseIdentity { get { return _enterpriseIdentity; } set { _enterpriseIdentity = value; } }
        public string Account { get { return _account; } set { _account = value; } }

    }

    public class KhipuAccountLink
    {
        /// <summary>
        /// Status of the most recent request made through this instance; all four methods overwrite
        /// it, so it only describes the last call.
        /// </summary>
        public HttpStatusCode responseStatusCode;

        public KhipuAccountLink()
        {
            // Starts at OK, so reading it before any request reports success.
            responseStatusCode = HttpStatusCode.OK;
        }
        /// <summary>
        /// Returns the response body for any status code; a transport failure throws out of
        /// PostAsync instead, leaving responseStatusCode at its previous value.
        /// </summary>
        public string CreaAccountLinkKhipu(string username, string password, string enterpriseIdentity, string account)
        {
            using (var httpClient = new HttpClient())
            {

                // The trailing '?' adds an empty query string; all data travels in the JSON body.
                string _urlKhipuAccountLink = MdlVariables.urlAccountLink + "/api/khipuAccountLinkChile?";
                
                // Added on every call because each call builds a fresh HttpClient whose default
                // headers start empty.
                httpClient.DefaultRequestHeaders.Add("PeldarexKey", "<API_KEY>");

                // Property names of this anonymous object become the JSON keys, e.g.
                // {"username":"u","password":"p","enterpriseIdentity":"e","account":"a"}; renaming
                // a parameter changes the key the server receives.
                var pm = new
                {
                    username,
                    password,
                    enterpriseIdentity,
                    account
                };

                var json = JsonConvert.SerializeObject(pm);

                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
                // GetAwaiter().GetResult() blocks the calling thread until the response arrives
                // and rethrows the original exception rather than an AggregateException.
                HttpResponseMessage response = httpClient.PostAsync(_urlKhipuAccountLink,content).GetAwaiter().GetResult();

                // Stored before the body is read, so it is set even if reading the body throws.
                responseStatusCode = response.StatusCode;

                // Both branches read and return the body, so an error body reaches the caller
                // looking just like a success body; only responseStatusCode distinguishes them.
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
                else
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
            }
        }

        /// <summary>
        /// Same flow as CreaAccountLinkKhipu with a different endpoint path and an extra role value
        /// in the body.
        /// </summary>
        public string CreaAccountLinkKhipuSantander(string username, string password,  string enterpriseIdentity, string account, string role)
        {
            using (var httpClient = new HttpClient())
            {

                string _urlKhipuAccountLink = MdlVariables.urlAccountLink + "/api/khipuAccountLinkSantander?";

                httpClient.DefaultRequestHeaders.Add("PeldarexKey", "<API_KEY>");

                // role is serialized between enterpriseIdentity and account, following the
                // declaration order of the anonymous type.
                var pm = new
                {
                    username,
                    password,
                    enterpriseIdentity,
                    role,
                    account                   
                };

                var json = JsonConvert.SerializeObject(pm);

                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = httpClient.PostAsync(_urlKhipuAccountLink, content).GetAwaiter().GetResult();

                // Shares the same field as the other methods, so a later call on this instance
                // replaces this status.
                responseStatusCode = response.StatusCode;

                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
                else
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
            }
        }

        /// <summary>
        /// Same request and response handling as CreaAccountLinkKhipu; only the endpoint path
        /// differs.
        /// </summary>
        public string CreaAccountLinkKhipuScotiabank(string username, string password, string enterpriseIdentity, string account)
        {
            using (var httpClient = new HttpClient())
            {

                string _urlKhipuAccountLink = MdlVariables.urlAccountLink + "/api/khipuAccountLinkScotiabank?";

                httpClient.DefaultRequestHeaders.Add("PeldarexKey", "<API_KEY>");

                var pm = new
                {
                    username,
                    password,
                    enterpriseIdentity,
                    account
                };

                var json = JsonConvert.SerializeObject(pm);

                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = httpClient.PostAsync(_urlKhipuAccountLink, content).GetAwaiter().GetResult();

                responseStatusCode = response.StatusCode;

                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
                else
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
            }
        }

        /// <summary>
        /// Same request and response handling as CreaAccountLinkKhipu; only the endpoint path
        /// differs.
        /// </summary>
        public string CreaAccountLinkKhipuInternacional(string username, string password, string enterpriseIdentity, string account)
        {
            using (var httpClient = new HttpClient())
            {

                string _urlKhipuAccountLink = MdlVariables.urlAccountLink + "/api/khipuAccountLinkInternacional?";

                httpClient.DefaultRequestHeaders.Add("PeldarexKey", "<API_KEY>");

                var pm = new
                {
                    username,
                    password,
                    enterpriseIdentity,
                    account
                };

                var json = JsonConvert.SerializeObject(pm);

                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
                // Blocks until the request completes, so a slow endpoint stalls the caller for the
                // whole round trip.
                HttpResponseMessage response = httpClient.PostAsync(_urlKhipuAccountLink, content).GetAwaiter().GetResult();

                responseStatusCode = response.StatusCode;

                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
                else
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
            }
        }
    }
}
