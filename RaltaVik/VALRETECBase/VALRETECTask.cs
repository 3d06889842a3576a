using System.Threading;

namespace VALRETECBase
{
    /// <summary>
    /// 定时任务：每隔 ms 毫秒触发一次 OnTaskRunEvent，上一次执行结束后才开始计时，不会重叠执行。
    /// </summary>
    public class VALRETECTask
    {
        public delegate void OnTaskRunDelegate();
        public event OnTaskRunDelegate OnTaskRunEvent;

        private readonly int interval;
        private volatile bool running;

        public VALRETECTask(int ms)
        {
            interval = ms;
        }

        public void Start()
        {
            running = true;
            new Thread(() =>
            {
                while (running)
                {
                    if (OnTaskRunEvent != null)
                        OnTaskRunEvent();
                    Thread.Sleep(interval);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            running = false;
        }
    }
}
