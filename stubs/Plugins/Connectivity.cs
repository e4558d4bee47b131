// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity, not served): this machine's network
// state, read from System.Net.NetworkInformation, unless the device is in airplane mode.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static readonly Lazy<ConnectivityImplementation> current = new Lazy<ConnectivityImplementation>(() => new ConnectivityImplementation());

        public static ConnectivityImplementation Current => current.Value;
    }

    public class ConnectivityImplementation
    {
        EventHandler<ConnectivityChangedEventArgs> connectivityChanged;
        bool lastConnected;
        bool airplaneMode;

        /// <summary>
        /// The device's airplane mode (switched by the device program): while it is on, no network
        /// is up.
        /// </summary>
        public bool AirplaneMode
        {
            get => airplaneMode;
            set
            {
                airplaneMode = value;
                OnNetworkAddressChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// True when a network interface other than loopback is up.
        /// </summary>
        public bool IsConnected => UpInterfaces().Any();

        public IEnumerable<ConnectionType> ConnectionTypes =>
            UpInterfaces().Select(i => i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionType.WiFi
                : i.NetworkInterfaceType == NetworkInterfaceType.Ethernet ? ConnectionType.Desktop : ConnectionType.Other).ToList();

        /// <summary>
        /// Raised, on a worker thread, when the machine's addresses change and with them whether it
        /// is connected.
        /// </summary>
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                lock (this)
                {
                    if (connectivityChanged == null)
                    {
                        lastConnected = IsConnected;
                        NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
                    }
                    connectivityChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    connectivityChanged -= value;
                    if (connectivityChanged == null)
                        NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
                }
            }
        }

        void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            EventHandler<ConnectivityChangedEventArgs> handlers;
            lock (this)
            {
                var connected = IsConnected;
                if (connected == lastConnected)
                    return;
                lastConnected = connected;
                handlers = connectivityChanged;
            }
            handlers?.Invoke(this, new ConnectivityChangedEventArgs());
        }

        IEnumerable<NetworkInterface> UpInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(i => !airplaneMode)
                .Where(i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }
    }
}

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType
    {
        WiFi,
        Desktop,
        Other
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
    }
}
