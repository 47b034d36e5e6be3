// Stand-in for the Windows service manager (System.ServiceProcess.ServiceController), which Mono on
// Linux does not implement. It runs services through mono-service:
// - a service is installed when $QUAVIVEL_SERVICES/<name>.service (default /var/lib/quavivel/services)
//   exists and names its executable on its first line;
// - it is Running while the process whose id mono-service wrote into <name>.lock beside it lives;
// - Start() runs "mono-service -l:<name>.lock <exe>", Stop() sends that process SIGTERM (OnStop).
// Only the members that the Konfigurator's ObsluhaSluzby calls exist.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    internal enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4,
    }

    internal class ServiceController : IDisposable
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        internal static string Slozka
        {
            get { return Environment.GetEnvironmentVariable("QUAVIVEL_SERVICES") ?? "/var/lib/quavivel/services"; }
        }

        private string Registrace { get { return Path.Combine(Slozka, ServiceName + ".service"); } }

        private string Zamek { get { return Path.Combine(Slozka, ServiceName + ".lock"); } }

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(Slozka)) return new ServiceController[0];
            return Directory.GetFiles(Slozka, "*.service")
                .Select(f => new ServiceController(Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        public ServiceControllerStatus Status
        {
            get
            {
                int pid;
                if (File.Exists(Zamek) && int.TryParse(File.ReadAllText(Zamek).Trim(), out pid)
                    && Directory.Exists("/proc/" + pid))
                {
                    return ServiceControllerStatus.Running;
                }
                return ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            if (!File.Exists(Registrace)) throw new InvalidOperationException("Služba " + ServiceName + " není nainstalována.");
            if (Status == ServiceControllerStatus.Running) throw new InvalidOperationException("Služba " + ServiceName + " již běží.");
            string exe = File.ReadLines(Registrace).First().Trim();
            var info = new ProcessStartInfo("mono-service", "-l:\"" + Zamek + "\" \"" + exe + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            Process.Start(info);
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running) throw new InvalidOperationException("Služba " + ServiceName + " neběží.");
            Process.Start(new ProcessStartInfo("kill", "-TERM " + File.ReadAllText(Zamek).Trim()) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>The stand-in holds no handle; there is nothing to release.</summary>
        public void Dispose()
        {
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var konec = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > konec) throw new System.TimeoutException("Služba " + ServiceName + " nedosáhla stavu " + desiredStatus + ".");
                Thread.Sleep(200);
            }
        }
    }
}
