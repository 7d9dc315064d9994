using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Remote version check (job 2) and scenario data loading (job 17). Addresses are file:// paths in a
/// temporary folder; a missing file is a failed download.
/// </summary>
public class CampaignDataTests : GameTest, IDisposable {

	/// <summary>
	/// Each instance gets its own folder name from a GUID in "N" form (32 hex digits, no hyphens),
	/// so tests running side by side do not share files.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "campaign-" + Guid.NewGuid().ToString("N"));

	public CampaignDataTests () {
		Directory.CreateDirectory(folder);
		// Campaign.assetBundle is static and lives for the whole process, so a bundle from an
		// earlier test would otherwise still be set here.
		Campaign.assetBundle = null;
	}

	void IDisposable.Dispose () {
		Campaign.assetBundle = null;
		// The recursive delete removes every file the test wrote, including those it never deleted
		// itself.
		Directory.Delete(folder, true);
		Dispose();
	}

	[Fact]
	public void VersionCheckStoresTheAddressesAndTakesTheCampaignFromTheDownloadedBundle () {
		// The record names campaign 3 and scenes 2, each with its own bundle address, and the
		// asserts below expect all four values in PlayerPrefs.
		string url = File("Version.json", "{\"campaign\":3,\"campaign_url\":\"http://localhost/c3.unity3d\",\"scenes\":2,\"scenes_url\":\"http://localhost/s2.unity3d\"}");
		Campaign bundled = new GameObject("Campaign").AddComponent<Campaign>();
		// Registering the GameObject under the campaign address makes its download yield this
		// bundle, which is why Campaign.Find later returns this same component.
		AssetBundle.Register("http://localhost/c3.unity3d", bundled.gameObject);
		UIScreen screen = UpdaterScene(url);

		// A single step already shows the waiting screen and its message, before the check has
		// finished.
		Engine.Step();
		Assert.Equal("Waiting", screen.currentState);
		Assert.Equal("Checking for updates...", WaitingScreen.instance.infoText.text);

		// "Main" is reached only after both the version check and the campaign update have ended.
		Until(() => screen.currentState == "Main");
		Assert.Contains("Check version control : " + url, Log);
		Assert.Contains("Campaign update completed", Log);
		Assert.Equal(3, PlayerPrefs.GetInt("CampaignVersion"));
		Assert.Equal("http://localhost/c3.unity3d", PlayerPrefs.GetString("CampaignURL"));
		Assert.Equal(2, PlayerPrefs.GetInt("ScenesVersion"));
		Assert.Equal("http://localhost/s2.unity3d", PlayerPrefs.GetString("ScenesURL"));
		Assert.Same(bundled, Campaign.Find());
	}

	[Fact]
	public void AFailedCheckUsesTheShippedFileOnlyUntilVersionsAreStoredAndAMissingBundleFails () {
		// The missing address makes the check fall back to the shipped Version file, which gives
		// the default campaign address but no downloadable bundle, so the update fails and
		// assetBundle stays null.
		UIScreen screen = UpdaterScene(Missing());
		Until(() => screen.currentState == "Main");
		Assert.Contains("Load data from local file [Version]", Log);
		Assert.Equal("http://localhost/SteelMayhem/Campaign.unity3d", VersionControl.campaignURL);
		Assert.Contains("Campaign update failed", Log);
		Assert.Null(Campaign.assetBundle);

		// With a version already stored, a second failed check keeps 5 instead of taking the value
		// from the shipped file.
		VersionControl.campaignVersion = 5;
		VersionControl again = Make<VersionControl>("VersionControl");
		again.url = Missing();
		again.textFile = Data("Config/Version");
		bool checkedAgain = false;
		// The completion event also fires after a failed check, so the flag gives the wait an end.
		again.onCheckCompleted += v => checkedAgain = true;
		Until(() => checkedAgain);
		Assert.Equal(5, VersionControl.campaignVersion);
	}

	[Fact]
	public void AFinishedBundleLoaderKeptPastItsTimeoutDoesNotTimeOut () {
		// Register without a GameObject still returns the bundle that a download of that address
		// yields.
		AssetBundle bundle = AssetBundle.Register("http://localhost/s2.unity3d");
		AssetBundleLoader loader = AssetBundleLoader.LoadAssetBundle("http://localhost/s2.unity3d", 2);
		loader.timeout = 1f;
		int timeouts = 0;
		loader.onTimeout += l => timeouts++;

		// Running for twice the timeout lets the timeout pass after loading has finished, and the
		// zero count shows a finished loader ignores it.
		Engine.Run(2f);

		Assert.Same(bundle, loader.assetBundle);
		Assert.Equal(0, timeouts);
	}

	[Fact]
	public void ScenarioDataForTheLoadedMissionComesFromItsStoredCopy () {
		Prefabs.Campaign();
		Campaign.Find().LoadMission("m02");
		// The text is stored under the mission's name, because the prefs provider's key becomes
		// the loaded mission's name ("m02").
		PlayerPrefs.SetString("m02", Data("Scenarios/Scenario0").text);
		SpawnScenarioEvent waves;
		ScenarioData data = ScenarioScene<PrefsScenarioDataProvider>(out waves);
		bool ready = false;
		data.onDataReady += d => ready = true;

		// LoadData finishes within this call: readiness and the three waves are checked without
		// stepping the engine.
		data.LoadData();

		Assert.Equal("m02", ((PrefsScenarioDataProvider)data.dataProvider).key);
		Assert.Contains("Deserialize succeed.", Log);
		Assert.True(ready);
		Assert.Equal(3, waves.waves.Length);
	}

