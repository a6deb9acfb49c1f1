/*
 * Logs in to a portal whose address comes from settings by posting JSON credentials. The session
 * is kept in a cookie container shared with the HttpClient handler. On success the cookies are
 * written as JSON to cookies.txt in the temp folder, and LoadCookies reads them back. ClearCookies
 * replaces the client, handler and container, so later calls start with an empty container. Errors
 * are shown in message boxes and reported as false or ignored; they are not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ControlEtabs
{
    public class LoginService
    {
        /// <summary>
        /// Read by the save, load and lookup methods; ClearCookies swaps it for a new empty
        /// container.
        /// </summary>
        private CookieContainer _cookieContainer;
        private HttpClientHandler _handler;
        private HttpClient _client;
        /// <summary>
        /// Read once per instance and used as the base address, the referrer prefix and the URI
        /// under which cookies are stored and read.
        /// </summary>
        private readonly string _baseUrl = Properties.Settings.Default.PortalAddress;

        public LoginService()
        {
            InitializeHttpClient();
        }

        private void InitializeHttpClient()
        {
            _cookieContainer = new CookieContainer();
            _handler = new HttpClientHandler
            {
                CookieContainer = _cookieContainer,
                UseCookies = true,
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            _client = new HttpClient(_handler);
            _client.BaseAddress = new Uri(_baseUrl);
            SetDefaultHeaders();
        }

        private void SetDefaultHeaders()
        {
            _client.DefaultRequestHeaders.Clear();
        }

        public async Task<bool> Login(string phoneNumber, string password)
        {
            try
            {
                var loginEndpoint = "/api/user/login/";

                var loginData = new LoginRequest
                {
                    phone_number = phoneNumber,
                    password = password
                };

                var jsonContent = JsonConvert.SerializeObject(loginData);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var request = new HttpRequestMessage(HttpMethod.Post, loginEndpoint)
                {
                    Content = content
                };
                // The referrer is the portal address with /login appended as a plain string.
                request.Headers.Referrer = new Uri(_baseUrl + "/login");

                var response = await _client.SendAsync(request);

                // Set-Cookie values are also added to the container by hand under the base
                // address. A malformed value makes SetCookies throw, which the catch turns into a
                // message and false.
                if (response.Headers.TryGetValues("Set-Cookie", out var setCookieValues))
                {
                    foreach (var cookieString in setCookieValues)
                    {
                        _cookieContainer.SetCookies(new Uri(_baseUrl), cookieString);
                    }
                }

                // Cookies are saved only on a success status. Otherwise the status and response
                // body are shown and false is returned.
                if (response.IsSuccessStatusCode)
                {
                    SaveCookies();
                    return true;
                }
                else
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    MessageBox.Show($"لاگین ناموفق. وضعیت: \n{response.StatusCode}\nپاسخ: \n{responseContent}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در لاگین: \n" + ex.Message);
                return false;
            }
        }

        public void ClearCookies()
        {
            // Disposing the client also disposes the handler it was built with. cookies.txt stays
            // on disk, so a later LoadCookies restores the old cookies.
            _client.Dispose();
            InitializeHttpClient();
        }

        public void SaveCookies()
        {
            try
            {
                var cookies = _cookieContainer.GetCookies(new Uri(_baseUrl));
                var storedCookies = new List<StoredCookie>();

                foreach (Cookie cookie in cookies)
                {
                    storedCookies.Add(new StoredCookie
                    {
                        Name = cookie.Name,
                        Value = cookie.Value,
                        Domain = cookie.Domain,
                        Path = cookie.Path,
                        Expires = cookie.Expires == DateTime.MinValue ? (DateTime?)null : cookie.Expires,
                        Secure = cookie.Secure,
                        HttpOnly = cookie.HttpOnly
                    });
                }

                string json = JsonConvert.SerializeObject(storedCookies, Formatting.Indented);
                // Same path as LoadCookies; each save overwrites the whole file.
                var cookiesPath = Path.Combine(Path.GetTempPath(), "cookies.txt");
                File.WriteAllText(cookiesPath, json);
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در ذخیره کوکی: " + ex.Message);
            }
        }

        public void LoadCookies()
        {
            try
            {
                var cookiesPath = Path.Combine(Path.GetTempPath(), "cookies.txt");

                // With no file there is nothing to restore, and the container is left unchanged.
                if (!File.Exists(cookiesPath))
                    return;

                string json = File.ReadAllText(cookiesPath);
                // A file holding JSON null deserializes to null, so the loop throws and the catch
                // shows the message.
                var storedCookies = JsonConvert.DeserializeObject<List<StoredCookie>>(json);

                foreach (var stored in storedCookies)
                {
                    var cookie = new Cookie(stored.Name, stored.Value)
                    {
                        Domain = stored.Domain,
                        Path = stored.Path,
                        Secure = stored.Secure,
                        HttpOnly = stored.HttpOnly
                    };

                    // A null Expires leaves the cookie without an expiry, matching how SaveCookies
                    // wrote it.
                    if (stored.Expires.HasValue)
                    {
                        cookie.Expires = stored.Expires.Value;
                    }

                    // If a stored domain does not fit the base address, Add throws. That ends the
                    // loop and keeps the cookies already added.
                    _cookieContainer.Add(new Uri(_baseUrl), cookie);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در بارگذاری کوکی: " + ex.Message);
            }
        }

        public List<Cookie> GetAllCookies()
        {
            var cookies = _cookieContainer.GetCookies(new Uri(_baseUrl));
            var cookieList = new List<Cookie>();

            foreach (Cookie cookie in cookies)
            {
                cookieList.Add(cookie);
            }

            return cookieList;
        }

        public string GetCookieValue(string cookieName)
        {
            var cookies = _cookieContainer.GetCookies(new Uri(_baseUrl));
            // The indexer gives null for an unknown name, so a missing cookie returns null.
            var cookie = cookies[cookieName];
            return cookie?.Value;
        }
    }

    /// <summary>
    /// Plain JSON form of a Cookie, used by SaveCookies and LoadCookies. A null Expires means the
    /// cookie has no expiry.
    /// </summary>
    public class StoredCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
        public DateTime? Expires { get; set; }
        public bool Secure { get; set; }
        public bool HttpOnly { get; set; }
    }
}
