using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace PelveNex
{
    /*
     * 管道服务端对象
     */
    public class PipeServer : PipeBase
    {
        //用于服务的通道对象
        private NamedPipeServerStream mPipeServer = null;
        /*
         * 构造服务端通道
         * PipeName:通道名称
         */
        public PipeServer(string PipeName)
        {
            // Up to 100 instances with this name, but this object serves only one client at a time
            // on its single stream. Message mode where the platform has it (Windows), else Byte
            // mode; the protocol is lines, so both carry it.
            mPipeServer= new NamedPipeServerStream(
                    PipeName,
                    PipeDirection.InOut,
                    100,
                    Environment.OSVersion.Platform == PlatformID.Win32NT ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous);
        }
        /*
         * 关闭通道；有客户端连接时，在其会话结束后关闭
         */
        override public void StopPioe()
        {
            Stop = true;
            if (!ClientState)
                mPipeServer.Close();
        }
        /*
         * 启动服务端进入服务状态
         */
        public override void Start()
        {
            // A stream that is not disconnected cannot wait for a new connection, so clearing Stop
            // alone does not make a second Start valid.
            Stop = false;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object obj)
            {
                //采用异步状态处理客户端连接
                //通过异步方式可以在客户端离开时再次接收下一个客户端的连接
                AsyncCallback WaitForConnectionCallBack = null;
                // The callback re-registers itself after each session, so one Start keeps serving
                // clients one after another.
                WaitForConnectionCallBack = delegate (IAsyncResult ar)
                {
                    // StopPioe closed the stream, which ends the pending wait.
                    if (Stop)
                        return;
                    // Set before EndWaitForConnection, so it reads true even when that call
                    // throws.
                    ClientState = true;
                    //对象回传
                    NamedPipeServerStream Pipe = (NamedPipeServerStream)ar.AsyncState;
                    //结束连接
                    Pipe.EndWaitForConnection(ar);

                    //设置好输入输出对象
                    mSR = new StreamReader(Pipe);
                    mSW = new StreamWriter(Pipe);

                    OnCliented();

                    string Message = null;
                    // A client that sends "bye" or closes its end makes ReadLine return that word
                    // or null, which ends the session.
                    while (!Stop)
                    {
                        //阻塞函数，一直等待接收到数据
                        Message = mSR.ReadLine();
                        //如果客户端要求关闭或传输空值，则本方法结束任务
                        //同时解锁清空输入输出对象
                        //对象回到刚启动时的状态，可接受新的客户端连接
                        if (Message == null || Message == "bye" || Stop)
                            break;
                        OnMessage(Message);
                    }
                    ClientState = false;
                    mSR = null;
                    mSW = null;
                    // Disconnect is required before BeginWaitForConnection can be called again on
                    // the same stream.
                    mPipeServer.Disconnect();
                    OnClose();

                    //异步接收下一个客户端链接
                    //重要：防止客户端链接后非正常关闭，将不接受新的客户端链接
                    if (!Stop)
                        mPipeServer.BeginWaitForConnection(WaitForConnectionCallBack, mPipeServer);
                    else
                        mPipeServer.Close();
                };

                //异步接收客户端链接
                mPipeServer.BeginWaitForConnection(WaitForConnectionCallBack, mPipeServer);
            }));
        }
    }
}
