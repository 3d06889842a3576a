using System;
using System.Collections.Concurrent;
using PelveNex;
using Xunit;

namespace Tests
{
    public class PipeTests
    {
        static string Take(BlockingCollection<string> lines)
        {
            Assert.True(lines.TryTake(out string line, TimeSpan.FromSeconds(10)), "nothing arrived in 10 s");
            return line;
        }

        [Fact]
        public void LinesGoBothWaysAndByeLetsTheNextClientIn()
        {
            string name = "PipeTests-" + Guid.NewGuid().ToString("N");
            PipeServer server = new PipeServer(name);
            var atServer = new BlockingCollection<string>();
            server.OnMessageEvent += atServer.Add;
            server.OnCloseEvent += pipe => atServer.Add("closed");
            server.Start();

            var atFirst = new BlockingCollection<string>();
            PipeClient first = new PipeClient(name);
            first.OnMessageEvent += atFirst.Add;
            first.OnClientedEvent += pipe => atFirst.Add("connected");
            first.Start();
            Assert.Equal("connected", Take(atFirst));
            Assert.True(first.Send("hello"));
            Assert.Equal("hello", Take(atServer));
            Assert.True(server.Send("answer"));
            Assert.Equal("answer", Take(atFirst));

            // "bye" ends the session; the client then connects again as the next client.
            first.Send("bye");
            Assert.Equal("closed", Take(atServer));
            Assert.Equal("connected", Take(atFirst));
            first.Send("again");
            Assert.Equal("again", Take(atServer));
            first.StopPioe();
            server.StopPioe();
        }

        [Fact]
        public void SendWithoutConnectionReportsTheError()
        {
            PipeServer server = new PipeServer("PipeTests-" + Guid.NewGuid().ToString("N"));
            string error = null;
            server.OnErrorEvent += e => error = e;
            Assert.False(server.Send("lost"));
            Assert.Equal("发送失败,通道已关闭", error);
        }
    }
}
