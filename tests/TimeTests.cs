/*
 * Tests that BackgroundTimerManager keeps a network time read at startup and advances it by
 * elapsed whole seconds, and falls back to device UTC otherwise. Also tests that Onlinetimer's
 * hour, minute and second getters match its time array.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TimeTests
{
	/// <summary>
	/// A non-null reply is served only while the first engine step runs, inside the using block;
	/// null steps with nothing served.
	/// </summary>
	static BackgroundTimerManager StartTimer(string reply)
	{
		SceneManager.LoadScene(10);
		Program.Script<SaveManager>();
		var timer = Program.Script<BackgroundTimerManager>();
		if (reply == null) EngineHost.Step();
		else using (Game.Serve(13, reply)) EngineHost.Step();
		return timer;
	}

	/// <summary>
	/// Indices 0 to 5 hold year, month, day, hour, minute and second; fractional seconds are
	/// dropped.
	/// </summary>
	static DateTime AsDate(int[] time) { return new DateTime(time[0], time[1], time[2], time[3], time[4], time[5]); }

	[Fact]
	public void NetworkTimeIsReadOnceAndMovesWithElapsedTime()
	{
		var timer = StartTimer(Game.NistLine);
		Assert.Equal(Game.NistTime, AsDate(timer.GetNewTime()));

		// 125.7 seconds elapsed should show as 125 whole seconds.
		EngineHost.Run(125.7f);
		Assert.Equal(Game.NistTime.AddSeconds(125), AsDate(timer.GetNewTime()));

		// Rerunning the private Start must not reread or reset the time, so it stays at plus 125.
		typeof(BackgroundTimerManager).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, null);
		Assert.Equal(Game.NistTime.AddSeconds(125), AsDate(timer.GetNewTime()));
	}

	[Fact]
	public void NetworkTimeFallsBackToDeviceUtc()
	{
		// Neither no reply nor this reply should be taken as network time.
		foreach (var reply in new[] { null, "\n61387 26-12-13 12:00:00 00 0 0 100.0 UTC(USNO) * \n" })
		{
			var timer = StartTimer(reply);
			Assert.InRange(AsDate(timer.GetNewTime()), DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow.AddSeconds(1));
		}
	}

	[Fact]
	public void DeviceTimeGettersAgreeWithTheArray()
	{
		SceneManager.LoadScene(0);
		Program.Script<Onlinetimer>();
		EngineHost.Step();

		Onlinetimer.OnlineTimerRef.UpdateToCurrentTime();
		var time = Onlinetimer.OnlineTimerRef.GetCurrentTimeDateValue();
		// The upper bound is now because the value was read earlier and truncated to whole
		// seconds.
		Assert.InRange(AsDate(time), DateTime.UtcNow.AddSeconds(-2), DateTime.UtcNow);
		Assert.Equal(time[3], Onlinetimer.OnlineTimerRef.GetCurrenthour());
		Assert.Equal(time[4], Onlinetimer.OnlineTimerRef.GetMinitue());
		Assert.Equal(time[5], Onlinetimer.OnlineTimerRef.GetSeconds());
	}
}
