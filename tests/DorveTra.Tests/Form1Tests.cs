using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WiFI精灵;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace DorveTra.Tests
{
    // Drives Form1 as a user would, with stubs/cmd.exe and libole32.so standing in for Windows.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// These state files are read back by the assertions. The constructor deletes them so every
        /// test starts from none.
        /// </summary>
        static readonly string HostedNetworkState = Path.Combine(Path.GetTempPath(), "hostednetwork.state");
        static readonly string SharingState = Path.Combine(Path.GetTempPath(), "ics-sharing.state");
        static readonly string ShutdownLog = Path.Combine(Path.GetTempPath(), "shutdown.log");
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Form1 form;

        public Form1Tests()
        {
            // Makes exceptions in event handlers propagate out of DoEvents and PerformClick, so
            // the test fails instead of showing a dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            // Any control touched from a background thread throws, which fails the test.
            Control.CheckForIllegalCrossThreadCalls = true;
            // The variable is process-wide, so it is cleared here. Only tests that set it see an
            // unsupported card.
            Environment.SetEnvironmentVariable("HOSTEDNETWORK_UNSUPPORTED", null);
            foreach (string file in new[] { HostedNetworkState, SharingState, ShutdownLog })
                File.Delete(file);
            form = new Form1();
        }

        public void Dispose()
        {
            // Stops every Timer field before Dispose so that no Tick fires into a disposed form.
            foreach (FieldInfo timer in typeof(Form1).GetFields(Private).Where(f => f.FieldType == typeof(Timer)))
                ((Timer)timer.GetValue(form))?.Stop();
            // The listener may be null. Stopping it frees port 12233 for the next test.
            Field<TcpListener>("tcpServerListener")?.Stop();
            form.Dispose();
        }

        /// <summary>
        /// Field names must match Form1 exactly, because an unknown name makes GetField return null
        /// and this throws.
        /// </summary>
        T Field<T>(string name) => (T)typeof(Form1).GetField(name, Private).GetValue(form);
        string Label1 => Field<Label>("label1").Text;
        TextBox SsidBox => Field<TextBox>("textBox1");
        Button StartButton => Field<Button>("BtnStart");
        ToolStripMenuItem RemoteShutdownItem => Field<ToolStripMenuItem>("开启远程关机ToolStripMenuItem");

        string Cmd(string line) => (string)typeof(Form1).GetMethod("获取命令行执行结果", Private).Invoke(form, new object[] { line });

        static void Raise(object target, string handler, EventArgs e) =>
            target.GetType().GetMethod(handler, Private, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });

        /// <summary>
        /// Pumps the message loop so timers and invoked callbacks run on this thread. done is
        /// checked first, so a condition that already holds returns without pumping. Once the time
        /// is up, the Assert fails the test.
        /// </summary>
        static void PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        void ShowForm()
        {
            form.Show();
            // Loading is finished once textBox2 shows the default password, or once the start
            // button is disabled because the card is unsupported.
            PumpUntil(() => Field<TextBox>("textBox2").Text == "1234567890" || !StartButton.Enabled);
        }

        void ClickStart(string ssid = "测试网络", string password = "12345678")
        {
            SsidBox.Text = ssid;
            Field<TextBox>("textBox2").Text = password;
            StartButton.PerformClick();
            // The start button is enabled again only when the start or stop work ends.
            PumpUntil(() => StartButton.Enabled);
        }

        void Click(string menuItem) => Field<ToolStripMenuItem>(menuItem).PerformClick();

        string MessageShownBy(string menuItem)
        {
            string message = null;
            // The message box is modal, so Click blocks until it closes. This timer runs on the
            // same thread and keeps ticking inside the modal loop, so it can read the box text and
            // close it. The result is null if no box appeared.
            using (Timer closer = new Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    message = (string)box?.GetType().GetField("msgbox_text", Private).GetValue(box);
                    box?.Close();
                };
                closer.Start();
                Click(menuItem);
            }
            return message;
        }

        /// <summary>
        /// Returns true only when connecting throws, meaning nothing listens on the port.
        /// </summary>
        static bool Refused(int port)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return false; }
            catch (SocketException) { return true; }
        }

        [Fact]
        public void StartShowsCompactBoxGreetingTrayIconAndStoredSsid()
        {
            Cmd("netsh wlan set hostednetwork mode = allow ssid = \"旧网络\" key = \"abcdefgh\"");
            ShowForm();

            Assert.Equal(new Size(72, 72), form.Size);
            Assert.StartsWith("Hello,", Label1);
            Assert.True(Field<NotifyIcon>("notifyIcon1").Visible);
            Assert.NotNull(Field<NotifyIcon>("notifyIcon1").Icon);
            Assert.Equal("旧网络", SsidBox.Text);
            Assert.True(SsidBox.Enabled);
            Assert.True(StartButton.Enabled);
        }

        [Fact]
        public void StartWithHostedNetworkRunningLocksFields()
        {
            Cmd("netsh wlan set hostednetwork mode = allow ssid = \"旧网络\" key = \"abcdefgh\"");
            Cmd("netsh wlan start hostednetwork");
            ShowForm();

            PumpUntil(() => Label1 == "WIFI共享中..");
            Assert.Equal("旧网络", SsidBox.Text);
            Assert.False(SsidBox.Enabled);
        }

        [Fact]
        public void StartWithoutHostedNetworkSupportDisablesStartButton()
        {
            Environment.SetEnvironmentVariable("HOSTEDNETWORK_UNSUPPORTED", "1");
            ShowForm();

            Assert.Equal("很遗憾，您的网卡不支持WiFi共享.", Label1);
            Assert.False(StartButton.Enabled);

            // Forces a poll to check that it does not overwrite the unsupported message.
            Raise(Field<Timer>("timer_ShareState"), "OnTick", EventArgs.Empty);
            Assert.Equal("很遗憾，您的网卡不支持WiFi共享.", Label1);
        }

        [Fact]
        public void DoubleClickAndMenuSwitchBetweenDetailedAndCompactView()
        {
            ShowForm();
            ContextMenuStrip menu = Field<ContextMenuStrip>("contextMenuStrip1");
            ToolStripMenuItem viewItem = Field<ToolStripMenuItem>("详细视图双击悬浮框ToolStripMenuItem");

            Raise(Field<PictureBox>("pictureBox3"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
            PumpUntil(() => form.Width >= 285 && form.Height >= 171);
            // Shows and closes the menu so that any caption set while it opens is in place before
            // the check.
            menu.Show(form, Point.Empty);
            menu.Close();
            Assert.Equal("精简视图", viewItem.Text);

            viewItem.PerformClick();
            PumpUntil(() => form.Size == new Size(72, 72));
            menu.Show(form, Point.Empty);
            menu.Close();
            Assert.Equal("详细视图", viewItem.Text);
        }

        [Fact]
        public void DraggingWithLeftButtonMovesTheBox()
        {
            ShowForm();
            Point start = form.Location;

            Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
            Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));

            // A drag from (10,10) to (30,25) moves the box by (20,15).
            Assert.Equal(new Point(start.X + 20, start.Y + 15), form.Location);
        }

        [Fact]
        public void StartSharesGatewayPubliclyAndHostedAdapterPrivately()
        {
            ShowForm();
            SsidBox.Text = "测试网络";
            Field<TextBox>("textBox2").Text = "12345678";
            StartButton.PerformClick();
            Assert.Equal("正在尝试共享WiFi..", Label1);
            PumpUntil(() => StartButton.Enabled);

            Assert.Equal("WIFI共享成功.", Label1);
            Assert.False(SsidBox.Enabled);
            Assert.Equal(new[] { "allow", "测试网络", "12345678", "yes" }, File.ReadAllLines(HostedNetworkState));
            // The default route has destination 00000000, and column 0 gives its interface. With
            // no default route, only the private entry is expected.
            string gateway = File.ReadLines("/proc/net/route").Select(l => l.Split('\t')).Where(c => c[1] == "00000000").Select(c => c[0]).FirstOrDefault();
            string[] expected = gateway == null ? new[] { "本地连接* 12\tprivate" } : new[] { gateway + "\tpublic", "本地连接* 12\tprivate" };
            Assert.Equal(expected, File.ReadAllLines(SharingState));
        }

        [Fact]
        public void ClickingAgainStopsSharing()
        {
            ShowForm();
            ClickStart();
            ClickStart();

            Assert.Equal("WIFI共享已停止.", Label1);
            Assert.True(SsidBox.Enabled);
            // The fourth line holds the started flag. It is "yes" after starting (see the
            // shared-sharing test) and "no" after stopping.
            Assert.Equal("no", File.ReadAllLines(HostedNetworkState)[3]);
        }

        [Fact]
        public void UnexpectedStopIsNoticedWithinFiveSeconds()
        {
            ShowForm();
            ClickStart();
            Cmd("netsh wlan stop hostednetwork");

            // Allows the five-second state poll plus two seconds of slack.
            PumpUntil(() => Label1 == "WiFi共享被意外终止", 7000);
            Assert.Equal("WiFi共享被意外终止", Field<NotifyIcon>("notifyIcon1").BalloonTipText);
            Assert.True(SsidBox.Enabled);
        }

        [Fact]
        public void HideFromMenuAndShowFromTrayIcon()
        {
            ShowForm();
            Click("隐藏悬浮框ToolStripMenuItem");
            Assert.False(form.Visible);

            Raise(Field<NotifyIcon>("notifyIcon1"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(form.Visible);
        }

        [Fact]
        public void AboutOpensAboutWindow()
        {
            ShowForm();
            Click("关于ToolStripMenuItem");

            using (AboutForm about = Application.OpenForms.OfType<AboutForm>().Single())
            {
                Assert.True(about.Visible);
                Assert.Equal("关于", about.Text);
                Assert.StartsWith("WiFi精灵 ", about.Controls[0].Text);
            }
        }

        [Fact]
        public void ExitClosesTheProgram()
        {
            ShowForm();
            Click("退出ToolStripMenuItem");

            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RemoteShutdownListensOnConfiguredAddressUntilTurnedOff()
        {
            ShowForm();
            ClickStart();

            Assert.Contains("127.0.0.1:12233", MessageShownBy("开启远程关机ToolStripMenuItem"));
            new TcpClient("127.0.0.1", 12233).Close();
            PumpUntil(() => File.Exists(ShutdownLog) && File.ReadAllText(ShutdownLog).Contains("shutdown.exe -s -t 1"), 3000);

            Click("开启远程关机ToolStripMenuItem");
            Assert.Equal("开启远程关机", RemoteShutdownItem.Text);
            Assert.True(Refused(12233));
        }

        [Fact]
        public void RemoteShutdownIsRefusedBeforeSharingAndEndsWhenSharingStops()
        {
            ShowForm();
            Assert.Equal("还未共享WiFi，无法开启远程关机功能！", MessageShownBy("开启远程关机ToolStripMenuItem"));
            Assert.Equal("开启远程关机", RemoteShutdownItem.Text);
            Assert.True(Refused(12233));

            ClickStart();
            MessageShownBy("开启远程关机ToolStripMenuItem");
            Assert.False(Refused(12233));
            ClickStart();
            // Stopping sharing closes the listener, though possibly not at once.
            PumpUntil(() => Refused(12233), 3000);
        }

        [Fact]
        public void StartRefusesEmptySsidAndShortPassword()
        {
            ShowForm();
            ClickStart(ssid: "");
            Assert.Equal("请输入虚拟WIFI的名称.", Label1);

            // Seven characters are refused, while the eight-character default passes. Neither
            // refusal writes the state file.
            ClickStart(password: "1234567");
            Assert.Equal("密码必须大于等于8位.", Label1);
            Assert.False(File.Exists(HostedNetworkState));
        }

        [Fact]
        public void FailedStartEnablesFieldsAgain()
        {
            ShowForm();
            // This is set after loading, so only the start fails.
            Environment.SetEnvironmentVariable("HOSTEDNETWORK_UNSUPPORTED", "1");
            ClickStart();

            Assert.Equal("WIFI共享失败，请重试.", Label1);
            Assert.True(SsidBox.Enabled);
        }

        [Fact]
        public void SecondStartDoesNotEnableSharingTwice()
        {
            ShowForm();
            ClickStart();
            string[] shared = File.ReadAllLines(SharingState);
            // Stops, then starts again. The sharing file must match the first start.
            ClickStart();
            ClickStart();

            Assert.Equal("WIFI共享成功.", Label1);
            Assert.Equal(shared, File.ReadAllLines(SharingState));
        }
    }
}
