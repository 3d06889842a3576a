/*
 * Abstract base for one end of a line-based named-pipe link. A subclass opens the pipe, wraps it
 * in mSR and mSW, reads lines until it stops, and raises the protected On* helpers. Callers
 * subscribe to the four events and call Send, which writes through the shared mSW. The Stop flag
 * and StopPioe give subclass read loops a common way to end.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;

namespace PelveNex
{
    /*
     * 本类用于内部，实现通道的通讯
     */
    public abstract class PipeBase
    {
        public delegate void OnClientedDelegate(PipeBase pipe);//客户端连接事件
        public delegate void OnCloseDelegate(PipeBase pipe);//客户端链接关闭事件
        public delegate void OnErrorDelegate(string Error);//发生错误事件
        public delegate void OnMessageDelegate(string message);//接收到字符串事件

        //通道输入输出对象
        protected StreamReader mSR;
        protected StreamWriter mSW;
        /*
         * 启动通道通讯
         */
        abstract public void Start();

        public event OnCloseDelegate OnCloseEvent;//通道关闭事件

        /*
         * 执行关闭事件
         */
        protected void OnClose()
        {
            // Any exception thrown by a subscriber is caught and discarded, so it never reaches
            // the subclass read loop that raised the event.
            if (OnCloseEvent != null)
            {
                try
                {
                    OnCloseEvent(this);
                }
                catch { }
            }
        }
        public event OnClientedDelegate OnClientedEvent;//对方连接事件
        /*
         * 执行连接事件
         */
        protected void OnCliented()
        {
            if (OnClientedEvent != null)
            {
                try
                {
                    OnClientedEvent(this);
                }
                catch { }
            }
        }

        public event OnMessageDelegate OnMessageEvent;//收到消息事件
        /*
         * 执行消息事件
         */
        protected void OnMessage(string message)
        {
            if (OnMessageEvent != null)
            {
                try
                {
                    OnMessageEvent(message);
                }
                catch { }
            }
        }

        public event OnErrorDelegate OnErrorEvent;//发生错误事件
        /*
         * 执行错误事件
         */
        protected void OnError(string Error)
        {
            if (OnErrorEvent != null)
            {
                try
                {
                    OnErrorEvent(Error);
                }
                catch { }
            }
        }

        /// <summary>
        /// StopPioe sets this and subclass Start methods clear it; the connect and read loops check
        /// it to know when to quit.
        /// </summary>
        protected bool Stop;
        /// <summary>
        /// Subclasses set this to true while a peer is connected and back to false when the session
        /// ends.
        /// </summary>
        public bool ClientState;
        /*
         * 关闭通道
         */
        public virtual void StopPioe()
        {
            Stop = true;
        }
        /*
         * 对外公开的发送数据方法
         */
        public bool Send(string message)
        {
            // mSW is null until a subclass connects and again after a session ends, so Send
            // reports an error instead of throwing.
            if (mSW == null)
            {
                OnError("发送失败,通道已关闭");
                return false;
            }
            try
            {
                // WriteLine appends the newline that the peer's ReadLine uses to split messages,
                // and Flush sends the buffered text at once.
                mSW.WriteLine(message);
                mSW.Flush();
                return true;
            }
            catch (Exception ex)
            {
                // Send never throws, so callers must check the returned bool or listen to
                // OnErrorEvent.
                OnError("发送失败," + ex.Message);
                return false;
            }
        }
    }
}
