// Does the engine's part for the energy scene (build index 10). It builds the scene's
// objects in code, wires their public fields as the scene file would, runs the frame loop for the
// simulated seconds given (default 5) at 30 frames a second, then prints what the scene shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5;
		BuildEnergyScene();
		EngineHost.Run(seconds);

		Console.WriteLine("Energy: " + EnergyManager.EnergyManagerRef.EnergyCountText.text);
		Console.WriteLine("Timer: " + EnergyManager.EnergyManagerRef.TimerText.text);
		Console.WriteLine("Store popup open: " + EnergyIAP.EnergyIAPref.Popupobj.activeSelf);
		Console.WriteLine("Wifi: " + InternetCheck.InternetCheckRef.WifiIcon.sprite.name);
	}

	/// <summary>BackgroundTimerManager comes before EnergyManager, whose Start reads its time.</summary>
	public static void BuildEnergyScene(int buildIndex = 10)
	{
		SceneManager.LoadScene(buildIndex);
		Script<SaveManager>();
		Script<LocalizationService>();
		Script<GameAnalyticsScript>();
		Script<Purchaser>();
		Script<Advertisment>();
		Script<CameraFieldViewController>();
		Script<BackgroundTimerManager>();

		var energy = Script<EnergyManager>();
		energy.EnergyBarHudObj = new GameObject("EnergyBarHud");
		energy.TimerText = Ui<Text>("TimerText");
		energy.EnergyCountText = Ui<Text>("EnergyCountText");
		energy.EnergyRewardeVideoIcon = new GameObject("EnergyRewardeVideoIcon");
		energy.EnergyReduceOBj = Ui<Animator>("EnergyReduce").gameObject;

		var store = Script<EnergyIAP>();
		store.Popupobj = new GameObject("EnergyPopup");
		store.TimerText = Ui<Text>("PopupTimerText");
		store.TopTextContent = Ui<Text>("TopTextContent").gameObject;
		store.NextEnergySectionObj = new GameObject("NextEnergySection");
		store.InfoSectionObj = new GameObject("InfoSection");
		store.InfoSectionObj.SetActive(false);
		store.EthanImageExpressions = new[] { new Sprite { name = "EthanNormal" }, new Sprite { name = "EthanTired" } };
		store.EthanImage = Ui<Image>("EthanImage");

		var internet = Script<InternetCheck>();
		internet.WifiIcon = Ui<Image>("WifiIcon");
		internet.WifiOn = new Sprite { name = "WifiOn" };
		internet.WifiOff = new Sprite { name = "WifiOff" };
		internet.NoInternetConnectionObj = new GameObject("NoInternetConnection");
	}

	public static T Script<T>() where T : Component, new()
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>A UI object: its transform is a RectTransform.</summary>
	public static T Ui<T>(string name) where T : Component, new()
	{
		var gameObject = new GameObject(name);
		gameObject.AddComponent<RectTransform>();
		return gameObject.AddComponent<T>();
	}
}
