/*
 * Runs a background TCP listener on portRx that takes one message per accepted connection and
 * queues the UTF-8 text in lrx. ParseMsg removes the oldest message and parseCmd splits it into an
 * id, a command and integer arguments, returning a command code. Replies go through MyATEC.send to
 * portTx on the local host. Commands that await confirmation leave an ack prefix in lack, which
 * hasStr later finds and removes. Close stops the loop by clearing brun and connecting to its own
 * port so the blocked Accept returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Config
{
    public class MyATES
    {
        /// <summary>
        /// Filled by the listener thread and drained by ParseMsg, oldest first, under a lock on the
        /// list.
        /// </summary>
        private List<string> lrx = new List<string>();
        /// <summary>
        /// Ack prefixes such as "5,setPara," for commands still waiting for confirmation.
        /// </summary>
        private List<string> lack = new List<string>();
        /// <summary>
        /// Reply prefix built by the last parseCmd. send resets it to empty.
        /// </summary>
        private string strAck;

        private string host = "127.0.0.1";
        private int portRx = 6000;
        private int portTx = 6001;

        private Thread th = null;
        private bool brun = false;
        /// <summary>
        /// False while the listener socket is bound and looping. Close waits until it becomes true
        /// again.
        /// </summary>
        public bool bexit = true;

        /// <summary>
        /// Starts the listener at once. Replies keep going to the default portTx.
        /// </summary>
        public MyATES(int portRx)
        {
            this.portRx = portRx;
            brun = true;
            ThreadStart ts = new ThreadStart(ATES);
            th = new Thread(ts);
            th.Start();
        }
        public MyATES(int portRx, int portTx)
        {
            this.portRx = portRx;
            this.portTx = portTx;
            brun = true;
            ThreadStart ts = new ThreadStart(ATES);
            th = new Thread(ts);
            th.Start();
        }
        /// <summary>
        /// The "Exit" message wakes Accept, and it is still queued in lrx. Its first field is not a
        /// number, so ParseMsg drops it and returns 0.
        /// </summary>
        public void Close()
        {
            brun = false;
            if (null != th)
            {
                // let thread to exit
                MyATEC.send(host, portRx, "Exit");
                Thread.Sleep(100);
                while (!bexit)
                {
                    Thread.Sleep(100);
                }
                th.Abort();
                th = null;
            }
        }
        ///<summary>
        /// Parses the oldest received message
        ///</summary>
        ///<param name="para">The parameters for the command</param>
        ///<returns>The command code, 0 if none</returns>
        public int ParseMsg(ref int[] para)
        {
            // para must hold up to three entries, because adjPwm writes the id and two values.
            int md = 0;
            if (lrx.Count > 0)
            {
                string str;
                lock (lrx)
                {
                    str = lrx[0];
                    lrx.RemoveAt(0);
                }
                try
                {
                    // Parse errors such as a non-numeric id are swallowed, so that message is lost
                    // and 0 is returned.
                    md = parseCmd(str, ref para);
                }
                catch (Exception)
                {
                    //nothing to do
                }
            }
            return md;
        }
        ///<summary>
        ///returns the acknowledge string
        ///</summary>
        public String getAckStr()
        {
            return this.strAck;
        }
        ///<summary>
        ///sends a string 
        ///</summary>
        public void send(string str)
        {
            strAck = "";
            MyATEC.send(host, portTx, str);
        }
        /// <summary>
        /// Simple server to receive data
        /// </summary>
        private void ATES()
        {
            // Each accepted connection yields one received buffer, after which the connection is
            // disposed.
            int backlog = 10;
            // Only create one output hashtable.
            Hashtable outputs = new Hashtable();
            object syncObj = new object();
            strAck = "";
            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, portRx);
            Socket listeningSocket = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);
            try
            {
                listeningSocket.Bind(localEndPoint);

                bexit = false;
                listeningSocket.Listen(backlog);
                while (brun)
                {
                    Socket needsHandling = listeningSocket.Accept();
                    ClientSession client = new ClientSession(needsHandling);

                    lock (syncObj)
                    {
                        // Only the first session seen from each IP is kept in outputs.
                        if (!outputs.ContainsKey(client.IP))
                        {
                            outputs.Add(client.IP, client);
                        }
                    }
                    SocketConnection test = new SocketConnection(needsHandling);
                    test.ReceiveData();
                    System.Threading.Thread.Sleep(100);
                    test.Dispose();
                    string revStr = Encoding.UTF8.GetString(test.msgBuffer);
                    // Removes NUL characters from the decoded text before it is queued.
                    revStr = revStr.Replace("\0", "");
                    lock (lrx)
                    {
                        lrx.Add(revStr);
                    }
                }
            }
            catch (SocketException socketEx)
            {
                System.Diagnostics.Debug.Write(socketEx.Message);
            }
            // Reached after the loop ends or a socket error. bexit is set so Close can stop
            // waiting.
            listeningSocket.Close();
            bexit = true;
        }

        /// <summary>
        /// Expects "id,command,args". para[0] gets the id and later slots get the arguments. A
        /// matched command returns its cmdDir code. A wrong field count sends "id,command,ER," and
        /// returns 0.
        /// </summary>
        private int parseCmd(string str, ref int[] para)
        {
            int md = 0;
            int cmd_count = 0;
            int str_count = 0;
            string line = str;
            string[] strs = line.Split(new char[] { ',' });
            int id = Int32.Parse(strs[str_count++]);
            para[cmd_count++] = id;
            strAck = id + ",";
            string cmd;
            cmd = strs[str_count++];
            if (cmd.Equals("out"))
            {
                strAck += "out,";
                // Counts include a trailing empty field. For example, "5,out,1," splits into four
                // entries.
                if (strs.Length == 3 + 1)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_OUT;
                }
                else
                {
                    // send clears strAck, so after an error reply getAckStr returns an empty
                    // string.
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("setPara"))
            {
                strAck += "setPara,";
                if (strs.Length == 2 + 1)
                {
                    md = (int)cmdDir.CMD_SETPARA;
                    // Every matched command except "out" leaves its ack prefix in lack for hasStr.
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("readPara"))
            {
                strAck += "readPara,";
                if (strs.Length == 2 + 1)
                {
                    md = (int)cmdDir.CMD_READPARA;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("adjIm"))
            {
                strAck += "adjIm,";
                if (strs.Length == 3 + 1)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_ADJIM;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("adjVm"))
            {
                strAck += "adjVm,";
                if (strs.Length == 3 + 1)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_ADJVM;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("adjPwm"))
            {
                strAck += "adjPwm,";
                // adjPwm takes two values, so it needs five fields.
                if (strs.Length == 3 + 2)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_ADJPWM;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("setMode"))
            {
                strAck += "setMode,";
                if (strs.Length == 3 + 1)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_SETMODE;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }
            else if (cmd.Equals("dcpwm"))
            {
                strAck += "dcpwm,";
                if (strs.Length == 3 + 1)
                {
                    para[cmd_count++] = Int32.Parse(strs[str_count++]);
                    md = (int)cmdDir.CMD_DCPWM;
                    lack.Add(strAck);
                }
                else
                {
                    send(strAck + "ER,");
                }
            }

            // An unknown command returns 0 and leaves strAck as "id,".
            return md;
        }
        /// <summary>
        /// Reports whether this exact ack prefix is pending, and removes one copy of it when found.
        /// </summary>
        public bool hasStr(string str)
        {
            bool bRet = false;
            if (lack.Count > 0)
            {
                int i = lack.IndexOf(str);
                bRet = (i == -1 ? false : true);
                if (bRet)
                {
                    lack.Remove(str);
                }
            }
            return bRet;
        }
    }

}
