/*
 * Discovers devices over multicast DNS. BonjourBrowser sends a query from every multicast-capable
 * IPv4 adapter and runs a BackgroundWorker that receives the replies. Each reply packet becomes a
 * _dNSService, which splits it into _dNSRecord objects. BonjourEntry then folds those records into
 * one device: name, FQDN, IP address and info text. Valid entries collect in Entries, and overall
 * progress is forwarded to the caller's worker as a percentage.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;


namespace OMBonjour {
	/// <summary>
	/// Parses one resource record starting at a byte offset in a whole DNS packet. The whole packet
	/// is kept so that compressed name pointers can be followed; Length tells the caller how far to
	/// advance to the next record.
	/// </summary>
	class _dNSRecord {

		/// <summary>
		/// Pairs a decoded name with the packet offset just after it, so Decode can continue
		/// reading fields from there.
		/// </summary>
		private class _dnsNameInfo {
			public void Clear()
			{
				m_data = "";
				m_pos = 0;
			}
			private int m_pos;
			private string m_data = "";

			public _dnsNameInfo() {
				
			}

			public _dnsNameInfo(int Position, string Data) {
				m_pos = Position;
				m_data = Data;
			}

			public string Data {
				get {
					return m_data;
				}
				set {
					m_data = value;
				}
			}
			 
			public int EndPosition {
				get {
					return m_pos;
				}
				set {
					m_pos = value;
				}
			}
		}
		

		
		/// <summary>
		/// Parses a record that begins at offset 0 of the array.
		/// </summary>
		public _dNSRecord(byte[] Data) {
			m_data = Data;
			Decode();
		}

		public _dNSRecord(byte[] Data, int Position) {
			m_data = Data;
			m_pos = Position;
			Decode();
		}

		/// <summary>
		/// Reads length-prefixed labels from StartPosition and joins them with dots. A compression
		/// pointer ends the name, and the returned position is then two bytes past the pointer.
		/// </summary>
		private _dnsNameInfo GetNameString(int StartPosition) {
			UTF8Encoding u = new UTF8Encoding();

			int i=1;
			int pos = StartPosition;
			string s="";
			
			while (i>0)  {
				i= m_data[pos];
				pos++;
				if (i>0) {
					// The top two bits set mark a pointer; its low 14 bits give an earlier offset
					// whose name is appended.
					if ((i&0xC0)==0xC0) {
						i=0;
						int jumpPos = GetBigEndianWord(m_data, pos-1);
						pos++;
						string jumpString = GetCompressedName(jumpPos);
						if (jumpString.Length>0) {
							if (s.Length>0) s+="."; 
							s+=jumpString;
						}
					}
					else {
						if (s.Length>0) s+="."; 
						s+=u.GetString(m_data, pos, i);
						pos+=i; 
						// Stops when the last byte of the label just read is zero and drops that
						// final character from the string.
						if (m_data[pos-1]==0) {

							// DNS-Record gefunden
							// Letztes Zeichen löschen
							int n=s.Length; s=s.Substring(0, n-1);
							break;
						}
					}
				}
			}

			return new _dnsNameInfo(pos, s);
		}

		/// <summary>
		/// Follows a compression pointer and returns the name found there. Nested pointers are
		/// followed, but no end position is reported, because the caller resumes after its own
		/// pointer.
		/// </summary>
		private string GetCompressedName(int Offset) {
			UTF8Encoding u = new UTF8Encoding();
			int i=1;
			int pos = Offset;
			string s="";
			// Keeps only the 14 offset bits; for example, pointer word 0xC00C gives offset 12.
			pos = pos & 0x3FFF;
			int segmentStart = pos;
			
			while (i>0)  {
				i= m_data[pos];
				pos++;
				if (i>0) {
					if ((i&0xC0)==0xC0) {
						// Compression pointers must refer to an earlier part of the packet
						int jumpPos = GetBigEndianWord(m_data, pos-1) & 0x3FFF;
						// Requiring every pointer to move backwards guarantees that a chain of
						// pointers ends instead of looping.
						if (jumpPos >= segmentStart) throw new FormatException("Invalid DNS name pointer.");
						segmentStart = jumpPos;
						pos = jumpPos;
					}
					else {
						if (s.Length>0) s+="."; 
						s+=u.GetString(m_data, pos, i);
						pos+=i; 
					}
				}
			}

			return s;
		}

		/// <summary>
		/// Reads the name, type and class, then the type-specific fields. It sets m_Length to the
		/// record's total byte size. Any exception, such as reading past the array, only sets
		/// m_error.
		/// </summary>
		private void Decode() {
			UTF8Encoding u = new UTF8Encoding();
			int questionLength = 0xFF;
			int pos = m_pos;
			bool isTCP = false;
			string hexString = u.GetString(m_data, pos, m_data.Length-pos);

			try {
				_dnsNameInfo ni = GetNameString(pos);
				m_Record_Name = ni.Data;
				// If the name occupied more than four bytes, six further bytes are skipped before
				// the type field.
				if (ni.EndPosition>pos+4) isTCP=true;
				pos = ni.EndPosition;
				if (isTCP) pos+=6;

				// Maps standard DNS type codes; any other code leaves m_Record_Type at its
				// default, dnsRecordType_unknown.
				ushort type = GetBigEndianWord(m_data, pos);	
				pos+=2;

				switch (type) {
					case 12: m_Record_Type = dnsRecordType.dnsRecordType_PTR; break;
					case 1: m_Record_Type = dnsRecordType.dnsRecordType_A;  break;
					case 16: m_Record_Type = dnsRecordType.dnsRecordType_TXT;  break;
					case 33: m_Record_Type = dnsRecordType.dnsRecordType_SRV;  break;
					case 255: m_Record_Type = dnsRecordType.dnsRecordType_ANY;  break;
				}
				
				ushort recordClass = GetBigEndianWord(m_data, pos);
				
				pos+=2;

				if (ni!=null) 
					ni.Clear();

				
				// Is this a SRV
				if (m_Record_Type == dnsRecordType.dnsRecordType_SRV) {
					// Skips the 4-byte TTL; the next word is the data length used to find where
					// the record ends.
					GetBigEndianDWord(m_data, pos);				
					pos+=4;

					questionLength = GetBigEndianWord(m_data, pos);
					pos+=2;
					int questionEndPos = pos+questionLength;

					// Skips the two words before the port in the SRV data: priority and weight.
					GetBigEndianWord(m_data, pos);
					pos+=2;
					GetBigEndianWord(m_data, pos);
					pos+=2;
            
					m_Record_Port = GetBigEndianWord(m_data, pos);
					pos+=2;

					// nameString extrahieren
					ni = GetNameString(pos);
					m_Value = ni.Data;

					// Length runs from the record's first byte to the end of its data, so the
					// target name's own parsing does not affect it.
					m_Length = questionEndPos - m_pos;
				} 
				else if (m_Record_Type == dnsRecordType.dnsRecordType_A)  {
					GetBigEndianDWord(m_data, pos);				
					pos+=4;
					questionLength = GetBigEndianWord(m_data, pos);
					pos+=2;
            
					string ip = "";
					int questionEndPos = pos+questionLength;
							// Prints each of the four address bytes in decimal and joins them with
							// dots.
							ip += m_data[pos]; pos++;
							ip += "."; 
							ip += m_data[pos]; pos++;		
							ip += "."; 
							ip += m_data[pos]; pos++;		
							ip += "."; 
							ip += m_data[pos]; pos++;		
					m_Value = ip;
					
					m_Length = questionEndPos - m_pos;
				}
				else if (m_Record_Type == dnsRecordType.dnsRecordType_PTR)  {
					GetBigEndianDWord(m_data, pos);				
					pos+=4;
					questionLength = GetBigEndianWord(m_data, pos);
					pos+=2;
            
					int questionEndPos = pos+questionLength;
					ni = GetNameString(pos);
					m_Value = ni.Data;					
					
					m_Length = questionEndPos - m_pos;

				} 
				else if (m_Record_Type == dnsRecordType.dnsRecordType_TXT)  {
					GetBigEndianDWord(m_data, pos);				
					pos+=4;
					questionLength = GetBigEndianWord(m_data, pos);
					pos+=2;
            
					int questionEndPos = pos+questionLength;
					
					// nameString extrahieren
					ni = GetNameString(pos);
					m_Value = ni.Data;
					m_Length = questionEndPos - m_pos;

				} 
				else if (m_Record_Type == dnsRecordType.dnsRecordType_ANY)  {

					// Einfach größenmässig erfassenm wegwerfen
					m_Length = pos - m_pos;
				}
				else  {
					// Reached only for type codes not mapped above; the data is skipped using its
					// declared length.
					GetBigEndianDWord(m_data, pos);				
					pos+=4;
					questionLength = GetBigEndianWord(m_data, pos);	pos+=2;
					if (m_Record_Type != dnsRecordType.dnsRecordType_unknown) m_Value = u.GetString(m_data, pos, questionLength);
					pos+=questionLength;
					m_Length = pos - m_pos;

				}
			} 
			catch {
				// The caller checks ParserError and stops parsing the packet.
				m_error = true;
			}
		}

		public bool ParserError {
			get {
				return m_error;
			}
		}

		/// <summary>
		/// Builds a little-endian pair for BitConverter; on a little-endian host, bytes 0x00 0x21
		/// give 33.
		/// </summary>
		private ushort GetBigEndianWord(byte[] Data, int Position) {
			byte[] w = new byte[2] {0, Data[Position]};
			w[0] = Data[Position+1];
			return BitConverter.ToUInt16(w,0);
		}
		
		/// <summary>
		/// Reverses four bytes in the same way, so 00 00 00 78 read as 120 on a little-endian host.
		/// </summary>
		private uint GetBigEndianDWord(byte[] Data, int Position) {
			byte[] w = new byte[4] { 0,0,0, Data[Position]};
			w[2] = Data[Position+1];
			w[1] = Data[Position+2];
			w[0] = Data[Position+3];
			return BitConverter.ToUInt32(w,0);
		}

		public string Record_Name {
			get {
				return m_Record_Name;
			}
		}

		public dnsRecordType Record_Type {
			get {
				return m_Record_Type;
			}
		}

		public int Record_Port {
			get {
				return m_Record_Port;
			}
		}

		public string Value {
			get {
				return m_Value;
			}
		}
		
		public int Length {
			get {
				return m_Length;
			}
		}
	
		private byte[] m_data;
		private string m_Record_Name = "";
		private dnsRecordType m_Record_Type;
		private int m_Record_Port;
		private string m_Value = "";
		private int m_Length;
		private int m_pos;
		private bool m_error;
	}

	/// <summary>
	/// Typed list of records in packet order.
	/// </summary>
	class _dNSRecords : System.Collections.CollectionBase {
		public _dNSRecord this[int index] {
			get {
				return (_dNSRecord) List[index];
			}
			set {
				List[index] = value;
			}
		}
	
		public int Add(_dNSRecord item) {
			return List.Add(item);
		} 
		 
		public int IndexOf(_dNSRecord item) {
			return List.IndexOf(item);
		} 
		 
		public void Insert(int index, _dNSRecord item) {
			List.Insert(index, item);
		} 
		 
		public void Remove(_dNSRecord item) {
			List.Remove(item);
		} 
		 
		public bool Contains(_dNSRecord item) {
			return List.Contains(item);
		}

	}

	/// <summary>
	/// Splits a received packet into records and parses them when it is constructed.
	/// </summary>
	class _dNSService	{
		public _dNSService(byte[] data) {
			m_records = new _dNSRecords();
			m_data=data;
			Decode();
		}

		private void Decode() {
			UTF8Encoding u = new UTF8Encoding();
			// Records start after the fixed 12-byte DNS header.
			int pos = 12;
			string test = u.GetString(m_data);
		
			do {
				_dNSRecord rec = new _dNSRecord(m_data, pos);
				if (rec.ParserError) break;
				if (rec.Record_Type == dnsRecordType.dnsRecordType_TXT) {
					string name = rec.Record_Name;
					string info = rec.Value;
				}
				m_records.Add(rec);
				// Each record's Length moves the cursor to the next record. Parsing ends at the
				// end of the data or at the first record that fails.
				pos+=rec.Length;

			} while (pos<m_data.Length);

			
		}

		public _dNSRecords Records {
			get {
				return m_records;
			}
		}

		public byte[] Data {
			get {
				return m_data;
			}
		}

		private byte[] m_data;
		private _dNSRecords m_records;
	}

	public enum dnsRecordType {
		dnsRecordType_unknown,
		dnsRecordType_PTR,   // ptr
		dnsRecordType_A,
		dnsRecordType_TXT, // TXT
		dnsRecordType_SRV,
		dnsRecordType_ANY
	}


	/// <summary>
	/// Builds one device description from the records of a single reply packet.
	/// </summary>
	class BonjourEntry {
		public BonjourEntry() {}

		public BonjourEntry(_dNSRecords ReceivedRecords, string Filter) {
			// A reply with at most one record leaves every field empty, so the entry is invalid.
			if (ReceivedRecords.Count>1) {

				foreach (_dNSRecord r in ReceivedRecords) {
					if (r.Record_Type == dnsRecordType.dnsRecordType_PTR) {
						if (r.Record_Name.Contains(Filter)) {
							m_FQDN = r.Value;
							// Only PTR records whose name contains Filter are used. With a value
							// of "Box1." + Filter, the result is "Box1"; if several records match,
							// the last one wins.
							m_FQDN = m_FQDN.Replace("." + Filter, "");
						}
					}
				} // foreach

				foreach (_dNSRecord r in ReceivedRecords) {
					if (r.Record_Type == dnsRecordType.dnsRecordType_A) {
						m_DNS_Name = r.Record_Name;
						// delete .local from name
						m_DNS_Name = m_DNS_Name.Substring(0, m_DNS_Name.Length-".local".Length);
						m_IPAddress = r.Value;
					}
				} // foreach

				foreach (_dNSRecord r in ReceivedRecords) {
					if (r.Record_Type == dnsRecordType.dnsRecordType_TXT) {
						m_Info = r.Value;
					}
				} // foreach

			} // if
			// An entry is valid only when the PTR, A and name data all produced non-empty strings.
			if ((m_FQDN.Length > 0) && (m_IPAddress.Length > 0) && (m_DNS_Name.Length > 0)) m_valid = true; else m_valid = false;
		} // BonjourEntry

		public string FQDN {
			get { return m_FQDN; }
			set { m_FQDN = value; }
		}

		public string IPAddress {
			get { return m_IPAddress; }
			set { m_IPAddress = value; }
		}

		public string DNSName {
			get { return m_DNS_Name; }
			// Only the setter uppercases; names set by the constructor keep their case.
			set { m_DNS_Name = value.ToUpper(); }
		}

		public string Info {
			get { return m_Info; }
			set { m_Info = value; }
		}

		public override string ToString() {
			return String.Format("{0} ({1})", m_DNS_Name, m_FQDN);
		}

		public bool IsValid {
			get { return m_valid; }
		}

		private string m_DNS_Name = "";
		private string m_FQDN = "";
		private string m_IPAddress = "";
		private string m_Info = "";
		private bool m_valid = true;

	} // class BonjourEntry



	class BonjourEntries : System.Collections.CollectionBase {
		public BonjourEntry this[int index] {
			get {
				return (BonjourEntry) List[index];
			}
			set {
				List[index] = value;
			}
		}
	
		public int Add(BonjourEntry item) {
			return List.Add(item);
		} 
		 
		public int IndexOf(BonjourEntry item) {
			return List.IndexOf(item);
		} 
		 
		public void Insert(int index, BonjourEntry item) {
			List.Insert(index, item);
		} 
		 
		public void Remove(BonjourEntry item) {
			List.Remove(item);
		} 
		 
		public bool Contains(BonjourEntry item) {
			return List.Contains(item);
		}
	}



	/// <summary>
	/// Carries the caller's worker and the query string into the listener's DoWork through
	/// RunWorkerAsync.
	/// </summary>
	class ReceiveState {
		public ReceiveState() {
			m_worker = null;
			m_query = "";
		}

		public ReceiveState(BackgroundWorker ExternalThread, string Query) {
			m_worker = ExternalThread;
			m_query = Query;
		}

		public BackgroundWorker ExternalThread {
			get {
				return m_worker;
			}
			set {
				m_worker = value;
			}
		}
		
		public string Query {
			get {
				return m_query;
			}
			set {
				m_query = value;
			}
		}

		private BackgroundWorker m_worker;
		private string m_query = "";
	}


	/// <summary>
	/// Runs one send-and-listen cycle per adapter, one after another. The shared m_listen_thread
	/// must be idle before each cycle starts, and m_listen_ready hands readiness from the listener
	/// to the sender.
	/// </summary>
	class BonjourBrowser {
		const string PRIROZA_CAST = "_fmsctrl_priroza._tcp.local";
		const string PRIROZA_CAST2 = "_workstation._tcp.";
		const string IP_CAST_ADDR = "224.0.0.251";
		const int BONJOUR_PORT = 5353;
		const int REC_MAX_ITERATOR = 25;
		int LOCAL_PORT;
	
		public BonjourBrowser() {
			m_entries = new BonjourEntries();
			
			// Temporary listening port
			TcpListener t = new TcpListener(IPAddress.Loopback, 0);
			t.Start();
			// Port 0 lets the system pick a free TCP port; its number is then reused for both UDP
			// sockets.
			LOCAL_PORT = ((IPEndPoint)t.LocalEndpoint).Port;
			t.Stop();

			// Co-Thread. Er empfängt eine ggf. zurück kommende Nachricht und signalisiert (ReportProgress), dass Multicast Receiver aktiv wurde.
			m_listen_thread = new BackgroundWorker();
			m_listen_thread.WorkerReportsProgress = true;
			m_listen_thread.WorkerSupportsCancellation = true;
			m_listen_thread.ProgressChanged += new ProgressChangedEventHandler(m_listen_thread_ProgressChanged);
			m_listen_thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_listen_thread_RunWorkerCompleted);
			m_listen_thread.DoWork += new DoWorkEventHandler(m_listen_thread_DoWork);
		}

		public void StartPrirozaBoxBrowserMulticast(BackgroundWorker WorkerThread) {
			StartBrowserMulticast(PRIROZA_CAST2, WorkerThread);
		}

		public void StartPrirozaBrowserMulticast(BackgroundWorker WorkerThread) {
			StartBrowserMulticast(PRIROZA_CAST, WorkerThread);
		}

		public void StartBrowserMulticast(string Query, BackgroundWorker WorkerThread) {
			System.Net.NetworkInformation.NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

			m_percentage = 0;
			int num_mcast = 0;

			m_query = Query;
			m_external_thread = WorkerThread;
			
			// Caclulate 100 percent
			foreach (System.Net.NetworkInformation.NetworkInterface adapter in networkInterfaces) {
				// The maximum is 25 progress steps per multicast adapter, for example 50 with two
				// adapters.
				if  (adapter.SupportsMulticast)  {
					num_mcast++;
					m_percentage_max = num_mcast * REC_MAX_ITERATOR;
				}
			}

			foreach (System.Net.NetworkInformation.NetworkInterface adapter in networkInterfaces)  {
				if (adapter.SupportsMulticast) {

					System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
					UdpClient m_mcast = null;
					
					try {
						IPAddress localIp = null;

						// Auf unserer lokalen IP lauschen
						foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addr in adapterProperties.UnicastAddresses) {
							// If an adapter has several IPv4 addresses, the last one listed is
							// used.
							if (addr.Address.AddressFamily == AddressFamily.InterNetwork) {
								localIp = addr.Address;
							}
						}

						// An adapter without IPv4 is skipped before a listener is started for it.
						if (localIp == null) continue;

						// 	Launch the listening Co-Thread. It generates a ProgessChanged-Event
						//	after every packet it receives. This way, we can retrieve the 
						//	information of every responding device.

						StartMulticastListen();

						// 	These are the corresponding multicast send settings
						//	which we need to send the service request:
						//  -------------------------------------------------------------
						//	Bonjour		Dest-Port	= 5353
						//	Bonjour		IP			= 224.0.0.251
						//  -------------------------------------------------------------

						m_mcast = new UdpClient();
						m_mcast.ExclusiveAddressUse = false;
						IPEndPoint CastEP = new IPEndPoint(IPAddress.Parse(IP_CAST_ADDR), BONJOUR_PORT);
						IPEndPoint LocIPEP = new IPEndPoint(localIp, LOCAL_PORT);
						m_mcast.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
						m_mcast.ExclusiveAddressUse = false;
						m_mcast.Client.Bind(LocIPEP);
						// The sender binds to the same local port as the listener, which
						// ReuseAddress allows, so replies sent to the source port reach the
						// listener.
						m_mcast.JoinMulticastGroup(IPAddress.Parse(IP_CAST_ADDR), 32);
						m_mcast.Connect(CastEP);

						_dnsDomainNameQuery q = new _dnsDomainNameQuery(Query);
						byte[] data = q.GetData();

						//  Wait until the listener is ready, or has ended without getting ready
						while (!MulticastListenerReady && m_listen_thread.IsBusy) {
							// m_listen_ready is set in ProgressChanged, which is delivered through
							// the starting thread's message loop. DoEvents lets it arrive.
							System.Threading.Thread.Sleep(REC_MAX_ITERATOR);
							Application.DoEvents();
						} 

						//	now we send the service request as multicast packet in order for all
						//	listening systems to receive it
						m_mcast.Send(data, data.Length);
						// The query is sent only after the listener is ready, so early replies are
						// not lost.
						m_mcast.Close();

						//	wait for the listening socket to finish
						StopMulticastListen();
					}
					catch (SocketException se) {
						// A socket error for one adapter is shown, and the loop continues with the
						// next adapter.
						if (m_mcast != null) m_mcast.Close();
						StopMulticastListen();
						MessageBox.Show(se.Message, "Error");
					}

				}
			}
		}

		/// <summary>
		/// RunWorkerAsync throws if the worker is still busy, which is why StopMulticastListen
		/// waits until it has ended.
		/// </summary>
		private void StartMulticastListen() {
			ReceiveState r = new ReceiveState(m_external_thread, m_query);
			m_listen_thread.RunWorkerAsync(r);
		}

		private bool MulticastListenerReady{
			get {
				return m_listen_ready;
			}
		}
		
		private void StopMulticastListen() {
			// Listener beenden
			System.Threading.Thread.Sleep(500);
			// The half-second pause gives replies time to arrive before cancellation is requested.
			m_listen_thread.CancelAsync();
			// Pumps messages, so a listener started from a thread with a window message loop can report its end.
			while (m_listen_thread.IsBusy) { System.Threading.Thread.Sleep(100); Application.DoEvents(); }
			// Reset so the next adapter's cycle waits for its own listener.
			m_listen_ready = false;

		}

		/// <summary>
		/// Receives up to 25 packets and passes each one to ProgressChanged. It ends on
		/// cancellation, after more than three failed receives, or when iterations run out.
		/// </summary>
		private void m_listen_thread_DoWork(object sender, DoWorkEventArgs e) {
			BackgroundWorker worker = (BackgroundWorker)sender;

			BackgroundWorker MainFormThread = ((ReceiveState)e.Argument).ExternalThread;
			string query = ((ReceiveState)e.Argument).Query;

			
			UdpClient _mcast_receiver = null;
			try {
				_mcast_receiver = new UdpClient();
				_mcast_receiver.ExclusiveAddressUse = false;
				IPEndPoint CastEP = new IPEndPoint(IPAddress.Any, BONJOUR_PORT);
				IPEndPoint LocIPEP = new IPEndPoint(IPAddress.Any, LOCAL_PORT);
				_mcast_receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				_mcast_receiver.ExclusiveAddressUse = false;
				// Listens on all interfaces at the same local port the sender used.
				_mcast_receiver.Client.Bind(LocIPEP);
				_mcast_receiver.JoinMulticastGroup(IPAddress.Parse(IP_CAST_ADDR), 32);
				_mcast_receiver.Client.ReceiveBufferSize = 8192;
				_mcast_receiver.Client.DontFragment = true;
				// A 10 ms timeout makes Receive throw when nothing arrives; each of these throws
				// counts toward exc_count.
				_mcast_receiver.Client.ReceiveTimeout = 10;
				_mcast_receiver.Client.Ttl = 32;

				BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Listen Thread: Listening socket opened.");

				int exc_count = 0;

				for (int n=0;n<REC_MAX_ITERATOR;n++) {
					// The progress report without data at the second iteration is what marks the
					// listener ready.
					if (n == 1) {
						// Listener ist bereit - also sofort alle Geräte aufnehmen, die sich 
						// zwischenzeitlich überall melden werden...
						
						// all registered responders send a response packet on our request
						worker.ReportProgress(0);
					}

					try {

						// Four failed receives, for example four timeouts, end the loop at the
						// next check.
						if ((worker.CancellationPending) || (exc_count >3)) break;

						byte[] Receive_Data = new byte[1024];
						Receive_Data = _mcast_receiver.Receive(ref CastEP);
						worker.ReportProgress(1, Receive_Data);

					} 
					catch (Exception E) {
						exc_count++;
						BrareMex.DirectoryService.Configuration.Common.CsLog.Log(E.Message);
					}
				} // for n
			
				_mcast_receiver.Close();
				BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Listen Thread: Listening socket closed.");

			}
			catch (Exception E) {
				if (_mcast_receiver != null) _mcast_receiver.Close();
				BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Listen Thread: Closed after exception.");
				BrareMex.DirectoryService.Configuration.Common.CsLog.Log(E.Message);
			}
		}


		private void m_listen_thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
		}

		/// <summary>
		/// Every report, with or without data, advances the progress count. Only reports carrying a
		/// packet are parsed into entries.
		/// </summary>
		private void m_listen_thread_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			byte[] data = (byte[])e.UserState;
			// The first report from the listener releases the wait in StartBrowserMulticast.
			m_listen_ready = true;

			m_percentage ++;

			if (data != null) {
				_dNSService s = new _dNSService(data);
				BonjourEntry b = new BonjourEntry(s.Records, m_query);
				
				
				if (b.IsValid) 
					m_entries.Add(b);
			}
			try {
				if (m_external_thread!= null) {
					// With two adapters (max 50), the 10th report sends 20 percent; exceptions
					// from the caller's worker are only logged.
					m_external_thread.ReportProgress(100 * m_percentage / m_percentage_max);
				}
			}
			catch (Exception E) {
				BrareMex.DirectoryService.Configuration.Common.CsLog.Log("ReceiveBrowserCastThread: " + E.Message);
			}
		
		}

		byte[] StringToByteArray(string str) {
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			return enc.GetBytes(str);
		}

		/// <summary>
		/// Collects valid entries from every run; the list is never cleared here.
		/// </summary>
		public BonjourEntries Entries {
			get {
				return m_entries;
			}
		}

		private int m_percentage;
		private int m_percentage_max;

		private BonjourEntries m_entries;

		private BackgroundWorker m_listen_thread;
		private BackgroundWorker m_external_thread;
		private bool m_listen_ready;
		private string m_query="";
	}



}
