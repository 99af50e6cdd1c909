/*
 * Tests which fields isChecked() requires on endpoint settings. Each transmission mode id (0
 * serial, 1 UDP, 2 TCP, 3) has its own stream fields. Custom eth0 needs an address and a mask. On
 * the mobile settings, a CAN base id is needed while CAN is on. Also checks that changing the
 * transmission mode raises a change notice for hasCoupledSystems.
 */
using System.Collections.Generic;
using TelemetryManager.Models;
using Xunit;

namespace TelemetryManager.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Sets only the mode id, so every other field keeps its default. The name "mode" plays no
        /// part in these checks.
        /// </summary>
        private static EndpointSettings Endpoint(int mode)
        {
            return new EndpointSettings { mode = new SingleSetting(new DomainMode { id = mode, name = "mode" }) };
        }

        [Fact]
        public void IsChecked_AsksEachModeForItsOwnStreamFields()
        {
            // Serial has no stream fields.
            Assert.True(Endpoint(0).isChecked());

            // UDP: address and both ports.
            EndpointSettings udp = Endpoint(1);
            udp.stream_ip = "10.0.0.1";
            udp.stream_remote_port = 20000;
            // The local port is still unset, so UDP with only an address and a remote port must
            // fail.
            Assert.False(udp.isChecked());
            udp.stream_local_port = 20001;
            Assert.True(udp.isChecked());

            // TCP: address and the remote port.
            EndpointSettings tcp = Endpoint(2);
            tcp.stream_ip = "10.0.0.1";
            Assert.False(tcp.isChecked());
            tcp.stream_remote_port = 20000;
            Assert.True(tcp.isChecked());

            // Marelli: the address alone; an empty one counts as missing.
            EndpointSettings marelli = Endpoint(3);
            marelli.stream_ip = "";
            Assert.False(marelli.isChecked());
            marelli.stream_ip = "10.0.0.1";
            Assert.True(marelli.isChecked());
        }

        [Fact]
        public void IsChecked_CustomEth0NeedsAddressAndMaskButNotGateway()
        {
            EndpointSettings endpoint = Endpoint(0);
            endpoint.eth0_config_enabled = true;
            endpoint.eth0_ip = "192.0.2.10";
            // With custom eth0 on, an address without a mask fails. The gateway is never set here,
            // yet the next check passes.
            Assert.False(endpoint.isChecked());

            endpoint.eth0_msk = "255.255.255.0";
            Assert.True(endpoint.isChecked());

            // Once custom eth0 is off, a missing address is accepted again.
            endpoint.eth0_config_enabled = false;
            endpoint.eth0_ip = null;
            Assert.True(endpoint.isChecked());
        }

        [Fact]
        public void TransmissionMode_AnnouncesCoupledSystems()
        {
            EndpointSettings endpoint = Endpoint(0);
            List<string> changed = new List<string>();
            endpoint.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Setting t_mode alone must also announce hasCoupledSystems, so anything bound to that
            // derived value refreshes.
            endpoint.t_mode = new SingleSetting(null) { id = 1 };

            Assert.Contains("hasCoupledSystems", changed);
        }

        [Fact]
        public void MobileIsChecked_CanEnabledNeedsBaseId()
        {
            // An empty base id fails while CAN is on. With CAN off, even a null one passes.
            EndpointMobileSettings endpoint = new EndpointMobileSettings { can_enabled = true, can_base_id = "" };
            Assert.False(endpoint.isChecked());

            endpoint.can_base_id = "07F";
            Assert.True(endpoint.isChecked());

            endpoint.can_enabled = false;
            endpoint.can_base_id = null;
            Assert.True(endpoint.isChecked());
        }
    }
}