	[Fact]
	public void WithoutAStoredCopyTheFileIsReadAndBadJsonFails () {
		PrefsScenarioDataProvider provider = Make<PrefsScenarioDataProvider>("Provider");
		provider.key = "Scenario";
		provider.file = Data("Scenarios/Scenario0");
		// No PlayerPrefs value is stored under "Scenario" yet, so the provider reads its file,
		// which gives three events.
		provider.LoadData();
		Assert.Equal(3, provider.GetEventDataCount());

		// A stored value takes precedence over the file, so malformed JSON in it makes
		// deserialization fail and leaves zero events, with no fallback to the file.
		PlayerPrefs.SetString("Scenario", "{events");
		provider.LoadData();
		Assert.Contains("Deserialize failed.", Log);
		Assert.Equal(0, provider.GetEventDataCount());
	}

	[Fact]
	public void AFileProviderLoadingAtStartFillsTheEvents () {
		SpawnScenarioEvent waves;
		ScenarioData data = ScenarioScene<FileScenarioDataProvider>(out waves);
		FileScenarioDataProvider provider = (FileScenarioDataProvider)data.dataProvider;
		provider.file = Data("Scenarios/Scenario0");
		provider.loadAtStart = true;
		data.LoadData();

		// The waves are checked only after a frame has run, since this load is expected to fill
		// them during the step.
		Engine.Step();

		Assert.Equal(3, waves.waves.Length);
	}

	[Fact]
	public void ADownloadIsCachedUnderItsAddressAndUsedWhenTheAddressFails () {
		string url = File("Scenario.txt", Data("Scenarios/Scenario0").text);
		WWWScenarioDataProvider provider = Make<WWWScenarioDataProvider>("Provider");
		provider.url = url;
		provider.loadAtStart = true;
		provider.defaultFile = Data("Scenarios/Scenario0");
		Until(() => provider.data != null);
		Assert.Contains("Downloading data complete.", Log);
		// A successful download is cached in PlayerPrefs under its own address, not under a
		// separate name.
		Assert.Equal(Data("Scenarios/Scenario0").text, PlayerPrefs.GetString(url));

		// Deleting the file makes the same address fail, so the provider restores the cached copy,
		// here an empty event list.
		System.IO.File.Delete(new Uri(url).LocalPath);
		PlayerPrefs.SetString(url, "{\"events\":[]}");
		provider.LoadData();
		Until(() => provider.data.Count == 0);
		Assert.Contains("Restored from PlayerPrefs.", Log);

		// With neither the download nor a cached copy available, defaultFile supplies the three
		// events.
		PlayerPrefs.DeleteKey(url);
		provider.LoadData();
		Until(() => provider.data.Count == 3);
		Assert.Contains("Restoring from PlayerPrefs failed.", Log);
	}

	[Fact]
	public void TheDataLoaderStoresEveryLinkUnderItsNameAndKeepsTheOldCopyOfAFailedOne () {
		WWWScenarioDataLoader loader = Make<WWWScenarioDataLoader>("DataLoader");
		// Links a and c resolve to written files and b to the missing address, so only b fails.
		loader.links = new WWWScenarioDataLoader.Link[] { Link("a", File("a.txt", "A")), Link("b", Missing()), Link("c", File("c.txt", "C")) };
		PlayerPrefs.SetString("b", "old");
		bool finished = false;
		loader.onLoadingFinished += l => finished = true;

		// The loader is reached through the static current, which the component created above has
		// become.
		WWWScenarioDataLoader.current.LoadData();

		Until(() => finished);
		Assert.Equal("A", PlayerPrefs.GetString("a"));
		// The failed link leaves the earlier "old" value under its name instead of clearing it,
		// and onLoadingFinished still fires.
		Assert.Equal("old", PlayerPrefs.GetString("b"));
		Assert.Equal("C", PlayerPrefs.GetString("c"));
		Assert.Contains("Load failed.", Log);
	}

	/// <summary>
	/// The start's Main, its version check pointed at url.
	/// </summary>
	static UIScreen UpdaterScene (string url) {
		Scenes.Localization();
		Scenes.MainMenu();
		((VersionControl)UnityEngine.Object.FindObjectOfType(typeof(VersionControl))).url = url;
		return UIScreen.current;
	}

	/// <summary>
	/// ScenarioData with a provider and an inactive spawn event of id 0.
	/// </summary>
	static ScenarioData ScenarioScene<T> (out SpawnScenarioEvent waves) where T : ScenarioDataProvider {
		ScenarioData data = Make<ScenarioData>("ScenarioData");
		data.dataProvider = data.gameObject.AddComponent<T>();
		waves = Make<SpawnScenarioEvent>("Waves", data);
		waves.gameObject.active = false;
		// Listing the spawn event in data.events is how loaded scenario data reaches waves.waves.
		data.events = new ScenarioEvent[] { waves };
		return data;
	}

	static WWWScenarioDataLoader.Link Link (string name, string url) {
		WWWScenarioDataLoader.Link link = new WWWScenarioDataLoader.Link();
		link.name = name;
		link.url = url;
		return link;
	}

	string File (string name, string text) {
		string path = Path.Combine(folder, name);
		System.IO.File.WriteAllText(path, text);
		return new Uri(path).AbsoluteUri;
	}

	string Missing () {
		// Nothing writes missing.txt, so any download of this address fails.
		return new Uri(Path.Combine(folder, "missing.txt")).AbsoluteUri;
	}
}
