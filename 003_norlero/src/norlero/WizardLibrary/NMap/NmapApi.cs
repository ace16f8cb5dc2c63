using System;
using System.Collections.Generic;
using System.Diagnostics;
using norlero.WizardLibrary.Service;

#region Enumerations
namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Scan techniques. The values are explicit, so a stored or serialized number keeps its meaning
    /// only while each member keeps its number.
    /// </summary>
    public enum ScanType
    {
        /// <summary>
        ///             -sT: TCP connect() port scan (default)
        /// </summary>
        Default = 0,
        /// <summary>
        /// -sN: TCP Null scan
        /// </summary>
        Null = 1,
        /// <summary>
        /// -sF: TCP FIN scan
        /// </summary>
        Fin = 2,
        /// <summary>
        /// -sX: Xmas Tree scan
        /// </summary>
        Xmas = 3,
        /// <summary>
        /// -sS: TCP SYN scan
        /// </summary>
        Syn = 4,
        /// <summary>
        /// -sT: connect() port scan
        /// </summary>
        Connect = 5,
        /// <summary>
        /// -sA: TCP ACK scan
        /// </summary>
        Ack = 6,
        /// <summary>
        /// -sW: Window TCP scan
        /// </summary>
        Window = 7,
        /// <summary>
        /// -sM: Maimon TCP scan
        /// </summary>
        Maimon = 8,
        /// <summary>
        /// -sY: SCTP port scan
        /// </summary>
        SctpInit = 9,
        /// <summary>
        /// -sZ: SCTP cookie-echo scan
        /// </summary>
        SctpCookieEcho = 10,
        /// <summary>
        /// -sU: UDP port scan
        /// </summary>
        Udp = 11,
    }

    /// <summary>
    /// Options that can be passed to Nmap. The values run densely from 0 to 110 and are not bit
    /// flags, so they cannot be OR-ed together. A set of options needs a collection.
    /// </summary>
    public enum NmapFlag
    {
        /// <summary>
        /// -iL: Input from list of hosts/networks (filename)
        /// </summary>
        InputFilename = 0,
        /// <summary>
        /// -iR: Choose random targets
        /// </summary>
        RandomTargets = 1,
        /// <summary>
        /// –exclude: Exclude hosts/networks
        /// </summary>
        ExcludeHosts = 2,
        /// <summary>
        /// –excludefile: Exclude list from file
        /// </summary>
        ExcludeFile = 3,
        /// <summary>
        /// -sL: List Scan - simply list targets to scan
        /// </summary>
        ListScan = 4,
        /// <summary>
        /// -sP: Ping Scan - go no further than determining if host is online
        /// </summary>
        PingScan = 5,
        /// <summary>
        /// -P0: Treat all hosts as online -- skip host discovery
        /// </summary>
        TreatHostsAsOnline = 6,
        /// <summary>
        /// -PS: TCP SYN Ping
        /// </summary>
        TcpSynDiscovery = 7,
        /// <summary>
        /// -PA: TCP ACK Ping
        /// </summary>
        AckDiscovery = 8,
        /// <summary>
        /// -PU: UDP Ping
        /// </summary>
        UdpDiscovery = 9,
        /// <summary>
        /// -PY: SCTP Init Ping
        /// </summary>
        SctpDiscovery = 10,
        /// <summary>
        /// -PE/PP/PM: ICMP echo, timestamp, and netmask request discovery probes
        /// </summary>
        IcmpEchoDiscovery = 11,
        /// <summary>
        /// TimeStamp discovery
        /// </summary>
        IcmpTimestampDiscovery = 12,
        /// <summary>
        /// NetMask discovery
        /// </summary>
        IcmpNetmaskDiscovery = 13,
        /// <summary>
        /// -PO[protocol list]: IP Protocol Ping
        /// </summary>
        ProtocolPing = 14,
        /// <summary>
        /// -n/-R: Never do DNS resolution/Always resolve [default: sometimes resolve]
        /// </summary>
        NeverDnsResolve = 15,
        /// <summary>
        /// --dns-servers <serv1[,serv2],...>: Specify custom DNS servers
        /// </summary>
        DnsServers = 16,
        /// <summary>
        /// --system-dns: Use OS's DNS resolver
        /// </summary>
        SystemDns = 17,
        /// <summary>
        /// –traceroute: Trace hop path to each host
        /// </summary>
        Traceroute = 18,
        /// <summary>
        /// Host Scan
        /// </summary>
        HostScan = 19,
        /// <summary>
        /// –sS: TCP SYN scan 
        /// </summary>
        TcpSynScan = 20,
        /// <summary>
        /// -sT: TCP connect() scan
        /// </summary>
        ConnectScan = 21,
        /// <summary>
        /// -sA: ACK scan
        /// </summary>
        AckScan = 22,
        /// <summary>
        /// -sW: Window scan
        /// </summary>
        WindowScan = 23,
        /// <summary>
        /// -sM: Maimon scan
        /// </summary>
        MaimonScan = 24,
        /// <summary>
        /// -sU: UDP scan
        /// </summary>
        UdpScan = 25,
        /// <summary>
        /// -sN/sF/sX: TCP Null, FIN, and Xmas scans
        /// </summary>
        TcpNullScan = 26,
        /// <summary>
        /// -sF: FIN scan
        /// </summary>
        FinScan = 27,
        /// <summary>
        /// -sX: Xmas scan
        /// </summary>
        XmasScan = 28,
        /// <summary>
        /// –scanflags <flags>: Customize TCP scan flags
        /// </summary>
        ScanFlags = 29,
        /// <summary>
        /// -sI <zombie host[:probeport]>: Idle scan
        /// </summary>
        IdleScan = 30,
        /// <summary>
        /// -sY: SCTP INIT scan
        /// </summary>
        SctpInitScan = 31,
        /// <summary>
        /// -sZ: SCTP COOKIE-ECHO scan
        /// </summary>
        CookieEchoScan = 32,
        /// <summary>
        /// -sO: IP protocol scan
        /// </summary>
        IpProtocolScan = 33,
        /// <summary>
        /// -b <FTP relay host>: FTP bounce scan
        /// </summary>
        FtpBounceScan = 34,
        /// <summary>
        /// -p <port ranges>: Only scan specified ports
        /// Ex: -p22; –p1-65535; -p U:53,111,137,T:21-25,80,139,8080
        /// </summary>
        PortSpecification = 35,
        /// <summary>
        /// -F: Fast mode - Scan fewer ports than the default scan
        /// </summary>
        FastScanMode = 36,
        /// <summary>
        /// –r: Scan ports consecutively - don't randomize
        /// </summary>
        ScanPortsConsecutively = 37,
        /// <summary>
        /// –top-ports <number>: Scan <number> most common ports
        /// </summary>
        TopPorts = 38,
        /// <summary>
        /// –port-ratio <ratio>: Scan ports more common than <ratio>
        /// </summary>
        PortRatio = 39,
        /// <summary>
        /// -sV: Probe open ports to determine service/version info
        /// </summary>
        ServiceVersion = 40,
        /// <summary>
        /// –version-intensity <level>: Set from 0 (light) to 9 (try all probes)
        /// </summary>
        VersionIntensity = 41,
        /// <summary>
        /// –version-light: Limit to most likely probes (intensity 2)
        /// </summary>
        VersionLight = 42,
        /// <summary>
        /// --version-all: Try every single probe (intensity 9)
        /// </summary>
        VersionAll = 43,
        /// <summary>
        /// –version-trace: Show detailed version scan activity (for debugging)
        /// </summary>
        VersionTrace = 44,
        /// <summary>
        /// -sC: equivalent to --script=default
        /// </summary>
        DefaultScriptScan = 45,
        /// <summary>
        /// –script=<Lua scripts>: <Lua scripts> is a comma separated list 
        /// Ex: --script=<name>[,<name>,...]
        /// </summary>
        Script = 46,
        /// <summary>
        /// –script-args=<n1=v1,[n2=v2,...]>: 
        /// provide arguments to scripts
        /// Ex: nmap --script-args=user=root,pass=r00t <host>  
        ///     nmap --script-args=unpwdb.timelimit=60m <host> 
        ///     nmap --script=http-brute --script-args http-brute.path=/phpmyadmin/ <host>
        /// </summary>
        ScriptArgs = 47,
        /// <summary>
        /// –script-trace: Show all data sent and received
        /// </summary>
        ScriptTrace = 48,
        /// <summary>
        /// –script-updatedb: Update the script database.
        /// </summary>
        ScriptUpdateDb = 49,
        /// <summary>
        /// Enable OS detection
        /// </summary>
        OsDetection = 50,
        /// <summary>
        /// –osscan-limit: Limit OS detection to promising targets
        /// </summary>
        OsScanLimit = 51,
        /// <summary>
        /// –osscan-guess: Guess OS more aggressively
        /// </summary>
        OsScanGuess = 52,
        /// <summary>
        /// -T Paranoid|0: Serial, 5 min between Tx
        /// </summary>
        ParanoidTiming = 53,
        /// <summary>
        /// -T Sneaky|1: Serial, 15 sec between Tx
        /// </summary>
        SneakyTiming = 54,
        /// <summary>
        /// -T Polite|2: Serial, 0.4 sec between Tx
        /// </summary>
        PoliteTiming = 55,
        /// <summary>
        /// -T Normal|3 (Default)
        /// </summary>
        NormalTiming = 56,
        /// <summary>
        /// Aggressive 4: Serial, max 1.25 sec wait per Tx
        /// </summary>
        AggressiveTiming = 57,
        /// <summary>
        /// -T Insane|5: Serial, max 0.3 sec wait per Tx
        /// </summary>
        InsaneTiming = 58,
        /// <summary>
        /// –min-hostgroup/max-hostgroup <size>: Parallel host scan group sizes
        /// </summary>
        ParallelMinHostGroupSize = 59,
        /// <summary>
        /// –max-hostgroup <size>: Parallel host scan group sizes
        /// </summary>
        ParallelMaxHostGroupSize = 60,
        /// <summary>
        /// –min-parallelism/max-parallelism <numprobes>: Probe parallelization
        /// </summary>
        MinProbeParallelization = 61,
        /// <summary>
        /// –max-parallelism <numprobes>: Probe parallelization
        /// </summary>
        MaxProbeParallelization = 62,
        /// <summary>
        /// –min-rtt-timeout/max-rtt-timeout/initial-rtt-timeout <time>: Specifies probe round trip time.
        /// </summary>
        MinRttTimeout = 63,
        /// <summary>
        /// –max-rtt-timeout/initial-rtt-timeout <time>: Specifies probe round trip time.
        /// </summary> 
        MaxRttTimeout = 64,
        /// <summary>
        ///  –initial-rtt-timeout <time>: Specifies probe round trip time.
        /// </summary> 
        InitialRttTimeout = 65,
        /// <summary>
        /// –max-retries <tries>: Caps number of port scan probe retransmissions.
        /// </summary>
        MaxRetries = 66,
        /// <summary>
        ///  –host-timeout <time>: Give up on target after this long
        /// </summary>
        HostTimeout = 67,
        /// <summary>
        /// –scan-delay/–max-scan-delay <time>: Adjust delay between probes
        /// </summary>
        ScanDelay = 68,
        /// <summary>
        /// –max-scan-delay <time>: Adjust delay between probes.
        /// </summary>
        MaxScanDelay = 69,
        /// <summary>
        /// –min-rate <number>: Send packets no slower than <number> per second.
        /// </summary>
        MinRate = 70,
        /// <summary>
        /// –max-rate <number>: Send packets no faster than <number> per second.
        /// </summary>
        MaxRate = 71,
        /// <summary>
        /// -f; –mtu <val>: fragment packets (optionally w/given MTU)
        /// </summary>
        FragmentPackets = 72,
        /// <summary>
        /// -f; –mtu <val>: fragment packets (optionally w/given MTU)
        /// </summary>
        Mtu = 73,
        /// <summary>
        /// -D <decoy1,decoy2[,ME],...>: Cloak a scan with decoys
        /// </summary>
        Decoy = 74,
        /// <summary>
        /// -S <IP_Address>: Spoof source address
        /// </summary>
        SpoofSourceAddress = 75,
        /// <summary>
        /// -e <iface>: Use specified interface
        /// </summary>
        Interface = 76,
        /// <summary>
        /// -g/–source-port <portnum>: Use given port number
        /// </summary>
        SourcePortG = 77,
        /// <summary>
        /// –source-port <portnum>: Use given port number
        /// </summary>
        SourcePort = 78,
        /// <summary>
        /// –data-length <num>: Append random data to sent packets
        /// </summary>
        DataLength = 79,
        /// <summary>
        /// –ip-options <options>: Send packets with specified ip options
        /// </summary> 
        IpOptions = 80,
        /// <summary>
        /// –ttl <val>: Set IP time-to-live field
        /// </summary> 
        TimeToLive = 81,
        /// <summary>
        /// –spoof-mac <mac address/prefix/vendor name>: Spoof your MAC address
        /// </summary> 
        SpoofMacAddress = 82,
        /// <summary>
        /// –badsum: Send packets with a bogus TCP/UDP/SCTP checksum
        /// </summary>
        BadSum = 83,
        /// <summary>
        /// –adler32" Use deprecated Adler32 instead of CRC32C for SCTP checksums
        /// </summary> 
        Adler32 = 84,
        /// <summary>
        /// -oN: Normal output to the given filename
        /// </summary>
        NormalOutput = 85,
        /// <summary>
        /// -oX: XML output to the given filename
        /// </summary>
        XmlOutput = 86,
        /// <summary>
        /// -oS: ScRipT KIDDi3 oUTPut TO the given filename
        /// </summary>
        ScriptKiddieOutput = 87,
        /// <summary>
        /// -oG: Grepable output to the given filename
        /// </summary>
        GreppableOutput = 88,
        /// <summary>
        /// -oA: Output in the three major formats at once
        /// </summary>
        AllThreeOutput = 89,
        /// <summary>
        /// -v: Increase verbosity level (use -vv or more for greater effect)
        /// </summary>
        Verbose = 90,
        /// <summary>
        /// -d: Increase debugging level (use -dd or more for greater effect)
        /// </summary>
        DebugLevel = 91,
        /// <summary>
        /// –reason: Display the reason a port is in a particular state
        /// </summary>
        Reason = 92,
        /// <summary>
        /// –open: Only show open (or possibly open) ports
        /// </summary>
        Open = 93,
        /// <summary>
        /// –packet-trace: Show all packets sent and received
        /// </summary>
        PacketTrace = 94,
        /// <summary>
        /// –iflist: Print host interfaces and routes (for debugging)
        /// </summary>
        PrintHostInterfaceList = 95,
        /// <summary>
        /// –log-errors: Log errors/warnings to the normal-format output file
        /// </summary>
        LogErrors = 96,
        /// <summary>
        /// –append-output: Append to rather than clobber specified output files
        /// </summary>
        AppendOutput = 97,
        /// <summary>
        /// –resume <filename>: Resume an aborted scan
        /// </summary>
        Resume = 98,
        /// <summary>
        /// –stylesheet <path/URL>: XSL stylesheet to transform XML output to HTML
        /// </summary>
        Stylesheet = 99,
        /// <summary>
        /// –webxml: Reference stylesheet from Nmap.Org for more portable XML
        /// </summary>
        WebXml = 100,
        /// <summary>
        /// –no-stylesheet: Prevent associating of XSL stylesheet w/XML output
        /// </summary>
        NoStylesheet = 101,
        /// <summary>
        /// -6: Enable IPv6 scanning
        /// </summary>
        Ipv6 = 102,
        /// <summary>
        /// -A: Enables OS detection, version detection, script scanning, and traceroute
        /// </summary>
        A = 103,
        /// <summary>
        /// –datadir <dirname>: Specify custom Nmap data file location
        /// </summary>
        DataDir = 104,
        /// <summary>
        /// –send-eth/–send-ip: Send using raw ethernet frames or IP packets
        /// </summary>
        SendEth = 105,
        /// <summary>
        /// –send-eth/–send-ip: Send using raw ethernet frames or IP packets
        /// </summary>
        SendIp = 106,
        /// <summary>
        /// –privileged: Assume that the user is fully privileged
        /// </summary>
        Privileged = 107,
        /// <summary>
        /// –unprivileged: Assume the user lacks raw socket privileges
        /// </summary>
        Unprivileged = 108,
        /// <summary>
        /// –version: Print version number
        /// </summary>
        Version = 109,
        /// <summary>
        /// -h: Print this help summary page.
        /// </summary> 
        Help = 110,
    };

}
#endregion
