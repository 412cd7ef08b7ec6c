using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using CustomFunctions;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Threading;


namespace SlimServer
{
	/// <summary>
    ///  A Slimserver API.
    /// </summary>
	/// <remarks>Version 1.0.5.3</remarks>

	public class SlimServerAPI
	{
		// http://wiki.slimdevices.com/index.php/TelnetControl

		// constructor function
		public SlimServerAPI(string _host, int _port)
		{
			// Both the constructor and setEndPoint overwrite host, so after construction host may
			// hold a resolved IPv4 text rather than the name the caller gave.
			host = _host;
			port = _port;

			LogDebug.WriteLine("SLIMSERVERAPI {0} {1}", new object[] { _host, _port });

			// Ping to see how much time it takes

			if (host.ToLower() != "localhost")
				if (Char.IsLetter(host, 0))
				{

					// 1.0.5.3 - caching host - Ping takes 10 seconds or MORE!!!!!!
					if (lastHost == host && lastIP != "")
					{
						// lastHost and lastIP are static, so the cache is shared by every instance
						// and only the most recent name is remembered.
						host = lastIP;
					}
					else
					{
						// A failed ping is swallowed here, and host keeps the original name so
						// that setEndPoint can still try a DNS lookup.
						try
						{
							LogDebug.WriteLine("Ping {0} at {1}", new object[] { host, DateTime.Now.ToLongTimeString() });
							Ping p = new Ping();
							// The timeout is 10000 ms, so an unreachable name can block the
							// constructor for about ten seconds before falling through.
							PingReply reply = p.Send(host, 10000);
							p.Dispose();

							LogDebug.WriteLine(". {0}", new object[] { reply.Status });
							// Thrown only to jump into the empty catch below, which leaves
							// lastHost and lastIP unchanged.
							if (reply.Status != IPStatus.Success) throw new Exception("Cannot ping " + host);
							lastHost = host;

							// 1.0.5.3 - no point to send hostname to dns lookup again!!!
							host = reply.Address.ToString();
							// The reply address is cached only after a successful ping, so a later
							// instance built with the same name skips the ping.
							lastIP = host;
						}
						catch (Exception)
						{
						}
					}
				}


			prntDebug("SSAPI start", 1);
			// The return value is ignored, so a bad host or port leaves ep null, and the later
			// Connect then fails inside its own catch.
			setEndPoint(host, port);
			
			prntDebug("SSAPI end", 1);
		}

		// members

		

		public String currentPlayer
		{
			get { return _currentPlayer; }
			set { _currentPlayer = value; }
		}

