using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share. Nothing reaches outside this machine: the first time server is 127.0.0.1
/// and web requests go through a proxy on a closed loopback port unless a test points it elsewhere.
/// </summary>
static class Game
{
	// Noon UTC on 13 December 2026 (MJD 61387), as a NIST daytime server answers it.
	public const string NistLine = "\n61387 26-12-13 12:00:00 00 0 0 100.0 UTC(NIST) * \n";
	public static readonly DateTime NistTime = new DateTime(2026, 12, 13, 12, 0, 0);
	public static readonly int ClosedPort = FreePort();

	[ModuleInitializer]
	internal static void PointNetworkAtLoopback()
	{
		var servers = (string[])typeof(BackgroundTimerManager).GetField("servers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		servers[0] = "127.0.0.1";
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ClosedPort);
	}

	static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Answers each connection with the reply (after reading an HTTP request), until disposed.</summary>
	public static TcpListener Serve(int port, string reply)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(() =>
		{
			try
			{
				while (true)
					using (var client = listener.AcceptTcpClient())
					{
						var request = new StreamReader(client.GetStream());
						while (reply.StartsWith("HTTP") && !string.IsNullOrEmpty(request.ReadLine())) { }
						client.GetStream().Write(Encoding.ASCII.GetBytes(reply));
					}
			}
			catch (Exception) { }
		});
		return listener;
	}

	public static StringWriter CaptureLog()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	/// <summary>The energy scene as the example builds it, started with the NIST server answering.</summary>
	public static void StartEnergyScene(int buildIndex = 10)
	{
		Program.BuildEnergyScene(buildIndex);
		using (Serve(13, NistLine)) EngineHost.Step();
	}

	/// <summary>Saves the values given (the stamp, the NIST time less secondsAgo), then starts the energy scene.</summary>
	public static EnergyManager EnergyScene(int energy, int secondsAgo = 0, int penalty = 0, int infinite = 0)
	{
		PlayerPrefs.DeleteAll();
		var stamp = NistTime.AddSeconds(-secondsAgo);
		new SaveManager
		{
			EnergyCount = energy, isDieEnergyPenality = penalty, InfinitePackPurchased = infinite,
			Date_Year = stamp.Year, Date_Month = stamp.Month, Date_Day = stamp.Day,
			Time_Hour = stamp.Hour, Time_Minutes = stamp.Minute, Time_Seconds = stamp.Second
		};
		StartEnergyScene();
		return EnergyManager.EnergyManagerRef;
	}

	public static DateTime SavedStamp()
	{
		var save = SaveManager.SaveManagerRef;
		return new DateTime(save.Date_Year, save.Date_Month, save.Date_Day, save.Time_Hour, save.Time_Minutes, save.Time_Seconds);
	}
}
