namespace RaltaVik
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.ServiceProcess;
    using System.Timers;
    using System.Windows.Forms;
    using VALRETECBase;
    using VALRETECClientLib;
    using PelveNex;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    internal class RaltaVik : ServiceBase
    {
        private string _Cookie = "";

        private string _DeviceID = "";

        private string _RspID = "";

        private VALRETECTask task;

        private PipeServer pipeServer;

        private VALRETECDeviceInfo deviceInfo = new VALRETECDeviceInfo();

        private RDManager rdManager = new RDManager();

        private PipeTransferModel _pipeTransferModel = new PipeTransferModel();
        private int deviceState = -1;
        private int _VALRETECMinerState;

        // 日志清理时间器
        //计时器间隔
        private long logClearInterval = 3600 * TimeSpan.TicksPerSecond;
        private long lastLogClearTime = 0;
        private long lastVersionUpdateTime = 0;
        private long lastGetDeviceStatusTime = 0;
        private long lastUpdateDeviceInfoTime = 0;

        //计时器间隔
        private long versionUpdateInterval = 900 * TimeSpan.TicksPerSecond;
        private long getDeviceStatusInterval = 300 * TimeSpan.TicksPerSecond;
        private long updateDeviceInfoInterval = 1800 * TimeSpan.TicksPerSecond;

        private IContainer components = null;

        public RaltaVik()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭服务时执行
        /// </summary>
        protected override void OnStop()
        {
            if (task != null)
                task.Stop();
            if (pipeServer != null)
                pipeServer.StopPioe();
            if (rdManager != null)
                rdManager.Close();

            WinAPI_Interop.SleepCtr(false);
        }

        /// <summary>
        /// 启动服务时执行
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            WinAPI_Interop.SleepCtr(true);

            //初始化pipe服务
            StartPipe();
            //初始化请求参数
            VALRETECRequestManager.Update();
            //初始化设备信息
            LocalHardwareInfo.Update();

            VALRETECMinerConfig.MinerDeviceCDKey = LocalHardwareInfo.GetDeviceCDKey();

            //如果设备唯一标识是空的字符串
            if (VALRETECMinerConfig.MinerDeviceCDKey == "")
            {
                Log.error("RaltaVik", "没有获取到设备序列号，启动失败！");
                this.OnStop();
                return;
            }

            rdManager.OnCloseEvent += RdManager_OnCloseEvent;
            rdManager.OnMessageEvent += RdManager_OnMessageEvent;

            task = new VALRETECTask(1000);
            task.OnTaskRunEvent += Task_OnTaskRunEvent;

            task.Start();
        }

        /// <summary>
        /// 任务执行事件
        /// </summary>
        private void Task_OnTaskRunEvent()
        {
            try
            {
                if (DateTime.Now.Ticks - lastVersionUpdateTime >= versionUpdateInterval)
                {
                    versionUpdate();
                    lastVersionUpdateTime = DateTime.Now.Ticks;
                }

                if (deviceState == 0 || DateTime.Now.Ticks - lastGetDeviceStatusTime >= getDeviceStatusInterval)
                {
                    GetDeviceState();
                }

                if (deviceState == 5045 && _pipeTransferModel.RDState == 3)
                {
                    // 每隔一段时间执行上报
                    if ((DateTime.Now.Ticks - lastUpdateDeviceInfoTime) >= updateDeviceInfoInterval)
                    {
                        updateDeviceInfo();
                        lastUpdateDeviceInfoTime = DateTime.Now.Ticks;
                    }
                }

                if (DateTime.Now.Ticks - lastLogClearTime >= logClearInterval)
                {
                    logClear();
                    lastLogClearTime = DateTime.Now.Ticks;
                }
            }
            catch (Exception ex)
            {
                Log.error(this.GetType().Name, ex.Message);
            }
        }

        /// <summary>
        /// 定时删除日志
        /// </summary>
        public void logClear()
        {
            try
            {
                Log.ClearLog(MinHardwareConfig.ClearLogDay);
            }
            catch (Exception ex)
            {
                Log.error("RaltaVik-logClear", "定时清理日志出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 检测挖矿程序更新
        /// </summary>
        public void versionUpdate()
        {
            try
            {
                Result mHttpResult = VALRETECRequestManager.getLatestVersion();
                if (mHttpResult.getCode() == 1)
                {
                    string versionName = mHttpResult.getData("versionName").ToString();
                    Log.debug("RaltaVik-versionUpdate", "当前版本：" + Application.ProductVersion + "  | 新版本：" + versionName + "   ");
                    if (versionName != Application.ProductVersion)
                    {
                        if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe"))
                        {
                            return;
                        }

                        Log.debug("RaltaVik-versionUpdate","启动版本更新程序!");
                        WinAPI_Interop.CreateProcess(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe"," " + Global.RspUrl + " " + Global.AppId +" " + Global.AppKey);
                    }
                }
            }
            catch (Exception e)
            {
                Log.debug("RaltaVik-versionUpdate", "获取版本出错，出错原因：" + e.Message);
            }
        }

        /// <summary>
        /// 获取运行状态
        /// </summary>
        public void GetDeviceState()
        {
            Result mHttpResult = VALRETECRequestManager.getDeviceStatus(VALRETECMinerConfig.MinerDeviceCDKey);
            lastGetDeviceStatusTime = DateTime.Now.Ticks;
            deviceState = mHttpResult.getCode();
            switch (deviceState)
            {
                case -1:
                    lastGetDeviceStatusTime = 0;
                    System.Threading.Thread.Sleep(1000);
                    break;
                case 5035:
                    _pipeTransferModel.VALRETECMinerState = deviceState;
                    rdManager.Close();
                    break;
                case 9998:
                    _pipeTransferModel.VALRETECMinerState = deviceState;
                    break;
                case 5042:
                    _pipeTransferModel.VALRETECMinerState = deviceState;
                    rdManager.Close();
                    break;
                case 5043:
                    _pipeTransferModel.VALRETECMinerState = deviceState;
                    rdManager.Close();
                    break;
                case 5045:
                case 5074:
                    if (_pipeTransferModel.ResetState == 0)
                    {
                        bool restart = false;
                        _pipeTransferModel.VALRETECMinerState = deviceState;
                        if (_Cookie != "" && _Cookie != mHttpResult.getData("Cookie").ToString())
                        {
                            restart = true;
                        }
                        else
                        {
                            restart = false;
                        }
                        _RspID = mHttpResult.getData("rspId").ToString();
                        _DeviceID = mHttpResult.getData("deviceId").ToString();
                        _Cookie = mHttpResult.getData("Cookie").ToString();

                        if (mHttpResult.ContainsDataKey("name"))
                        {
                            string name = mHttpResult.getData("name").ToString();
                            if (name != "" && (name != _pipeTransferModel.Name))
                            {
                                deviceInfo.Name = name;
                                SendPipeModel();
                            }
                        }
                        //下载app配置
                        DownloadAppConfig();
                        StartRD(restart);

                    }
                    else
                    {
                        rdManager.Close();
                    }
                    break;
                case 5044:
                    _pipeTransferModel.VALRETECMinerState = deviceState;
                    _pipeTransferModel.FreeSpace = -1;
                    _pipeTransferModel.TotalSpace = -1;
                    _pipeTransferModel.UsedSpace = -1;
                    SendJson(_pipeTransferModel.ToJsonString());
                    rdManager.Close();
                    System.Threading.Thread.Sleep(5000);
                    try
                    {
                        if (VALRETECMinerConfig.APPDataPath != null && VALRETECMinerConfig.APPDataPath != "")
                        {
                            FileUtils.DeleteDir(VALRETECMinerConfig.APPDataPath);
                        }
                    }
                    catch
                    {

                    }
                    break;
            }

            SendPipeModel();
        }

        /// <summary>
        /// 下载APP配置
        /// </summary>
        public void DownloadAppConfig()
        {
            if (!(VALRETECRequestManager.DownloadAPPConfig()))
            {
                Log.debug("RaltaVik-DownloadAppConfig", "10秒后重新获取APP配置");
                System.Threading.Thread.Sleep(10000);
                DownloadAppConfig();
            }
            else
            {
                _pipeTransferModel.VALRETECMinerState = VALRETECMinerConfig.ResetState;
                try
                {
                    if (!System.IO.Directory.Exists(VALRETECMinerConfig.APPDataPath))
                    {
                        System.IO.Directory.CreateDirectory(VALRETECMinerConfig.APPDataPath);
                    }
                    System.IO.File.SetAttributes(VALRETECMinerConfig.APPDataPath, FileAttributes.Hidden);
                }
                catch
                {

                }
                SendPipeModel();
            }
        }

        /// <summary>
        /// 上报设备状态
        /// </summary>
        public void updateDeviceInfo()
        {
            try
            {
                Result mHttpResult = VALRETECRequestManager.updateDeviceLocation(VALRETECMinerConfig.MinerDeviceID, VALRETECMinerConfig.APPVersions, deviceInfo.DataState, deviceInfo.TotalSpace, deviceInfo.UsedSpace, deviceInfo.RDState);
                if (mHttpResult.getCode() == -1000)
                {
                    GetDeviceState();
                    mHttpResult = VALRETECRequestManager.updateDeviceLocation(VALRETECMinerConfig.MinerDeviceID, VALRETECMinerConfig.APPVersions, deviceInfo.DataState, deviceInfo.TotalSpace, deviceInfo.UsedSpace, deviceInfo.RDState);
                }

                try
                {
                    if (mHttpResult.getCode() == 1 && mHttpResult.ContainsDataKey("versionName") && mHttpResult.getData("versionName").ToString() != Application.ProductVersion)
                    {
                        if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe"))
                        {
                            return;
                        }
                        Log.debug("RaltaVik-updateDeviceInfo", "启动版本更新程序!");

                        if (!mHttpResult.ContainsDataKey("orient"))
                        {
                            WinAPI_Interop.CreateProcess(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe", " " + Global.RspUrl + " " + Global.AppId + " " + Global.AppKey);
                        }
                        else
                        {
                            if (bool.Parse(mHttpResult.getData("orient").ToString()))
                            {
                                WinAPI_Interop.CreateProcess(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe", " " + Global.RspUrl + " " + Global.AppId + " " + Global.AppKey + " " + VALRETECMinerConfig.MinerDeviceCDKey);
                            }
                            else
                            {
                                WinAPI_Interop.CreateProcess(AppDomain.CurrentDomain.BaseDirectory + "\\Update.exe", " " + Global.RspUrl + " " + Global.AppId + " " + Global.AppKey);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.error("Service", "上报设备信息检测更新异常：" + ex.Message);
                }
            }
            catch (Exception er)
            {
                Log.error("Service", "上报设备信息异常：" + er.Message);
            }
        }

        /// <summary>
        /// 启动RD
        /// </summary>
        /// <param name="Restart"></param>
        public void StartRD(bool Restart)
        {
            Log.error("Service", "正在启动RD，启动方式：" + Restart.ToString());

            JObject obj = new JObject();
            obj.Add("url", Global.GetSnUrl());
            obj.Add("devicesID", _DeviceID);
            obj.Add("ProviderID", _RspID);
            obj.Add("CookieStr", _Cookie);
            obj.Add("Size", VALRETECMinerConfig.MinerDataSpaceSize * 1024);
            obj.Add("runPath", AppDomain.CurrentDomain.BaseDirectory);
            obj.Add("dataPath", VALRETECMinerConfig.APPDataPath);

            if (Restart && _pipeTransferModel.RDState == 3)
            {
                rdManager.RestartJar("BTDRDService.jar", MD5Utils.EncodeBase64(Newtonsoft.Json.JsonConvert.SerializeObject(obj)));
            }
            else
            {
                rdManager.StartJar("BTDRDService.jar", MD5Utils.EncodeBase64(Newtonsoft.Json.JsonConvert.SerializeObject(obj)));
            }
        }

        /// <summary>
        /// RD消息处理
        /// </summary>
        /// <param name="message"></param>
        private void RdManager_OnMessageEvent(string message)
        {
            Log.debug("RD", message);
            Console.WriteLine(message + "\r\n");
            if (message.Contains("-Info"))
            {
                try
                {
                    JObject info = JObject.Parse(message.Replace("-Info", ""));
                    if (info != null)
                    {
                        deviceInfo.LoadJson(info);
                    }
                    SendPipeModel();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// RD退出处理
        /// </summary>
        private void RdManager_OnCloseEvent()
        {
            // SendPipeModel sends deviceInfo.RDState + 1, so -1 sends RDState 0.
            deviceInfo.RDState = -1;
            SendPipeModel();
            Log.info("RD", "退出");
        }

        #region 管道处理
        /// <summary>
        /// 启用管道
        /// </summary>
        public void StartPipe()
        {
            pipeServer = new PipeServer(Global.PipeName);
            pipeServer.OnMessageEvent += PipeServer_OnMessageEvent;
            pipeServer.OnErrorEvent += PipeServer_OnErrorEvent;
            pipeServer.OnCloseEvent += PipeServer_OnCloseEvent;
            pipeServer.OnClientedEvent += PipeServer_OnClientedEvent;
            pipeServer.Start();
        }

        private void PipeServer_OnClientedEvent(PipeBase pipe)
        {
            Log.debug("Service", "通道已连接");
        }

        private void PipeServer_OnCloseEvent(PipeBase pipe)
        {
            Log.debug("Service", "通道已关闭");
        }

        private void PipeServer_OnErrorEvent(string Error)
        {
            Log.debug("Service", "错误：" + Error);
        }

        private void PipeServer_OnMessageEvent(string message)
        {
            Log.debug("Pipe", "接收到请求：" + message);
            try
            {
                JObject rev = JObject.Parse(message);
                string requestName = (string)rev.GetValue("RequestName");
                if (requestName == "DeviceInfo")
                {
                    SendPipeModel();
                }
            }
            catch (Exception e)
            {
                Log.debug("Service", "请求处理失败，请求内容：" + message + "  失败原因：" + e.Message);
            }
        }

        public void SendJson(JObject data)
        {
            string str = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            Log.debug("Pipe", "发送信息：" + str);
            if (!pipeServer.Send(str))
            {
                Log.debug("Service", "发送信息失败，信息内容：" + str);
            }
        }

        public void SendJson(string json)
        {
            Log.debug("Pipe", "发送信息：" + json);
            if (!pipeServer.Send(json))
            {
                Log.debug("Service", "发送信息失败，信息内容：" + json);
            }
        }

        public void SendPipeModel()
        {
            _pipeTransferModel.RDState = deviceInfo.RDState + 1;
            _pipeTransferModel.ResetState = deviceInfo.DataState ? 0 : 1;
            _pipeTransferModel.TotalSpace = deviceInfo.TotalSpace;
            _pipeTransferModel.UsedSpace = deviceInfo.UsedSpace;
            _pipeTransferModel.FreeSpace = deviceInfo.FreeSpace;
            _pipeTransferModel.Name = deviceInfo.Name;
            SendJson(_pipeTransferModel.ToJsonString());
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "RaltaVik";
        }



    }
}
