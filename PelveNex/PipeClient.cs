/*
 * Client for a named pipe on the local machine that keeps reconnecting. Start queues a thread-pool
 * loop that calls Connect again and again until StopPioe sets Stop. Each Connect creates a new
 * stream and blocks until a server accepts it. It then raises OnMessage for each received line,
 * and on "bye", end of stream or Stop it clears the reader and writer, closes the stream and
 * raises OnClose. After a failed attempt it waits ten seconds before the loop retries.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace PelveNex
{
    /*
     * 管道客户端对象
     */
    public class PipeClient : PipeBase
    {
        //客户端通讯对象
        private NamedPipeClientStream mPipeClient = null;
        //当前通道的名称
        private string PipeName;
        /*
         * 构造通道客户端对象
         * PipeName：要连接通道的名称
         */
        public PipeClient(string PipeName)
        {
            this.PipeName = PipeName;
        }
        /*
         * 关闭通道
         */
        override public void StopPioe()
        {
            // Setting Stop ends Start's retry loop once the current Connect call returns.
            Stop = true;
            if (mPipeClient != null)
            {
                try
                {
                    mPipeClient.Close();
                }
                catch (Exception ex)
                {
                    OnError("关闭通道失败：" + ex.Message);
                }
            }
        }

        /*
         * 启动连接到服务端
         */
        public override void Start()
        {
            Stop = false;
            // The loop runs on a pool thread, so Start returns at once.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object obj)
            {
                while (!Stop)
                {
                    //本线程将不断的尝试连接到服务端，直到关闭通道
                    Connect();
                }
            }));
        }
        /*
         * 由Start()启动的线程以循环方式调用连接方法
         */
        public void Connect()
        {
            try
            {
                /*
                 * ".":要连接的主机，此处为本机
                 * PipeName：通道名称，服务端和客户端一致
                 */
                mPipeClient = new NamedPipeClientStream(
                                ".",
                                 PipeName,
                                 PipeDirection.InOut,
                                 PipeOptions.Asynchronous);
                //等待连接到服务端
                mPipeClient.Connect();

                //设置好收发数据的对象
                mSR = new StreamReader(mPipeClient);
                // Send on other threads uses this writer for as long as the session lasts.
                mSW = new StreamWriter(mPipeClient);

                OnCliented();
                // This flag becomes true only after the connect handlers have run.
                ClientState = true;

                string Message = null;
                //循环接收服务端发送过来的数据
                while (!Stop)
                {
                    //这是一个阻塞函数，一直等待服务端发送过来的消息
                    Message = mSR.ReadLine();
                    //如果发过来的消息为空或要求关闭连接，将终止通道通讯
                    if (Message == null || Message == "bye" || Stop)
                        break;
                    OnMessage(Message);
                }

                ClientState = false;
                // Clearing these makes Send report "closed" instead of writing to a closed stream.
                mSR = null;
                mSW = null;
                // Both progress notes are reported through the error event.
                OnError("正在关闭通道");
                mPipeClient.Close();
                OnError("关闭通道完成");

                OnClose();
            }
            catch (Exception ex)
            {
                OnError("连接失败：" + ex.Message);
                if (mPipeClient != null)
                    mPipeClient.Close();
                // Pauses ten seconds so a missing server isn't polled without a break before
                // Start's loop calls Connect again.
                Thread.Sleep(10000);
            }
        }
    }
}
