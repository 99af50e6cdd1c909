/*
 * Holds a JSON Web Token string and reads the user id from its payload segment; JwtClaims is the
 * payload shape.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace TelemetryManager.Models
{
    class Jwt
    {
        public string jwt { get; set; }


        public int GetUserId()
        {
            string payload = this.jwt.Split(".")[1];
            payload = payload.Replace('-', '+').Replace('_', '/');
            // Base64url drops padding, so '=' is added up to a multiple of four: a 22-character
            // payload gets two, a 24-character one none.
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            byte[] data = Convert.FromBase64String(payload);
            return JsonConvert.DeserializeObject<JwtClaims>
                (Encoding.UTF8.GetString(data)).user;
        }
    }
    class JwtClaims
    {
        public int user { get; set; }
        public int role { get; set; }
        public int exp { get; set; }
        public int i { get; set; }
    }
}