		public bool setEndPoint(string _host, int _port)
		{
			try
			{

				prntDebug("sEP " + _host + "," + _port, 1);

				// Any port from 1 to 65536 is accepted here, and IPEndPoint rejects 65536 in the
				// inner catch, which also returns false.
				if (_port < 1 || _port > 65536) 
					return false;

				host = _host;
				port = _port;
				IPAddress address=null;
				IPAddress[] addresses=Dns.GetHostAddresses(_host);
				foreach(IPAddress candidate in addresses)
				{
					// The loop keeps the last IPv4 address in the list, not the first, and IPv6
					// entries are skipped because sock is created as InterNetwork.
					if (candidate.AddressFamily == AddressFamily.InterNetwork) //ipv4
					{
						address=candidate;
						prntDebug("addr="+address.ToString(), 1);
					}
				}
				if (address==null)
				{
					//host is already an ip address?
					try
					{
						// This is reached only when DNS produced no IPv4 entry. If
						// GetHostAddresses throws, the outer catch returns false before this
						// point.
						address=IPAddress.Parse(_host);
					}
					catch {}
				}
				if (address==null) 
					return false;

				prntDebug("ip="+address.ToString(), 1);
				try
				{
					this.ep = new IPEndPoint(address, _port);
					prntDebug("ep=" + ep.ToString(), 1);

				}
				catch (Exception exp)
				{
					prntDebug("ex:" + exp.Message, 1);
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				prntDebug("ex:" + exp.Message, 1);
				return false;
			}
		}
		

		/// <summary>
		/// Print debug messages (if application allows)
		/// </summary>
		/// <param name="msg">Message to print</param>
		/// <param name="lvl">Level on which the application is allowing debug messages</param>
		private void prntDebug(string msg, int lvl)
		{
			// debugLevel is static, so raising it affects logging for every instance at once.
			if (debugLevel >= lvl)
				LogDebug.WriteLine("SS:" + msg);
		}

		/// <summary>
		/// A threaded function running the Connect sub (to avoid freeze of the application if slimserver is not started)
		/// </summary>

		private bool Connect()
		{
			prntDebug("TELNET CONNECTION SUBTHREAD", 2);

			try
			{
				prntDebug("socket connection " + ep.ToString(), 2);
				// This runs on a worker thread started by the public Connect, which stops waiting
				// after timeoutMsecs. A closed socket cannot connect again, so each connection
				// gets a new one.
				sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
				sock.Connect(ep);
			}
			catch (Exception exp)
			{
				prntDebug("connex:" + exp.Message, 1);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Connecting to slimserver
		/// </summary>
		/// <param name="secUser">username (empty if no auth)</param>
		/// <param name="secPass">password</param>
		/// <returns>valid or not</returns>

		public bool Connect(string secUser, string secPass)
		{
			// there is a chance that it won't connect for a certain time to the
			// server - so this solves the freeze!
			bool connected = true;

			try
			{

				prntDebug("Connect", 2);

				_secUser = secUser;
				_secPass = secPass;

				// The lambda writes the captured local connected, and the calling thread reads it
				// after Join.
				ThreadStart job = delegate
				{
					connected = Connect();
					prntDebug(". connected " + connected.ToString(), 2);
				};
				Thread t = new Thread(job);
				t.Start();

				// 1.0.5.1 is Slimserver not found, exit
				bool success = t.Join(timeoutMsecs);

				if (!success)
				{
					connected = false;
					prntDebug(". abort", 2);
					t.Abort();
				}

				
				

				// Login is attempted only when a user name is given. An empty name means no
				// authentication is done.
				if (secUser != "")
				{
					if (connected)
					{
						// SendRaw is used so the login reply is not rewritten by Send's echo
						// stripping. The check expects the echoed password to end in six
						// asterisks.
						string loginReply = SendRaw("login " + secUser + " " + secPass);
						string ver = Send("version ?");
						// A false return here skips the LostConnection update below, so the flag
						// keeps its previous value after a failed login.
						if (!loginReply.EndsWith("******") || ver=="")
						{
							return false;
						}
					}
				}

			}
			catch (Exception exp)
			{
				prntDebug("Connectex: " + exp.Message, 1);
				connected = false;
			}

			prntDebug(". connected " + connected.ToString(),2);
			// Callers use this flag to poll for reconnection.
			LostConnection = (!connected);
			return (connected);
		}


		/// <summary>
		/// Reconnecting to slimserver
		/// </summary>

		private void ReConnect()
		{
			prntDebug("ReConnect:",2);


			// 1.0.5.1
			Disconnect();
			// Connect may itself call Send, and a socket error there would call ReConnect again,
			// so these calls can recurse while the server keeps failing.
			bool rc = false;
			try
			{
				rc = Connect(_secUser, _secPass);
			}
			catch (Exception exp)
			{
				prntDebug("reconnectex(con): " + exp.Message, 1);
			}

			if (rc) prntDebug(". ReConnected!",2);

			LostConnection = !rc;

		}
		

		public void Disconnect()
		{
			try
			{
				prntDebug("Disconnect " + currentPlayer,2);

				// The next Connect makes a new socket.
				sock.Shutdown(SocketShutdown.Both);
				sock.Close(); 
				LostConnection = true;
			}
			catch (Exception exp)
			{
				prntDebug("disconnectex: " + exp.Message,1);
			}

		}

		public bool IsConnected
		{
			get { return sock.Connected; }
		}

		public void selectPlayer(string playerID)
		{
			prntDebug("*** Setting current player to " + playerID, 3);
			// Only trailing newlines are removed, because IDs come back from getPlayerID with line
			// endings.
			currentPlayer = playerID.TrimEnd(new char[] { '\n' });
		}

		/// <summary>
		/// Send a message to slimserver. Use % character in character parameter.
		/// </summary>
		/// <remarks>For detailed slimserver commands syntax, please have a look here: 
		/// http://wiki.slimdevices.com/index.php/TelnetControl </remarks>
		/// <param name="msg">The slimserver command passed between double quotes.
		/// You will replace spaces by % sign.
		/// (i.e. if you want to call mode , the send command will be "mode%?")</param>
		/// <returns>The message returned by the server</returns>
		public string Send(string msg)
		{
			try
			{
				msg = msg.Trim();
				prntDebug("C->S: " + msg, 3);

				// Every command is terminated by a single newline, which the server treats as the
				// end of one request.
				sock.Send(System.Text.Encoding.ASCII.GetBytes(msg + "\n"));


				byte[] buffer = new byte[sock.ReceiveBufferSize];
				// The reply ends with a newline; it may be larger than the buffer or come in
				// several packets.
				string strRep = "";
				int received;
				do
				{
					received = sock.Receive(buffer);
					strRep += System.Text.Encoding.ASCII.GetString(buffer, 0, received);
				} while (received > 0 && !strRep.EndsWith("\n"));
				strRep = strRep.TrimEnd(new char[] { '\n', '\r', '\0', ' ' });

				prntDebug("C<-S: " + strRep, 3);
				// The server echoes the command back. Removing the command text minus its trailing
				// '?' leaves just the value. For example, "p1 mode ?" with the reply "p1 mode
				// play" gives "play".
				strRep = strRep.Replace(msg.TrimEnd(new char[] { '?' }), "").Trim();
				// Only %20 is decoded here, and other escapes are left for callers such as
				// getPlayerName and urlDecode.
				strRep = strRep.Replace("%20", " ");

				prntDebug("    : " + strRep,3);

				if (strRep == "%3F")
					prntDebug("Send(): "  + msg + " -> " + strRep,2);

				return strRep;

			}
			catch (Exception exp)
			{
				prntDebug("sendex:" + msg + ":" + currentPlayer + ":" + exp.Message,1);

				// 1.0.5.1 connection lost during this
				if ((exp is SocketException) || exp.Message.ToLower().Contains("connection failed") || exp.Message.ToLower().Contains("disposed"))
				{
					ReConnect();
				}

				// An empty string is returned on any failure, and callers that parse it fall back
				// to 0 through their catch blocks.
				return "";
			}
		}

		/// <summary>
		/// Send a message to slimserver (the results are the complete bytes read). Use % character in character parameter
		/// </summary>
		/// <param name="msg">The slimserver command passed between double quotes.
		/// You will replace spaces by % sign.
		/// (i.e. if you want to call mode , the send command will be "mode%?")</param>
		/// <returns>The message returned by the server</returns>
		public string SendRaw(string msg)
		{
			try
			{
				msg = msg.Trim();

				// Login lines are masked in both the request and the reply logs so credentials are
				// not written out.
				if (msg.Contains("login"))
					prntDebug("C->S: " + "login --- ---", 3);
				else

				prntDebug("C->S: " + msg, 3);

				sock.Send(System.Text.Encoding.ASCII.GetBytes(msg + "\n"));

				byte[] buffer = new byte[sock.ReceiveBufferSize];
				// The reply ends with a newline; it may be larger than the buffer or come in
				// several packets.
				string strRep = "";
				int received;
				do
				{
					received = sock.Receive(buffer);
					strRep += System.Text.Encoding.ASCII.GetString(buffer, 0, received);
				} while (received > 0 && !strRep.EndsWith("\n"));
				strRep = strRep.TrimEnd(new char[] { '\n', '\r', '\0', ' ' });

				if (!msg.Contains("login"))
					prntDebug("C<-S: " + strRep, 3);

				return strRep;
			}
			catch (Exception exp)
			{
				prntDebug("sendexraw:" + (msg != null && msg.Contains("login") ? "login --- ---" : msg) + ":" + currentPlayer + ":" + exp.Message, 1);

				// 1.0.5.1 connection lost during this
				if ( (exp is SocketException) || exp.Message.ToLower().Contains("connection failed") || exp.Message.ToLower().Contains("disposed"))
				{
					ReConnect();
				}

				return "";
			}

		}

		//General parameters

		/// <summary>
		/// Return number of players connected to slimserver
		/// </summary>
		/// <returns>A count</returns>
		public int getNumPlayers()
		{
			try
			{
				// An empty or failed reply makes Parse throw, and the catch turns that into zero
				// players.
				return int.Parse(Send("player count ?"));
			}
			catch { }
			return 0;
		}



		/// <summary>
		/// Return a player id (mac-address).
		/// </summary>
		/// <param name="playerNumber">the player index number, from 0 to (getNumPlayers()-1)</param>
		/// <returns></returns>
		public string getPlayerID(int playerNumber)
		{
			return Send("player id " + playerNumber + " ?");
		}

		/// <summary>
		/// Get player friendly name.
		/// </summary>
		/// <param name="playerNumber">the player index number, from 0 to (getNumPlayers()-1)</param>
		/// <returns></returns>
		public string getPlayerName(int playerNumber)
		{
			string res = Send("player name " + playerNumber + " ?");
			res = res.Replace("\n", "");
			// Replacing %25 with % first means a doubly escaped "%2520" becomes a space after
			// unescaping.
			res=Uri.UnescapeDataString(res.Replace("%25","%"));
			return res;
		}

		/// <summary>
		/// Get a list of players. 
		/// </summary>
		/// <returns>A mutidimensionnal array of string. The array is to be accessed this way: 
		///	array[playerIndex][0] for the player id, and array[playerIndex][1] for the player name</returns>
		public string[][] getPlayers()
		{
			// Player IDs and names are fetched by index one at a time, so the list can be
			// inconsistent if players join or leave during the loop.
			string[][] strRes = new string[getNumPlayers()][];
			for (int i = 0; i < strRes.Length; i++)
			{
				strRes[i] = new string[2];
				strRes[i][0] = getPlayerID(i);
				strRes[i][1] = getPlayerName(i);
			}
			return strRes;
		}


		/// <summary>
		/// Set the play mode (stop, play, pause, etc...)
		/// </summary>
		/// <remarks>For convenience, there are constant variables at beginning of this class (MODE_STOP, MODE_PLAY, ...)</remarks>
		/// <param name="mode">Select the mode (MODE_STOP, MODE_PLAY, etc....)</param>
		/// <returns>Returns true if the mode passed in parameter is valid, false otherwise</returns>
		public bool setMode(int mode)
		{
			// The mode indexes modes[] directly. The accepted values 0 to 5 match its six entries
			// in the same order.
			if (mode != MODE_OFF && mode != MODE_PAUSE && mode != MODE_PLAY && mode != MODE_STOP && mode != MODE_TOGGLEPAUSE && mode != MODE_UNPAUSE)
			{
				prntDebug("Invalid mode: " + mode,2);
				return false;
			}
			Send(modes[mode]);
			return true;
		}

		/// <summary>
		/// Return total duration of the current song, in seconds.
		/// </summary>
		/// <returns>A double value representing the duration in seconds.</returns>
		///		
		public double getDuration()
		{
			// 1.0.5.1
			try
			{
				String resp = Send(currentPlayer + " duration ?");
				// If no value follows the echoed command, the reply ends with the word duration,
				// which is treated as 0.
				if (resp.EndsWith("duration"))
					return (0.0);

				// provider is en-GB, so the server's '.' decimal separator parses the same on any
				// machine culture.
				double d=double.Parse(resp, provider);
				LogDebug.WriteLine("getDuration={0}", new object[] { d });

				return (d);
					
			}
			catch(Exception e)
			{
				LogDebug.WriteLine("Exception in getDuration: " + e.Message);
			}
			return (0);
		}

		/// <summary>
		/// Return the current position in seconds.
		/// </summary>
		/// <returns>Number of seconds</returns>
		public int getTime()
		{
			try
			{
				string time = Send(currentPlayer + " time ?");
				double d = double.Parse(time, provider);
				// The fractional part is truncated, so 12.9 seconds is returned as 12.
				return (int)d;
			}
			catch { }
			return 0;
		}

		/// <summary>
		/// Jump from an offset in seconds.
		/// </summary>
		/// <param name="offset">The number of seconds (can be negative) to jump to.</param>
		public void jump(int offset)
		{
			// The server takes a number with a sign as a relative jump, without one as a time.
			Send(currentPlayer + " time " + offset.ToString("+0;-0;+0"));
		}

		/// <summary>
		/// Jump from an index in the playlist
		/// </summary>
		/// <param name="position">The position in the song to jump to.</param>
		public void jumpTo(double position)
		{
			// A number without a sign is the time to go to.
			Send(currentPlayer + " time " + position.ToString(provider));
		}

		/// <summary>
		/// Return the number of songs in the playlist.
		/// </summary>
		/// <returns>A number of songs</returns>
		public int getPlaylistLength()
		{
			try
			{
				return int.Parse(Send(currentPlayer + " playlist tracks ?"));
			}
			catch { }
			return 0;
		}

		/// <summary>
		/// Return information about a song, specified by a format containing specific delimiters.
		/// The current song is printed. 
		/// </summary>
		/// <param name="format">A format (i.e. "[t] by [a]"). Delimiters are [g] (genre), [a] (artist), [b] (album), [t] (title), [d] (duration), [p] (path).</param>
		/// <returns>The string representing the information you want.</returns>
		public string getCurrentSongInfo(string format)
		{

			if (format.Contains("[g]"))
				format = format.Replace("[g]", Send(currentPlayer + " genre ?"));
			if (format.Contains("[a]"))
				format = format.Replace("[a]", Send(currentPlayer + " artist ?"));
			if (format.Contains("[b]"))
				format = format.Replace("[b]", Send(currentPlayer + " album ?"));
			if (format.Contains("[t]"))
				format = format.Replace("[t]", Send(currentPlayer + " title ?"));
			if (format.Contains("[d]"))
				format = format.Replace("[d]", Send(currentPlayer + " duration ?"));
			if (format.Contains("[p]"))
				format = format.Replace("[p]", Send(currentPlayer + " path ?"));
			// Placeholder replacement runs before URL decoding, so escapes in both the literal
			// format and the server values are decoded together.
			format = myFormatting.urlDecode(format);

			return format;

		}

		/// <summary>
		/// Return the value of the informations of the song at specified index in playlist.
		/// </summary>
		/// <param name="format">A format (i.e. "[t] by [a]"). Delimiters are [g] (genre), [a] (artist), [b] (album), [t] (title), [d] (duration), [p] (path).</param>
		/// <param name="index">The index of the song (from 0 to (getPlaylistLength()-1))</param>
		/// <returns></returns>
		public string getSongInfoFromPlaylist(string format, int index)
		{
			if (format.Contains("[g]"))
				format = format.Replace("[g]", Send(currentPlayer + " playlist genre " + index + " ?"));
			if (format.Contains("[a]"))
				format = format.Replace("[a]", Send(currentPlayer + " playlist artist " + index + " ?"));
			if (format.Contains("[b]"))
				format = format.Replace("[b]", Send(currentPlayer + " playlist album " + index + " ?"));
			if (format.Contains("[t]"))
				format = format.Replace("[t]", Send(currentPlayer + " playlist title " + index + " ?"));
			if (format.Contains("[d]"))
				format = format.Replace("[d]", Send(currentPlayer + " playlist duration " + index + " ?"));
			if (format.Contains("[p]"))
				format = format.Replace("[p]", Send(currentPlayer + " playlist path " + index + " ?"));
			format = myFormatting.urlDecode(format);


			return format;
		}

		/// <summary>
		/// Return a Song class object with information about the song at specified index in playlist.
		/// </summary>
		/// <param name="index">The index of the song (from 0 to (getPlaylistLength()-1))</param>
		/// <returns>The song.</returns>
		public Song getSongFromPlaylist(int index)
		{
			Song song = new Song(this);
			song.genre = Send(currentPlayer + " playlist genre " + index + " ?");
			song.artist = Send(currentPlayer + " playlist artist " + index + " ?");
			song.album = Send(currentPlayer + " playlist album " + index + " ?");
			song.title = Send(currentPlayer + " playlist title " + index + " ?");
			// An entry without a duration, such as a stream, gets 0.
			double.TryParse(Send(currentPlayer + " playlist duration " + index + " ?"), System.Globalization.NumberStyles.Float, provider, out song.duration);
			song.path = Send(currentPlayer + " playlist path " + index + " ?");
			song.index = index;
			return song;
		}


		public string[] getPlaylist(string songFormat)
		{
			int length = getPlaylistLength();
			string[] res = new string[length];
			for (int i = 0; i < length; i++)
				res[i] = getSongInfoFromPlaylist(songFormat, i);
			return res;
		}
		/// <summary>
		/// A song class type array of the whole playlist.
		/// </summary>
		/// <returns></returns>
		public Song[] getPlaylist()
		{
			int length = getPlaylistLength();
			Song[] res = new Song[length];
			for (int i = 0; i < length; i++)
				res[i] = getSongFromPlaylist(i);
			return res;
		}

		/// <summary>
		/// Return the index of the current song in the player playlist, counted from 1.
		/// </summary>
		/// <returns>The index, or 0 if it cannot be read</returns>
		public int playlistIndex()
		{
			try
			{
				// The server index is zero-based, and one is added, so 0 means both the first
				// track and a failure to read.
				return (int.Parse(Send(currentPlayer + " playlist index ?"))+1);
			}
			catch { }
			return 0;
		}

		public int playlistTracks()
		{
			try
			{
				return int.Parse(Send(currentPlayer + " playlist tracks ?"));
			}
			catch { }
			return 0;
		}

		public bool UpdateRating(int trackid, string path, int ratingPercent)
		{
			// 1.0.5.2

			try
			{
				string param;
				
				// A positive track ID is preferred, and otherwise the encoded path identifies the
				// track.
				if (trackid > 0)
					param = String.Format("{0} trackstat setrating {1} {2}%", currentPlayer, trackid, ratingPercent).Trim();
				else

					param = String.Format("{0} trackstat setrating {1} {2}%", currentPlayer, myFormatting.SQEncode(path), ratingPercent).Trim();

				string resp = Send( param );

				LogDebug.WriteLine("SS: " + param);
				LogDebug.WriteLine("SS: <- " + resp);
				// Success is judged only by whether the reply mentions ratingpercentage.
				return resp.Contains("ratingpercentage");
				
			}
			catch { }

			return false; //nok
		}

		// 1.0.5.1
		public int SongTime()
		{
			try
			{
				// The server gives fractions of a second, e.g. "12.5", which are truncated.
				return (int)double.Parse(Send(currentPlayer + " time ?"), provider);

			}
			catch { }
			return 0;
		}

		public int SongDuration()
		{
			try
			{
				double d = double.Parse(Send(currentPlayer + " duration ?"), provider);
				return ((int)d);
			}
			catch { }
			return 0;
		}
		
		

		public void playSongFromPlaylist(int index)
		{
			Send(currentPlayer + " playlist index " + index);
		}

		// Mixer

		/// <summary>
		/// Change the mixer value for the current player
		/// </summary>
		/// <remarks>For convenience, there are constant variables at beginning of this class (CHAN_VOLUME, CHAN_BALANCE, etc....)</remarks>
		/// <param name="channel">Mixer channel (CHAN_VOLUME, CHAN_BASE, etc..)</param>
		/// <param name="value">The mixer value</param>
		/// <returns></returns>
		public bool setMixerValue(int channel, int value)
		{
			if (channel != CHAN_VOLUME && channel != CHAN_BALANCE && channel != CHAN_BASE && channel != CHAN_TREBLE)
			{
				return false;
			}

			// This sends an extra button press before setting the mixer, so the player shows its
			// volume display.
			if (displayEvents)
				Send(currentPlayer + " button volume_down");

			Send(currentPlayer + " mixer " + channels[channel] + " " + value);

			return true;
		}

		/// <summary>
		/// Return the mixer value.
		/// </summary>
		/// <remarks>For convenience, there are constant variables at beginning of this class (CHAN_VOLUME, CHAN_BALANCE, etc....)</remarks>
		/// <param name="channel">Mixer Channel to be retrieved</param>
		/// <returns>Mixer value or -1 for an invalid channel</returns>

		public int getMixerValue(int channel)
		{

			if (channel != CHAN_VOLUME && channel != CHAN_BALANCE && channel != CHAN_BASE && channel != CHAN_TREBLE)
			{
				return -1;
			}

			string valu = Send(currentPlayer + " mixer " + channels[channel] + " ?");

			// A balance or tone can be negative.
			return (int)System.Math.Floor(double.Parse(valu, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, provider));
		}


		#region Advanced functions

		/// <summary>
		/// Play immediately a song by its path (will handle if path contains double quotes).
		/// </summary>
		/// <param name="fileName">Path to the song (can be a .m3u file).</param>

		public void PlaySongNow(string fileName)
		{
			string p = myFormatting.SQEncode(fileName);
			Send(currentPlayer + " playlist play " + p);
			// Shuffle is turned off after the play command, so the newly loaded song plays in
			// playlist order.
			Send(currentPlayer + " playlist shuffle 0");
		}

		public void PlaySongAfter(string fileName, int playlistPosition)
		{
			string p = myFormatting.SQEncode(fileName);
			// The track count is read before the add. With N tracks the new one sits at the
			// zero-based index N, which becomes the source of the move.
			string endIndex=Send(currentPlayer + " playlist tracks ?");
			Send(currentPlayer + " playlist add " + p);

			string cmd = String.Format("{0} playlist move {1} {2}", currentPlayer, endIndex, playlistPosition);
			Send(cmd);

		}
		/// <summary>
		/// Adds a song at the end of the playlist and plays it if nothing is already played.
		/// </summary>
		/// <param name="fileName">Path to the song (can be a .m3u file).</param>
		public void EnqueueSong(string fileName)
		{
			string p = myFormatting.SQEncode(fileName);
			Send(currentPlayer + " playlist add " + p);
			string ret = Send(currentPlayer + " mode ?");
			// Playback is started only when the new track is the only one in the list, so an
			// existing paused or stopped queue is left alone.
			if (!ret.Contains("play"))
			{
				string playlistSize = Send(currentPlayer + " playlist tracks ?");
				if (playlistSize == "1")
					Send(currentPlayer + " play");
			}
		}

		#endregion


		// members

		private string host;
		private int port;
		private IPEndPoint ep;
		/// <summary>
		/// The order of this array must match the MODE_ constants: index 0 is play, 1 stop, 2 off,
		/// 3 pause, 4 unpause and 5 toggle.
		/// </summary>
		private string[] modes = new string[6] {"mode play", "mode stop", "mode off", "pause 1", "pause 0", "pause"};

		// not connected will cause the use of timers to check for connect
		// and will disable menu options
		public bool LostConnection;

		// 1.0.5.3
		// 3 secs delay for connection tile - if slimserver not found
		private int timeoutMsecs = 3000;

		// 1.0.5.5
		// we can have the interface mimic the slimserver interface by also sending
		// button presses for jump | tracks | volume down (mimic volume up-down)
		// We'll set the events based on the user prefs (Options menu)
		public bool displayEvents = true;

		#region static constants

		public static int MODE_PLAY=0;
		public static int MODE_STOP=1;
		public static int MODE_OFF=2;
		public static int MODE_PAUSE=3;
		public static int MODE_UNPAUSE=4;
		public static int MODE_TOGGLEPAUSE=5;
		
		public static int CHAN_VOLUME=0;
		public static int CHAN_BALANCE=1;
		public static int CHAN_BASE=2;
		public static int CHAN_TREBLE=3;
		/// <summary>
		/// The order of this array must match the CHAN_ constants. "base" is sent to the server as
		/// written.
		/// </summary>
		private static string[] channels = new string[4] { "volume", "balance", "base", "treble" };
		
		#endregion

		// 1.0.509
		// so we need to reset after loss of connection...
		// we'll just reconnect, no need for redefining functions
		// just recall Connect(...)
		private System.Net.Sockets.Socket sock=new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
		/// <summary>
		/// Numbers are parsed with the en-GB culture, which uses '.' as the decimal separator.
		/// </summary>
		private IFormatProvider provider = CultureInfo.CreateSpecificCulture("en-GB");

		public static int debugLevel = 2;

		// 1.0.5.1
		private String _currentPlayer="";
		private String _secUser="";
		private String _secPass="";

		// 1.0.5.3
		private static string lastHost ="";
		private static string lastIP = "";

	}
}
