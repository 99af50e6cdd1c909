using TelemetryManager.Models;
using Xunit;

namespace TelemetryManager.Tests
{
    public class LoginTests
    {
        [Fact]
        public void GetUserId_ReadsUserClaimFromPayloadThatNeedsPadding()
        {
            // Payload {"user":42,"role":1,"exp":1900000000,"i":3}: 58 base64url characters, so two
            // "=" must be added back before decoding.
            Jwt jwt = new Jwt { jwt = "eyJhbGciOiJIUzI1NiJ9.eyJ1c2VyIjo0Miwicm9sZSI6MSwiZXhwIjoxOTAwMDAwMDAwLCJpIjozfQ.c2ln" };

            Assert.Equal(42, jwt.GetUserId());
        }
    }
}
