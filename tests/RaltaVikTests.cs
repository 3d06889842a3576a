using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelveNex;
using VALRETECBase;
using VALRETECClientLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the stand-in device-management server (stubs/device_server.py) on its own port with a
    /// device table in a temporary folder, and points the service's settings at it.
    /// </summary>
    public class StandInServer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "RaltaVikTests-" + Guid.NewGuid().ToString("N"));
        public readonly string CDKey;
        public readonly BlockingCollection<string> Requests = new BlockingCollection<string>();
        private readonly Process server;

        public StandInServer()
        {
            Directory.CreateDirectory(Folder);
            LocalHardwareInfo.Update();
            CDKey = LocalHardwareInfo.GetDeviceCDKey();
            WriteTable(5045, "cookie-1");
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "device_server.py");
            server = Process.Start(new ProcessStartInfo("python3", "-u \"" + script + "\" 8766 \"" + Path.Combine(Folder, "devices.json") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            server.OutputDataReceived += (sender, e) => { if (e.Data != null) Requests.Add(e.Data); };
            server.BeginOutputReadLine();
            Assert.StartsWith("device server", Take());
            Global.RspUrl = "http://127.0.0.1:8766/";
        }

        public void WriteTable(int state, string cookie, string versionName = null, bool orient = false)
        {
            JObject device = new JObject { { "state", state }, { "Cookie", cookie }, { "rspId", "rsp-1" }, { "deviceId", "device-1" }, { "name", "Test device" } };
            if (orient)
                device.Add("orient", true);
            File.WriteAllText(Path.Combine(Folder, "devices.json"), new JObject
            {
                { "versionName", versionName ?? Application.ProductVersion },
                { "appConfig", new JObject { { "appVersions", "1.0.0" }, { "dataPath", Path.Combine(Folder, "data") }, { "dataSpaceSize", 2 }, { "resetState", 0 } } },
                { "devices", new JObject { { CDKey, device } } }
            }.ToString());
        }

        public string Take()
        {
            Assert.True(Requests.TryTake(out string line, TimeSpan.FromSeconds(15)), "the server received nothing in 15 s");
            return line;
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(Folder, true);
        }
    }

    public class RaltaVikTests : IClassFixture<StandInServer>, IDisposable
    {
        private readonly StandInServer server;
        private readonly RaltaVik.RaltaVik service = new RaltaVik.RaltaVik();
        private readonly BlockingCollection<JObject> atClient = new BlockingCollection<JObject>();
        private PipeClient client;

        public RaltaVikTests(StandInServer server)
        {
            this.server = server;
            server.WriteTable(5045, "cookie-1");
            while (server.Requests.TryTake(out _)) { }
            Global.PipeName = "RaltaVikTests-" + Guid.NewGuid().ToString("N");
            VALRETECRequestManager.Update();
            VALRETECMinerConfig.MinerDeviceCDKey = server.CDKey;
        }

        public void Dispose()
        {
            Call("OnStop");
            if (client != null)
                client.StopPioe();
        }

        object Call(string name, params object[] args)
        {
            return typeof(RaltaVik.RaltaVik).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
        }

        void ConnectClient()
        {
            client = new PipeClient(Global.PipeName);
            client.OnMessageEvent += message => atClient.Add(JObject.Parse(message));
            client.OnClientedEvent += pipe => atClient.Add(new JObject());
            client.Start();
            Assert.True(atClient.TryTake(out _, TimeSpan.FromSeconds(10)), "no connection");
        }

        /// <summary>
        /// The first pipe model that the service sends and that fits.
        /// </summary>
        JObject WaitForModel(Func<JObject, bool> fits)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (atClient.TryTake(out JObject model, end - DateTime.Now))
            {
                if (fits(model))
                    return model;
            }
            throw new Exception("no such pipe model in 20 s");
        }

        int RdProcessId()
        {
            return ControlTests.Field<Process>(ControlTests.Field<RDManager>(service, "rdManager"), "process").Id;
        }

        [Fact]
        public void StartAnswersDeviceInfoOnThePipeAndStopEndsTheRd()
        {
            Call("OnStart", new object[] { new string[0] });
            Assert.Equal(server.CDKey, VALRETECMinerConfig.MinerDeviceCDKey);
            ConnectClient();
            Assert.Contains("getDeviceStatus", server.Take() + server.Take());
            WaitForModel(model => (int)model["RDState"] == 3);

            client.Send("{\"RequestName\":\"DeviceInfo\"}");
            JObject info = WaitForModel(model => true);
            Assert.Equal("Test device", (string)info["Name"]);

            Process rd = Process.GetProcessById(RdProcessId());
            Call("OnStop");
            Assert.True(rd.WaitForExit(5000));
        }

        [Fact]
        public void EachDeviceStateTakesItsActionAndTheRdReportsOnThePipe()
        {
            Call("OnStart", new object[] { new string[0] });
            ConnectClient();
            Assert.Equal(2048, (long)WaitForModel(model => (int)model["RDState"] == 3)["TotalSpace"]);
            int firstRd = RdProcessId();

            server.WriteTable(5045, "cookie-2");
            service.GetDeviceState();
            Assert.NotEqual(firstRd, RdProcessId());

            server.WriteTable(9998, "cookie-2");
            service.GetDeviceState();
            Assert.Equal(9998, (int)WaitForModel(model => (int)model["VALRETECMinerState"] == 9998)["VALRETECMinerState"]);
            Assert.False(Process.GetProcessById(RdProcessId()).HasExited);

            server.WriteTable(5035, "cookie-2");
            service.GetDeviceState();
            WaitForModel(model => (int)model["RDState"] == 0);

            server.WriteTable(5044, "cookie-2");
            service.GetDeviceState();
            WaitForModel(model => (long)model["TotalSpace"] == -1);
            Assert.False(Directory.Exists(VALRETECMinerConfig.APPDataPath));

            Global.RspUrl = "http://127.0.0.1:1/";
            try
            {
                service.GetDeviceState();
                Assert.Equal(0L, ControlTests.Field<long>(service, "lastGetDeviceStatusTime"));
            }
            finally
            {
                Global.RspUrl = "http://127.0.0.1:8766/";
            }
        }

        /// <summary>
        /// Puts a program named Update.exe beside the service that writes down its arguments.
        /// </summary>
        string WithUpdateExe(Action run)
        {
            string update = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.exe");
            string args = Path.Combine(server.Folder, "update-args.txt");
            File.WriteAllText(update, "#!/bin/sh\necho \"$@\" > " + args + "\n");
            Process.Start("chmod", "+x " + update).WaitForExit();
            try
            {
                run();
                for (int i = 0; i < 50 && !File.Exists(args); i++)
                    Thread.Sleep(100);
                return File.ReadAllText(args).Trim();
            }
            finally
            {
                File.Delete(update);
                File.Delete(args);
            }
        }

        [Fact]
        public void ReportRetriesAfterMinus1000AndStartsUpdateWithTheCDKeyWhenOriented()
        {
            service.StartPipe();
            Assert.True(VALRETECRequestManager.DownloadAPPConfig());
            server.Take();
            VALRETECMinerConfig.MinerDeviceID = "unknown";
            server.WriteTable(9998, "cookie-1");
            service.updateDeviceInfo();
            string[] calls = { server.Take(), server.Take(), server.Take() };
            Assert.StartsWith("updateDeviceLocation", calls[0]);
            Assert.EndsWith("-1000", calls[0]);
            Assert.StartsWith("getDeviceStatus", calls[1]);
            Assert.StartsWith("updateDeviceLocation", calls[2]);

            server.WriteTable(5045, "cookie-1", "99.0", orient: true);
            VALRETECMinerConfig.MinerDeviceID = "device-1";
            Assert.Equal(Global.RspUrl + " " + Global.AppId + " " + Global.AppKey + " " + server.CDKey, WithUpdateExe(service.updateDeviceInfo));
        }

        [Fact]
        public void VersionCheckStartsUpdateForANewerVersion()
        {
            server.WriteTable(5045, "cookie-1", "99.0");
            Assert.Equal(Global.RspUrl + " " + Global.AppId + " " + Global.AppKey, WithUpdateExe(service.versionUpdate));
        }

        [Fact]
        public void LogClearingDeletesOnlyOldLogs()
        {
            Log.info("RaltaVikTests", "fresh");
            string old = Path.Combine(Log.LogPath, "2000-01-01.log");
            File.WriteAllText(old, "old");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-MinHardwareConfig.ClearLogDay - 1));
            service.logClear();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(Path.Combine(Log.LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log")));
        }

        [Fact]
        public void InstallerInstallsTheServiceAsLocalSystemWithAutomaticStart()
        {
            var installers = new RaltaVik.ProjectInstaller().Installers;
            ServiceInstaller service = installers.OfType<ServiceInstaller>().Single();
            Assert.Equal("RaltaVik", service.ServiceName);
            Assert.Equal(ServiceStartMode.Automatic, service.StartType);
            Assert.Equal(ServiceAccount.LocalSystem, installers.OfType<ServiceProcessInstaller>().Single().Account);
        }
    }
}
