using Automation.Common;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TA.Main
{
    /// <summary>
    /// One running program per user: the first start listens on a loopback port (kept in a file of
    /// the application data folder); a later start hands its command line to it and exits.
    /// </summary>
    internal static class SingleInstance
    {
        private const string PortFileName = "Instance.port";
        private static TcpListener listener;

        private static string PortFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), PortFileName); }
        }

        /// <summary>
        /// Sends commandLine (the program path first, as Environment.GetCommandLineArgs gives it)
        /// to a running program; false when none answers.
        /// </summary>
        public static bool HandOff(string[] commandLine)
        {
            int port;
            if (!File.Exists(PortFilePath) || !int.TryParse(File.ReadAllText(PortFilePath).Trim(), out port))
            {
                return false;
            }
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", commandLine));
                    client.GetStream().Write(data, 0, data.Length);
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Listens for the command lines of later starts and gives each to received (on the
        /// listening thread).
        /// </summary>
        public static void Listen(Action<string[]> received)
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(PortFilePath, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            Thread listenThread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                        {
                            received(reader.ReadToEnd().Split('\n'));
                        }
                    }
                    catch (Exception ex)
                    {
                        if (listener == null)
                        {
                            return;
                        }
                        Log.Write(Log.Modules.Main, Log.LogTypes.Error, "SingleInstance.Listen", string.Empty, ex);
                    }
                }
            });
            listenThread.IsBackground = true;
            listenThread.Start();
        }

        /// <summary>
        /// Stops listening and removes the port file.
        /// </summary>
        public static void Stop()
        {
            if (listener != null)
            {
                TcpListener stopped = listener;
                listener = null;
                stopped.Stop();
                File.Delete(PortFilePath);
            }
        }
    }
}
