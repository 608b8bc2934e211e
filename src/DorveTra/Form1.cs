using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using NETCONLib;
using System.Runtime.InteropServices;
using System.Configuration;
using Timer = System.Windows.Forms.Timer;


namespace WiFI精灵
{
    public partial class Form1 : Form
    {
        private Timer timer_FormLarger;
        private Timer timer_FormSmaller;
        private Timer timer_Timer;
        private Timer timer_ShareState;
        private Timer timer_ShutDownServer;
        private bool CanFormDrag;
        private int FormMaxHeight;
        private int FormMaxWidth;
        private int FormMinHeight;
        private int FormMinWidth;
        private int TotalTime;
        /// <summary>
        /// True means the next click on BtnStart starts sharing; false means sharing is believed to
        /// be running.
        /// </summary>
        private bool BtnStartState;
        private string strSsid;
        private string strPsw;
        private Point OldPt;
        private Point NewPt;
        private TcpListener tcpServerListener;

        public Form1()
        {
            InitializeComponent();
        }


        private void InitData()
        {

            //初始化软件
            timer_FormLarger = new Timer();
            timer_FormLarger.Interval = 20;
            timer_FormLarger.Tick += new System.EventHandler(this.Ontimer_FormLarger);

            timer_FormSmaller = new Timer();
            timer_FormSmaller.Interval = 20;
            timer_FormSmaller.Tick += new System.EventHandler(this.Ontimer_FormSmaller);

            timer_Timer = new Timer();
            timer_Timer.Interval = 100;
            timer_Timer.Tick += new System.EventHandler(this.Ontimer_Timer);

            timer_ShareState = new Timer();
            timer_ShareState.Interval = 5000;
            timer_ShareState.Tick += new System.EventHandler(this.Ontimer_ShareState);

            timer_ShutDownServer = new Timer();
            timer_ShutDownServer.Interval = 1000;
            timer_ShutDownServer.Tick += new System.EventHandler(this.Ontimer_ShutDownServer);

            CanFormDrag = false;//判断窗口是否可以移动的变量
            FormMaxHeight = 171;
            FormMaxWidth = 285;
            FormMinHeight = 72;
            FormMinWidth = 72;

            // The listener is only created here and does not listen until remote shutdown is
            // enabled. IPAddress.Parse throws if the ShutDownServerIP setting is missing or
            // malformed.
            tcpServerListener = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["ShutDownServerIP"]),12233);

        }


        #region 定时器事件
        /// <summary>
        /// Height grows first, then width, by 12 px per 20 ms tick. The limit is checked before
        /// each step, so the last step can pass the maximum. For example, height 72 reaches 180
        /// after nine ticks, and width 72 reaches 288 after eighteen.
        /// </summary>
        private void Ontimer_FormLarger(object sender, EventArgs e)
        {
            if (this.Height < FormMaxHeight)
            {
                this.Height = this.Height + 12;
            }
            else
            {
                if (this.Width < FormMaxWidth)
                {
                    this.Width = this.Width + 12;
                }
                else
                {
                    timer_FormLarger.Stop();
                }
            }
        }

        private void Ontimer_FormSmaller(object sender, EventArgs e)
        {
            if (this.Height > FormMinHeight)
            {
                this.Height = this.Height - 12;
            }
            else
            {
                if (this.Width > FormMinWidth)
                {
                    this.Width = this.Width - 12;
                }
                else
                {
                    timer_FormSmaller.Stop();
                }
            }
        }

        private void Ontimer_Timer(object sender, EventArgs e)
        {
            //定时统计程序的运行时间。
            this.TotalTime += 100;
            // Milliseconds become seconds; for example, 2500 shows as 2.5.
            float x = (float)TotalTime / 1000;
            label2.Text = "已用时:" + x.ToString() + "秒";
        }

        /// <summary>
        /// Termination is reported only when netsh shows the hosted network as not started while
        /// the form still believes sharing is on. Each tick runs netsh synchronously on the UI
        /// thread.
        /// </summary>
        private void Ontimer_ShareState(object sender, EventArgs e)
        {
            if (承载网络状态是否已启动())
            {
                return ;
            }
            if (BtnStartState)
            {
                return;
            }
            notifyIcon1.BalloonTipText = "WiFi共享被意外终止";
            notifyIcon1.ShowBalloonTip(1000);
            textBox1.Enabled = true;
            textBox2.Enabled = true;
            label1.Visible = true;
            label1.Text = "WiFi共享被意外终止";
            BtnStart.Image = ImageResources.开始;
            BtnStartState = true;
            timer_ShareState.Stop();
           
        }

        #endregion

        #region Form1基本事件
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            //按下鼠标
            if (e.Button == MouseButtons.Left)
            {
                CanFormDrag = true;
                // Screen coordinates are used because the form moves under the cursor, so client
                // coordinates would shift after every move. pictureBox3 sits at (0,0), so its
                // event locations equal form coordinates and PointToScreen of the form still
                // applies.
                OldPt = PointToScreen(e.Location);
                NewPt = PointToScreen(e.Location);
            }
        }

        private void Form1_MouseLeave(object sender, EventArgs e)
        {
            //禁止拖动窗体
            CanFormDrag = false;
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            //禁止拖动窗体
            CanFormDrag = false;
        }

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            //计算并移动窗口
            if ((CanFormDrag) && (e.Button == MouseButtons.Left))
            {
                NewPt = PointToScreen(e.Location);
                Point MovePt;
                MovePt = new Point();
                MovePt.X = NewPt.X - OldPt.X;
                MovePt.Y = NewPt.Y - OldPt.Y;
                Left += MovePt.X;
                Top += MovePt.Y;
                OldPt = NewPt;
            }
        }

        private void Form1_MouseDoubleClick(object sender, MouseEventArgs e)
        {//双击悬浮框

            //如果悬浮框大小为小时，双击后放大，相反双击则缩小。
            if (e.Button == MouseButtons.Left)
            {
                // Exact equality works only because shrinking always lands on 72. Growth from 72
                // adds whole multiples of 12, so shrinking by 12 at a time returns to exactly 72.
                if (this.Width == FormMinWidth)
                {
                    timer_FormLarger.Start();
                }
                else
                {
                    timer_FormSmaller.Start();
                }
            }
        }

        
        private void BtnStart_Click(object sender, EventArgs e)
        {
            //Button1_Click事件相应函数，开始共享WiFi或停止共享WiFi
            
            TotalTime = 0;
            timer_Timer.Start();
            if (BtnStartState)
            {
                //开始分享
                strSsid = textBox1.Text;
                if (strSsid.Length == 0)
                {
                    label1.Visible = true;
                    label1.Text = "请输入虚拟WIFI的名称.";
                    timer_Timer.Stop();
                    return;
                }
                strPsw = textBox2.Text;
                // Passwords need at least 8 characters; the text box caps input at 12.
                if (strPsw.Length < 8)
                {
                    label1.Visible = true;
                    label1.Text = "密码必须大于等于8位.";
                    timer_Timer.Stop();
                    return;
                }
                label1.Visible = true;
                label2.Visible = true;
                label1.Text = "正在尝试共享WiFi..";
                textBox1.Enabled = false;
                textBox2.Enabled = false;
                BtnStart.Enabled = false;



                // netsh blocks, so it runs on a worker thread, and all UI changes go back through
                // Invoke.
                Thread t = new Thread(new ThreadStart(this.Start));
                t.Start();
                if (!timer_ShareState.Enabled)
                {
                    timer_ShareState.Start();
                }
            }
            else
            {
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                label2.Visible = true;
                BtnStart.Enabled = false;
                Thread t = new Thread(new ThreadStart(this.Stop));
                t.Start();
            }
        }

        private bool 是否支持承载()
        {
            /***
             * (是否支持承载网络)判断电脑是否支持承载网络，作为是否可WiFi共享的先决条件。*******/
            String strRet = 获取命令行执行结果("netsh wlan show drivers");

            // The match depends on the Chinese netsh output text, including the two spaces before
            // the colon.
            return (strRet.Contains("支持的承载网络  : 是"));
        }
        private List<NetworkInterface> GetUsingNetworkInterface()
        {
            /*获取正在使用的网卡的方法*/
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> CanShare = new List<NetworkInterface>();


            foreach (NetworkInterface adapter in adapters)
            {
                //检查网卡是否正在使用
                if( (adapter.OperationalStatus != OperationalStatus.Down) &&
                    (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback ) &&
                    (adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel ))
                {
                        CanShare.Add(adapter);
                    }
                

                
            }
            return CanShare;
        }
        /// <summary>
        /// Commands are fed to cmd.exe through standard input. The trailing "exit" lets cmd
        /// terminate, so ReadToEnd can return; without it the read blocks. The returned text
        /// includes cmd's banner and echoed prompts as well as the command output.
        /// </summary>
        private String 获取命令行执行结果(String strCmd)
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();


            p.StandardInput.WriteLine(strCmd);
            p.StandardInput.WriteLine("exit");

            return p.StandardOutput.ReadToEnd();
        }
        private String GetSSID()
        {
            /*request throu cmd and get ssid*/
            string strCmd = "netsh wlan show hostednetwork";
            String strRet = 获取命令行执行结果(strCmd);

            // The SSID is read between the full-width quotes that follow the label. An empty
            // string is returned when the label is absent.
            int nIndex = strRet.IndexOf("SSID 名称");
            if (nIndex == -1)
            {
                
                return "";
            }

            int nIndex1 = strRet.IndexOf('“', nIndex);
            int nIndex2 = strRet.IndexOf('”', nIndex);
            String strSSID = strRet.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1);

            return strSSID;
        }
        private Boolean 承载网络状态是否已启动()
        {
            /*request throu cmd and get 承载网络状态*/
            string strCmd = "netsh wlan show hostednetwork";
            String strRet = 获取命令行执行结果(strCmd);

            // Only the first "状态" is examined. The three characters starting two positions after
            // its colon, past the colon and a space, are compared to "已启动".
            int nIndex = strRet.IndexOf("状态");
            if (nIndex == -1)
            {
                return false ;
            }
            int nIndex1 = strRet.IndexOf(':', nIndex);

            String strState = strRet.Substring(nIndex1 + 2, 3);

            if (strState == "已启动")
            {
                return true;
            }
            return false;
        }

        private void Stop()
        {
            //停止
            this.Invoke(new MethodInvoker(delegate
            {
                label1.Visible = true;
                label1.Text = "正在拼命停止WIFI共享..";
            }));
            String strCmd = "netsh wlan stop hostednetwork";
            String strRet = 获取命令行执行结果(strCmd);

            this.Invoke(new MethodInvoker(delegate
            {
                if (strRet.Contains("已停止承载网络"))
                {
                    label1.Text = "WIFI共享已停止.";
                    BtnStartState = true;
                    BtnStart.Image = ImageResources.开始;
                    // Only the menu text is reset here. The listener itself is stopped by
                    // Ontimer_ShutDownServer on its next tick, once BtnStartState is true.
                    开启远程关机ToolStripMenuItem.Text = "开启远程关机";
                }
                else
                {
                    label1.Text = "请重试.";
                    // When stopping fails, the form keeps treating sharing as active.
                    BtnStartState = false;
                }
                label2.Visible = false;

                BtnStart.Enabled = true;
                timer_Timer.Stop();
            }));
        }

        private void Start()
        {
            //开始
            List<NetworkInterface> CanShare = GetUsingNetworkInterface();

            //调整WiFi共享设置
            String strCmd = String.Format("netsh wlan set hostednetwork mode = allow ssid = \"{0}\" key = \"{1}\"", strSsid.Replace("\"", ""), strPsw.Replace("\"", ""));
            String strRet = 获取命令行执行结果(strCmd);
            //启动wifi共享。
            strCmd = "netsh wlan start hostednetwork";
            strRet = 获取命令行执行结果(strCmd);
            if(strRet.Contains("已启动承载网络"))
            {
                //设置共享
                String ConnectionToShareName = null;
                String SharedForConnectionName = "本地连接* 12";
                for (int i = 0; i < CanShare.Count; i++)
                {
                    // The first in-use adapter that has a gateway is treated as the internet
                    // connection. If none has one, the name stays null and no connection is
                    // matched as the public side.
                    if (CanShare[i].GetIPProperties().GatewayAddresses.Count > 0)
                    {
                        ConnectionToShareName = CanShare[i].Name;
                        break;
                    }
                }
                // There is no break here, so the last matching adapter wins. If nothing matches,
                // the fixed default name is kept.
                for (int i = 0; i < CanShare.Count; i++)
                {
                    if (CanShare[i].Description.Contains("Microsoft托管网络虚拟适配器"))
                    {
                        SharedForConnectionName = CanShare[i].Name;
                    }
                }


                EnableInternetConnectionSharing(ConnectionToShareName, SharedForConnectionName);
                this.Invoke(new MethodInvoker(delegate
                {
                    label1.Visible = true;
                    label1.Text = "WIFI共享成功.";
                    BtnStartState = false;
                    BtnStart.Image = ImageResources.停止;
                    // Monitoring resumes after a successful start, because the monitor stops
                    // itself once it reports a termination.
                    timer_ShareState.Enabled = true;
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    textBox1.Enabled = true;
                    textBox2.Enabled = true;
                    label1.Visible = true;
                    label1.Text = "WIFI共享失败，请重试.";
                    BtnStartState = true;
                    BtnStart.Image = ImageResources.开始;
                }));
            }
            this.Invoke(new MethodInvoker(delegate
            {
                BtnStart.Enabled = true;


                timer_Timer.Stop();
                label2.Visible = false;
            }));

        }

        public static void EnableInternetConnectionSharing(string connectionToShare, string sharedForConnection)
        {
            // The created object is cast to NetSharingManager, so this CLSID must identify that
            // COM class.
            Type netShareConfigType = Type.GetTypeFromCLSID(new Guid("5C63C1AD-3956-4FF8-8486-40034758315B"));
            NetSharingManager netSharingManager = (NetSharingManager)Activator.CreateInstance(netShareConfigType);

            INetSharingEveryConnectionCollection sharingEveryConnectionCollection =
                netSharingManager.EnumEveryConnection;
            foreach (INetConnection connection in sharingEveryConnectionCollection)
            {
                INetConnectionProps netConnectionProps = netSharingManager.get_NetConnectionProps(connection);
                INetSharingConfiguration netSharingConfiguration = netSharingManager[connection];

                // The internet-facing connection is shared as public and the hosted network as
                // private. Sharing is only switched on, never off, and an already enabled
                // connection is left as is.
                if (netConnectionProps.Name == connectionToShare)
                {
                    if (!netSharingConfiguration.SharingEnabled)
                        netSharingConfiguration.EnableSharing(tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PUBLIC);
                }
                else if (netConnectionProps.Name == sharedForConnection)
                {
                    if (!netSharingConfiguration.SharingEnabled)
                        netSharingConfiguration.EnableSharing(tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PRIVATE);
                }
            }
        }

        private void OnMenuClick(object sender, EventArgs e)
        {
            if (sender == this.详细视图双击悬浮框ToolStripMenuItem)
            {
                //如果悬浮框大小为小时，双击后放大，相反双击则缩小。
                if (详细视图双击悬浮框ToolStripMenuItem.Text == "详细视图")
                {
                    timer_FormLarger.Start();
                }
                else
                {
                    timer_FormSmaller.Start();
                }
            }
            if (sender == this.关于ToolStripMenuItem)
            {

                AboutForm about = new AboutForm();
                about.Show();
            }
            if (sender == this.退出ToolStripMenuItem)
            {
                this.Close();
            }
            if (sender == this.隐藏悬浮框ToolStripMenuItem)
            {
                this.Hide();
            }
            if (sender == this.开启远程关机ToolStripMenuItem)
            {
                // The item text doubles as the on/off state, so both strings must stay in sync
                // with these comparisons.
                if (开启远程关机ToolStripMenuItem.Text == "关闭远程关机")
                {
                    开启远程关机ToolStripMenuItem.Text = "开启远程关机";
                    this.远程关机(false);
                }
                else if (开启远程关机ToolStripMenuItem.Text == "开启远程关机")
                {
                    // Remote shutdown can only be enabled while sharing is active.
                    if (BtnStartState == true)
                    {
                        MessageBox.Show("还未共享WiFi，无法开启远程关机功能！");
                        return;
                    }
                    开启远程关机ToolStripMenuItem.Text = "关闭远程关机";
                    this.远程关机(true);
                }
                
            }
        }

        /// <summary>
        /// The item text is recomputed from the current size every time the menu opens, so
        /// OnMenuClick's text check reflects the real size.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            //改变悬浮窗和右键菜单二位一体的效果
            if (this.Width > FormMinWidth || this.Height > FormMinHeight)
            {
                详细视图双击悬浮框ToolStripMenuItem.Text = "精简视图";
            }
            else
            {
                详细视图双击悬浮框ToolStripMenuItem.Text = "详细视图";
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            //初始化数据
            InitData();

            // The window starts collapsed to the 72×72 icon area.
            this.Width = FormMinWidth;
            this.Height = FormMinHeight;
            this.AutoSize = false;
            label2.Visible = false;
            label1.Visible = false;

            Thread T = new Thread(new ThreadStart(InitThread));
            T.Start();

            int intHour = DateTime.Now.Hour;
            if (intHour >= 0 && intHour <= 5)
            {
                label1.Visible = true;
                label1.Text = "Hello,晚上好！";
            }
            else if (intHour >= 6 && intHour <= 8)
            {
                label1.Visible = true;
                label1.Text = "Hello,早上好！";
            }
            else if (intHour >= 9 && intHour <= 11)
            {
                label1.Visible = true;
                label1.Text = "Hello,上午好！";
            }
            else if (intHour >= 12 && intHour <= 12)
            {
                label1.Visible = true;
                label1.Text = "Hello,中午好！";
            }
            else if (intHour >= 13 && intHour <= 17)
            {
                label1.Visible = true;
                label1.Text = "Hello,下午好！";
            }
            else if (intHour >= 18 && intHour <= 23)
            {
                label1.Visible = true;
                label1.Text = "Hello,晚上好！";
            }

            timer_ShareState.Start();

        }

        private void InitThread()
        {
            // This is set on the worker thread before anything is invoked. The share monitor
            // started in Form1_Shown first ticks 5 seconds later.
            BtnStartState = true;
            if (!是否支持承载())
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    label1.Visible = true ;
                    label1.Text = "很遗憾，您的网卡不支持WiFi共享.";
                    timer_Timer.Stop();
                    this.label2.Visible = false;
                    BtnStart.Enabled = false;
                }));
                return;
            }

            this.Invoke(new MethodInvoker(delegate { notifyIcon1.ShowBalloonTip(100); }));
            String strSSID = GetSSID();
            if (承载网络状态是否已启动())
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.textBox1.Text = strSSID;
                    // This is a fixed filler, not the configured key. If sharing is started
                    // without editing it, this value becomes the key.
                    this.textBox2.Text = "1234567890";
                    this.textBox1.Enabled = false;
                    this.textBox2.Enabled = false;
                    BtnStartState = false;
                    this.BtnStart.Image = ImageResources.停止;
                    label1.Visible = true;
                    label1.Text = "WIFI共享中..";
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.textBox1.Text = strSSID;
                    this.textBox2.Text = "1234567890";
                }));
            }
            
        }


        #endregion

        private void 远程关机(Boolean enable)
        {
            if (enable)
            {
                // The endpoint shown to the user is the configured address with port 12233.
                tcpServerListener.Start();
                timer_ShutDownServer.Start();
                MessageBox.Show("远程关机开启成功.\n" +
                                "需要关机时，请在浏览器中输入:\n" +
                                tcpServerListener.LocalEndpoint + "\n" +
                                "请注意，是英文状态下的冒号.");
            }
            else
            {
                tcpServerListener.Stop();
                timer_ShutDownServer.Stop();
            }
        }

        private void Ontimer_ShutDownServer(object sender, EventArgs e)
        {
            // When sharing is no longer active, remote shutdown is switched off automatically and
            // errors from stopping are discarded.
            if (BtnStartState)
            {
                开启远程关机ToolStripMenuItem.Text = "开启远程关机";
                try
                {
                    timer_ShutDownServer.Stop();
                    tcpServerListener.Stop();
                }
                catch (System.Exception ex)
                {

                }
                
            }
            else
            {
                // Any pending connection request to the listener, such as a browser opening the
                // address shown when the feature was enabled, triggers a shutdown with a
                // one-second delay. The request itself is never accepted.
                if (tcpServerListener.Pending())
                {
                    获取命令行执行结果("shutdown.exe -s -t 1");
                }
            }

            

        }
    }
}
