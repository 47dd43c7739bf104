/*
 * Finds boxes on the attached networks over UDP and collects their details into a BoxItems list.
 * StartBoxFinding runs a worker that starts a listener, broadcasts a find command, waits about
 * half a second and snapshots the find replies. It then broadcasts five query commands per
 * replying box, waits again and stops the listener. The listener handles each datagram on its own
 * thread: find replies go into a locked list, and other replies are matched by their session id,
 * merged into the items and counted for progress. The finished event follows once the listener has
 * stopped.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BrareMex.DirectoryService.Configuration
{
    internal class UdpBoxFinder
    {
        public event OnBoxFindingFinished _OnBoxFindingFinished = null;
        public event OnBoxFindingPercentageChanged _OnBoxFindingPercentageChanged = null;

        /// <summary>
        /// Port used both for the listener's bind and as the source and destination port of every
        /// send.
        /// </summary>
        public const int PRIROZA_FOAM_PORT = 3216;
        public const string IP_CAST_ADDR = "255.255.255.255";
        /// <summary>
        /// Seed for CreateSessionId, taken from the current millisecond (0–999) and incremented per
        /// call so each Random gets a different seed.
        /// </summary>
        private int m_seed;
        /// <summary>
        /// Five expected replies per box found, e.g. 10 for two boxes; m_percentage counts merged
        /// replies against it.
        /// </summary>
        private int m_max_percentage;
        private int m_percentage;
        private BoxItems m_items;
        private BackgroundWorker m_listen_thread;
        private BackgroundWorker m_main_thread;

        /// <summary>
        /// Distinct texts of find replies, written by the listener thread and read by the main
        /// worker, so both access it under a lock on the list itself.
        /// </summary>
        private List<string> m_boxlist_response;

        /// <summary>
        /// Four-letter tags, one per query, sent inside each command; a reply carries its tag at
        /// characters 10–13, which is how GetResponseType tells the queries apart.
        /// </summary>
        private string m_hostname_id;
        private string m_serial_id;
        private string m_version_id;
        private string m_channels_id;
        private string m_channels2_id;

        public UdpBoxFinder()
        {
            m_items = new BoxItems();

            m_listen_thread = new BackgroundWorker();
            m_listen_thread.WorkerReportsProgress = true;
            m_listen_thread.WorkerSupportsCancellation = true;
            m_listen_thread.DoWork += new DoWorkEventHandler(m_listen_thread_DoWork);
            m_listen_thread.ProgressChanged += new ProgressChangedEventHandler(m_listen_thread_ProgressChanged);
            m_listen_thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_listen_thread_RunWorkerCompleted);

            m_boxlist_response = new List<string>();

            m_main_thread = new BackgroundWorker();
            m_main_thread.WorkerSupportsCancellation = true;
            // ReportProgress throws unless this is set, and the listener calls
            // m_main_thread.ReportProgress for every merged reply.
            m_main_thread.WorkerReportsProgress = true;
            m_main_thread.DoWork += new DoWorkEventHandler(m_main_thread_DoWork);
            m_main_thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_main_thread_RunWorkerCompleted);
            m_main_thread.ProgressChanged += new ProgressChangedEventHandler(m_main_thread_ProgressChanged);

            m_seed = DateTime.Now.Millisecond;

            m_hostname_id = CreateSessionId();
            m_serial_id = CreateSessionId();
            m_version_id = CreateSessionId();
            m_channels_id = CreateSessionId();
            m_channels2_id = CreateSessionId();

            HwDebug.WriteLine("SessionId dump:");
            HwDebug.WriteLine(string.Format("Hostname Id: {0}", m_hostname_id));
            HwDebug.WriteLine(string.Format("Serial Id  : {0}", m_serial_id));
            HwDebug.WriteLine(string.Format("Version Id : {0}", m_version_id));
            HwDebug.WriteLine(string.Format("Channel1 Id: {0}", m_channels_id));
            HwDebug.WriteLine(string.Format("Channel2 Id: {0}", m_channels2_id));
        }

        private void m_main_thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // No event is raised once the count reaches the maximum, so with two boxes the events
            // report 1 to 9 of 10 and the tenth reply raises none; the count is read when the
            // event is delivered, not when it was reported.
            if (_OnBoxFindingPercentageChanged != null && m_percentage < m_max_percentage)
            {
                BoxFindingEventArgs args = new BoxFindingEventArgs();
                args.Maximum = m_max_percentage;
                args.Percentage = m_percentage;
                _OnBoxFindingPercentageChanged(this, args);
            }
        }

        private void m_main_thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_OnBoxFindingFinished != null)
            {
                _OnBoxFindingFinished(this, new EventArgs());
            }
        }

        private void m_main_thread_DoWork(object sender, DoWorkEventArgs e)
        {
            // A search queries only the boxes that answer its own find request.
            m_boxlist_response.Clear();
            // The listener starts before the find command goes out so that early replies are not
            // missed; m_items is not cleared, so boxes from earlier searches stay and are updated
            // by id.
            StartListen();

            m_percentage = 0;

            SendFindCommand();

            // Roughly 500 ms (100 × 5 ms) for find replies to arrive before the list is read.
            for (int t = 0; t < 100; t++)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }

            string[] tcopy;
            // The listener thread may be adding a late find reply meanwhile.
            lock (m_boxlist_response)
            {
                tcopy = m_boxlist_response.ToArray();
            }
            // Example: three find replies give a maximum of 15.
            m_max_percentage = (tcopy.Length * 5);
            List<string> commands = new List<string>();

            foreach (string s in tcopy)
            {
                string boxid = GetBoxId(s);
                string cmd1 = CreateCommand(boxid, "hostname", m_hostname_id);
                string cmd2 = CreateCommand(boxid, "licinfo -t string -n SerialCode", m_serial_id);
                string cmd3 = CreateCommand(boxid, "cat /usr/version", m_version_id);
                // The IP_ADDRESS and CHANNELS lines of this reply are what BoxItems.Add reads for
                // channel info.
                string cmd4 = CreateCommand(boxid, @"env | grep 'IP_ADDRESS\|IP_MASK\|IP_GW\|IP_DNS1\|IP_DNS2\|IP_DHCPMODE\|HTTP_PROXY\|CHANNELS'", m_channels_id);
                string cmd5 = CreateCommand(boxid, "getchannels -d 2>&1 | grep \"/D/\" | sort -n | sed -e 's,.*/D/\\(.*\\)/.*,\\1', | tr '\\n' ';'; echo", m_channels2_id);

                commands.AddRange(new string[] { cmd1, cmd2, cmd3, cmd4, cmd5 });
            }
            SendCommand(commands.ToArray());

            // A second wait of about 500 ms for query replies; replies that arrive after
            // StopListen are not received.
            for (int t = 0; t < 100; t++)
            {
                Thread.Sleep(5);
                Application.DoEvents();
            }
            StopListen();
        }

        private ResponseType GetResponseType(string ResponseString)
        {
            if (GetSessionId(ResponseString) == m_hostname_id)
            {
                return ResponseType.ResponseTypeHostname;
            }

            if (GetSessionId(ResponseString) == m_serial_id)
            {
                return ResponseType.ResponseTypeSerial;
            }

            if (GetSessionId(ResponseString) == m_version_id)
            {
                return ResponseType.ResponseTypeVersion;
            }

            if (GetSessionId(ResponseString) == m_channels_id)
            {
                return ResponseType.ResponseTypeChannelInfo;
            }


            if (GetSessionId(ResponseString) == m_channels2_id)
            {
                return ResponseType.ResponseTypeChannelInfo2;
            }

            return ResponseType.ResponseTypeUnknown;
        }

        private string GetSessionId(string ResponseString)
        {
            // Example: a reply "OMCA 12345abcd..." gives "abcd"; a reply shorter than 14
            // characters gives "", which matches no tag.
            if (ResponseString.Length >= 14)
                return ResponseString.Substring(10, 4);

            return "";
        }

        private string CreateSessionId()
        {
            byte[] rtype = new byte[4];
            // Each call seeds a new Random with the next seed value, so the five tags of one
            // finder come from consecutive seeds.
            Random r = new Random(m_seed++);

            rtype[0] = (byte)'a';
            rtype[1] = (byte)'a';
            rtype[2] = (byte)'a';
            rtype[3] = (byte)'a';

            // Next(0, 24) returns 0 to 23, so each letter is 'a' to 'x'; rolls of 0, 7, 23 and 2
            // give "ahxc".
            rtype[0] = (byte)(rtype[0] + r.Next(0, 24));
            rtype[1] = (byte)(rtype[1] + r.Next(0, 24));
            rtype[2] = (byte)(rtype[2] + r.Next(0, 24));
            rtype[3] = (byte)(rtype[3] + r.Next(0, 24));

            return Encoding.ASCII.GetString(rtype);
        }

        private void m_listen_thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_items.Dump();
        }

        private void m_listen_thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The listener calls this itself for each datagram, so a find reply is listed as soon as
            // it arrives, not when a pool thread is free (the two workers can hold all of them past
            // the 500 ms wait).
            ListenThreadInfo nfo = (ListenThreadInfo)e.UserState;

            // Find replies contain "OMCA " and "markF000" but not "markF00000000"; each distinct
            // text is kept once, so an identical reply that arrives over two interfaces is listed
            // once.
            if (nfo.ResponseText.Contains("OMCA ") && nfo.ResponseText.Contains("markF000") && nfo.ResponseText.Contains("markF00000000") == false)
            {
                lock (m_boxlist_response)
                {
                    if (m_boxlist_response.Contains(nfo.ResponseText) == false)
                    {
                        m_boxlist_response.Add(nfo.ResponseText);
                    }
                }

                return;
            }

            // Any other datagram that does not start with "OMCA" is dropped, including this
            // finder's own "OMCC" commands if the listener receives them.
            if (!nfo.ResponseText.StartsWith("OMCA", StringComparison.Ordinal))
            {
                return;
            }

            m_items.Add(nfo.ResponseText, nfo.RemoteIPAddress, GetResponseType(nfo.ResponseText));

            m_percentage++;
            m_main_thread.ReportProgress(0);
        }
        private void m_listen_thread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker w = (BackgroundWorker)sender;

            try
            {

                UdpClient c = new UdpClient();
                // Address reuse must be allowed before Bind, because the send sockets later bind
                // the same port on each interface address while this socket holds it on all
                // addresses.
                c.ExclusiveAddressUse = false;

                c.EnableBroadcast = true;
                IPEndPoint remoteEp = new IPEndPoint(IPAddress.Any, 0);
                IPEndPoint localEp = new IPEndPoint(IPAddress.Any, PRIROZA_FOAM_PORT);
                c.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                c.ExclusiveAddressUse = false;

                c.Client.Bind(localEp);
                c.Client.ReceiveBufferSize = 65536;
                c.Client.DontFragment = true;
                // A 10 ms receive timeout makes Receive throw when idle, which the inner catch
                // swallows, so the loop checks for cancellation about that often.
                c.Client.ReceiveTimeout = 10;
                c.Client.Ttl = 32;

                while (true)
                {
                    try
                    {
                        if (w.CancellationPending)
                        {
                            break;
                        }

                        Byte[] receiveBytes = new Byte[1024];
                        receiveBytes = c.Receive(ref remoteEp);
                        ListenThreadInfo nfo = new ListenThreadInfo(Encoding.ASCII.GetString(receiveBytes), remoteEp.Address.ToString());

                        m_listen_thread_ProgressChanged(w, new ProgressChangedEventArgs(0, nfo));
                    }
                    catch
                    {
                    }

                }
                // Reached only after cancellation; if the socket cannot be set up or bound, the
                // loop is skipped and the worker ends with no replies received.
                c.Close();
            }
            catch (Exception)
            {
            }
        }

        private byte[] String2Byte(string Text)
        {
            return (new ASCIIEncoding()).GetBytes(Text);
        }

        private void StartListen()
        {
            // RunWorkerAsync throws while the listener is still busy, which is why a search ends
            // with StopListen before the next search can start it.
            m_listen_thread.RunWorkerAsync();
        }

        private void StopListen()
        {
            // CancelAsync only sets the flag; the loop waits until the listener has seen it, which
            // happens within its 10 ms receive timeout.
            m_listen_thread.CancelAsync();
            while (m_listen_thread.IsBusy)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
        }

        private string GetBoxId(string IdString)
        {
            if (IdString == null)
            {
                return "";
            }

            if (IdString.Length == 5)
                return IdString;

            if (IdString.Contains("OMCA") && IdString.Length >= 10)
                return IdString.Substring(5, 5);

            return "";
        }

        private string CreateCommand(string BoxId, string CommandText, string SessionId)
        {
            return string.Format("OMCC {0}{1}C{2:D3}{3}", BoxId, SessionId, CommandText.Length, CommandText);
        }

        public void StartBoxFinding()
        {
            // A running search is asked to stop and then waited for, since RunWorkerAsync throws
            // while the worker is busy; DoEvents lets a UI caller process the posted completion
            // that clears IsBusy.
            if (m_main_thread.IsBusy)
            {
                m_main_thread.CancelAsync();
            }

            while (m_main_thread.IsBusy)
            {
                Thread.Sleep(2);
                Application.DoEvents();
            }

            m_main_thread.RunWorkerAsync();
        }

        private bool SendFindCommand()
        {
            // A fixed literal broadcast on every interface; the result passed back is
            // SendCommand's.
            return SendCommand("OMCC 00000markF000");
        }

        /// <summary>
        /// Broadcasts from each interface's IPv4 address, so boxes on every attached network are
        /// reached. It always returns true. All the commands go through one socket per interface:
        /// bound to the port but not yet connected, a socket takes the boxes' replies to that
        /// address from the listener, so a reply that came while a later command's socket was
        /// being set up was lost.
        /// </summary>
        private bool SendCommand(params string[] Commands)
        {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties adapterProperties = n.GetIPProperties();
                try
                {
                    IPAddress source = null;

                    // The last IPv4 unicast address listed for the interface is used; interfaces
                    // without one, or whose chosen address is the loopback one, are skipped.
                    foreach (IPAddressInformation add in adapterProperties.UnicastAddresses)
                    {
                        if (add.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            source = add.Address;
                        }
                    }
                    if (source == null)
                    {
                        continue;
                    }
                    if (source.ToString() == "127.0.0.1")
                    {
                        continue;
                    }



                    // The destination comes from the BroadcastAddress setting; a value that does
                    // not parse throws here, and the catch then skips this interface and so every
                    // interface.
                    IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.BroadcastAddress), PRIROZA_FOAM_PORT);
                    IPEndPoint localEP = new IPEndPoint(source, PRIROZA_FOAM_PORT);

                    using (UdpClient b = new UdpClient())
                    {
                        b.EnableBroadcast = true;
                        b.ExclusiveAddressUse = false;

                        b.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        b.ExclusiveAddressUse = false;
                        // ReuseAddress, set before Bind, lets this socket share the port with the
                        // listener bound on all addresses.
                        b.Client.Bind(localEP);

                        // Connect fixes the destination so Send needs no endpoint; any failure in
                        // this block abandons the remaining commands for this interface only.
                        b.Connect(remoteEP);
                        foreach (string Command in Commands)
                        {
                            byte[] CommandBytes = String2Byte(Command);
                            b.Send(CommandBytes, CommandBytes.Length);
                        }
                    }
                }
                catch
                {
                }
            }
            return true;
        }

        public int ProgressPercentage
        {
            get
            {
                return m_percentage;
            }
        }

        public BoxItems Items
        {
            get
            {
                return m_items;
            }
        }
    }

    /// <summary>
    /// Maximum is five replies per box found, and Percentage is the number of replies merged so
    /// far.
    /// </summary>
    public class BoxFindingEventArgs : EventArgs
    {
        public int Maximum;
        public int Percentage;
    }
}
