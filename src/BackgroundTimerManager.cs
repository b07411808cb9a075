/*
 * Supplies a date and time as a six-int array of year, month, day, hour, minute and second. Start
 * takes a base time once, from a NIST daytime server or else the device UTC clock, and notes the
 * game clock at that moment. GetNewTime then adds the game time elapsed since. A SaveManager flag
 * limits that fetch to the first Start that finds it unset.
 */
using UnityEngine;
using System.Net.Sockets;
using System.IO;

using System;

public class BackgroundTimerManager : MonoBehaviour {

	public static BackgroundTimerManager BackgroundRef;
	[HideInInspector] public string serverResponse; 
	float StartTime;
	int [] ServerTimeArray = new int[6];
	/// <summary>
	/// Scratch array that both methods fill and return as the same instance, so callers must copy
	/// it before the next call.
	/// </summary>
	int [] TempCurrentTime = new int[6];

	static string[] servers = new string[]{
			"time.nist.gov",
			"time-b.nist.gov",
			"time-a.nist.gov"
	};

	void Awake()
	{
		BackgroundRef = this;
	}

	// Use this for initialization
	void Start () {
	
		if(!SaveManager.SaveManagerRef.isServerTimeInitialized)
		{
			RefreshNISTDate();
			StartTime = Time.time;
			Array.Copy(TempCurrentTime,ServerTimeArray,TempCurrentTime.Length);
			SaveManager.SaveManagerRef.isServerTimeInitialized=true;
		}
	}

	public int [] GetNewTime()
	{
		Array.Copy(ServerTimeArray,TempCurrentTime,TempCurrentTime.Length);
		float elapsedTime = Time.time - StartTime;
        // Only whole minutes and seconds are added: 125.7 s gives 2 and 5, and TimeSpan carries
        // any minutes past 59 into hours.
        int minutes = Mathf.FloorToInt(elapsedTime / 60f);
        int seconds = Mathf.FloorToInt(elapsedTime % 60f);
		
		Debug.Log("Timeelaspsed= "+minutes + ":" + seconds);
			
		//DateTime
		DateTime ServerTime = new DateTime(TempCurrentTime[0],TempCurrentTime[1],TempCurrentTime[2],
						TempCurrentTime[3],TempCurrentTime[4],TempCurrentTime[5]);
		
		DateTime NewTime = ServerTime.Add(new TimeSpan(0,minutes,seconds));
		
		TempCurrentTime[0]= NewTime.Year;
		TempCurrentTime[1]= NewTime.Month;
		TempCurrentTime[2]= NewTime.Day; 
		TempCurrentTime[3]= NewTime.Hour ;
		TempCurrentTime[4]= NewTime.Minute ; 
		TempCurrentTime[5]= NewTime.Second ; 

		

		return TempCurrentTime;
	}
	
	public int [] RefreshNISTDate()
	{

			try
			{
   				// Uses the daytime protocol on TCP port 13. Only servers[0] is tried, and the
   				// reply is read until the server closes the stream.
   				var tcpClient = new TcpClient(servers[0], 13);
   				var reader = new StreamReader(tcpClient.GetStream());
   				serverResponse = reader.ReadToEnd();
   				reader.Close();

   				// The reply is read by fixed columns, so any other layout, a parse error or a
   				// network failure ends at the device clock below.
   				if (serverResponse.Length > 47 
       				&& serverResponse.Substring(38, 9).Equals("UTC(NIST)")) 
   				{
       				var mjd = int.Parse(serverResponse.Substring(1, 5));
       				var year = int.Parse(serverResponse.Substring(7, 2));
       				var month = int.Parse(serverResponse.Substring(10, 2));
       				var day = int.Parse(serverResponse.Substring(13, 2));
       				var hour = int.Parse(serverResponse.Substring(16, 2));
       				var minute = int.Parse(serverResponse.Substring(19, 2));
       				var second = int.Parse(serverResponse.Substring(22, 2));
       

       				// The reply gives a two-digit year: 24 becomes 2024 when mjd exceeds 51544,
       				// otherwise 1999 is added.
       				if (mjd > 51544)
           				year += 2000;
       				else
           				year += 1999;

					TempCurrentTime[0]= year;
					TempCurrentTime[1]= month;
					TempCurrentTime[2]= day; 
					TempCurrentTime[3]= hour ;
					TempCurrentTime[4]= minute ; 
					TempCurrentTime[5]= second ; 

		Debug.Log((  hour + "  : " 
            + minute + "  : " 
            + second)
			);

		return TempCurrentTime;

   				}
			}
			catch
			{
					
			}

			System.DateTime NowTime = System.DateTime.UtcNow;
			TempCurrentTime[0]= NowTime.Year;
			TempCurrentTime[1]= NowTime.Month;
			TempCurrentTime[2]= NowTime.Day; 
			TempCurrentTime[3]= NowTime.Hour ;
			TempCurrentTime[4]= NowTime.Minute ; 
			TempCurrentTime[5]= NowTime.Second ; 
			
			


			

			Debug.Log("System UTC min : " + System.DateTime.UtcNow.Minute);
			Debug.Log("System UTC Second : " + System.DateTime.UtcNow.Second);

		return TempCurrentTime;

	}




}
