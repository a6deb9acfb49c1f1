/*
 * JSON body for the login call, with fields phone_number and password.
 */
using Newtonsoft.Json;

public class LoginRequest
{
    [JsonProperty("phone_number")]
    public string phone_number { get; set; }

    [JsonProperty("password")]
    public string password { get; set; }
}
