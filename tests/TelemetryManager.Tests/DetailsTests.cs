/*
 * Checks the slash-joined summary that a service profile builds from its network flags and
 * services. With 3G allowed, 4G not allowed and a visible Data service it must read 2G/3G/Data.
 * After Data is hidden and 4G is allowed on the same object it must read 2G/3G/4G, so the getter
 * works from the current field values.
 */
using System.Collections.Generic;
using TelemetryManager.Models.Details;
using Xunit;

namespace TelemetryManager.Tests
{
    public class DetailsTests
    {
        [Fact]
        public void ServiceToString_ListsAllowedNetworksAndVisibleData()
        {
            ServiceProfileDetails profile = new ServiceProfileDetails
            {
                allowed_3g = true,
                allowed_4g = false,
                service = new List<ServiceDetails>
                {
                    new ServiceDetails { description = "SMS", visible = "1" },
                    new ServiceDetails { description = "Data", visible = "1" },
                }
            };
            // The SMS service is visible too, yet only Data appears in the expected text.
            Assert.Equal("2G/3G/Data", profile.service_to_string);

            profile.service[1].visible = "0";
            profile.allowed_4g = true;
            Assert.Equal("2G/3G/4G", profile.service_to_string);
        }
    }
}
