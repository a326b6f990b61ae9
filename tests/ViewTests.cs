/*
 * Covers tap columns and effects, planet dragging, Spine bone and slot followers, sprite lookup,
 * the supercharge stats panel, chord files and screenshot sharing. The follower and sprite cases
 * build their objects by hand, then wait briefly so the scene updates them before results are
 * read. The chord cases write and read files under the app directory and check that other
 * serialized types are refused.
 */
using System.Collections.Generic;
using System.IO;
using DalriTra;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewTests : Session
{
	[Fact]
	public void TapColumnAndEffectAndDragScroll()
	{
		GameSave.MinerLevel = 2;
		// At miner level 2 a tap earns 2 cash, and the wait lets the single effect finish and go
		// inactive.
		Run("tap 1000 500", "wait 0.3");
		Assert.Equal(2, DataCenter.Instance.RealTimeCash);
		var effects = TapEffectController.Instance.transform;
		Assert.Equal(1, effects.childCount);
		Assert.False(effects.GetChild(0).gameObject.activeSelf);
		Run("drag 50");
		Assert.NotEqual(0f, PlanetController.Instance.spin);
		Assert.Equal(2, DataCenter.Instance.RealTimeCash);
		// A static flag: while it is false, taps earn nothing, so it is set back before asserting.
		GameController.IsGameStart = false;
		Run("tap 100 500", "wait 0.3");
		GameController.IsGameStart = true;
		Assert.Equal(2, DataCenter.Instance.RealTimeCash);
	}

	[Fact]
	public void FollowersTrackBoneAndSlotOrStayIdle()
	{
		var skeleton = new Skeleton();
		skeleton.bones.Add(new Bone { data = new BoneData { name = "arm" }, worldX = 1, worldY = 2, WorldRotationX = 30 });
		skeleton.slots.Add(new Slot { name = "glow", A = 0.5f });
		var graphic = new GameObject("Skeleton").AddComponent<SkeletonGraphic>();
		graphic.Skeleton = skeleton;
		var boneObject = new GameObject("Bone");
		boneObject.transform.SetParent(graphic.transform);
		var bone = boneObject.AddComponent<BoneFollowerSkeletonGraphic>();
		bone.SkeletonGraphic = graphic;
		bone.boneName = "arm";
		var slot = new GameObject("Slot").AddComponent<SlotFollowerSkeletonGraphic>();
		slot.SkeletonGraphic = graphic;
		slot.slotName = "glow";
		Run("wait 0.1");
		// The bone's world x of 1 appears as a local x of 100 once the follower updates.
		Assert.Equal(100f, boneObject.transform.localPosition.x);
		Assert.Equal(30f, boneObject.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(0.5f, slot.GetComponent<CanvasGroup>().alpha);
		bone.boneName = "leg";
		// Reset drops the cached bone so the new name is looked up again, which fails and logs an
		// error.
		bone.Reset();
		Run("wait 0.1");
		Assert.Null(bone.bone);
		Assert.Contains("Error: Bone not found: leg", Debug.Lines);
	}

	[Fact]
	public void SpriteDictionaryFindsByName()
	{
		var dictionary = new GameObject("Sprites").AddComponent<SpriteDictionary>();
		// The null entry is tolerated, and a name absent from the array returns null.
		dictionary.SpriteImage = new[] { new Sprite { name = "gem" }, null };
		Run("wait 0.1");
		Assert.Equal("gem", dictionary.getImage("gem").name);
		Assert.Null(dictionary.getImage("cash"));
	}

	[Fact]
	public void SuperchargeShowsBonusStatsAndDoublesTaps()
	{
		GameSave.Gem = 10;
		ActionController.Instance.SuperchargePurchase(0);
		Assert.Equal(0, GameSave.Gem);
		Assert.True(BonusStatTextsController.Instance.isShowing);
		Run("tap 100 500", "wait 0.3");
		var stats = BonusStatTextsController.Instance;
		// Supercharge counts each tap twice: one tap reads as 2 taps and 2/s.
		Assert.Equal(2, stats.taps);
		Assert.Equal("2/s", stats.BonusTPS.text);
		GameSave.MinerLevel = 5;
		Run("tap 100 500", "tap 100 500", "tap 100 500", "tap 100 500", "tap 100 500", "tap 100 500", "wait 0.3");
		// At miner level 5, six taps give 1.2K per second, and the total is split into the number
		// 1.2 and the unit K.
		Assert.Equal("1.2K/s", stats.BonusTPS.text);
		Assert.Equal("1.2", stats.BonusTotalTaps.text);
		Assert.Equal("K", stats.BonusTotalTapsUnit.text);
		Run("wait 30");
		// Thirty seconds later the panel hides but keeps the last total.
		Assert.False(stats.Parent.activeSelf);
		Assert.Equal("1.2", stats.BonusTotalTaps.text);
		ActionController.Instance.SuperchargePurchase(0);
		// All 10 gems went on the first supercharge, so the second asks for confirmation.
		Assert.Equal(new[] { "ConfirmPopup" }, new[] { CalviNor.PopupManager.Instance.transform.GetChild(0).gameObject.name });
	}

	[Fact]
	public void ChordsWrittenAreReadBackAndForeignTypesRefused()
	{
		var chords = new List<Chord> { new Chord { time = 1.5f, duration = 0.5f, notes = new[] { 60, 64, 67 } } };
		Assert.True(ChordFileManager.WriteChordFile("song.chords", chords));
		List<Chord> read;
		Assert.True(ChordFileManager.ReadChordFile("song.chords", out read));
		Assert.Equal(new[] { 60, 64, 67 }, read[0].notes);
		Assert.False(ChordFileManager.ReadChordFile("missing.chords", out read));
		Assert.Null(read);
#pragma warning disable SYSLIB0011
		using (var file = File.Create(CalviNor.FileManager.APP_DIRECTORY + "bad.chords"))
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new System.Uri("http://localhost/"));
#pragma warning restore SYSLIB0011
		Assert.False(ChordFileManager.ReadChordFile("bad.chords", out read));
		// The refusal stores the full name of the exception type in the shared error field.
		Assert.Equal("System.Runtime.Serialization.SerializationException", CalviNor.FileManager.error);
	}

	[Fact]
	public void ScreenshotIsFramedSharedAndRankingListens()
	{
		Run("click Popups PopupManager showPopup SettingMenu", "click SettingMenu SettingMenu onClickSocialButton 0");
		// The main UI hides while the screenshot is framed and returns after two seconds.
		Assert.False(GameStartController.Instance.mainUI.activeSelf);
		Run("wait 2");
		Assert.True(GameStartController.Instance.mainUI.activeSelf);
		Assert.True(File.Exists(SocialNetworkWrapper.Instance.ScreenshotPath));
		Run("click SocialNetworkSharingPopup SocialNetworkSharingPopup SelectPlatformForSharing 0");
		Assert.Contains("Facebook: share failed, not signed in", Debug.Lines);
		Run("click Popups PopupManager showPopup SocialRankingPopup");
		var count = GameObject.Find("SocialRankingPopup").transform.Find("Alert/Count").GetComponent<Text>();
		var before = int.Parse(count.text);
		PlayFab.PlayFabClientAPI.AddFriend("FRIEND2", delegate { });
		PlayFabManager.Instance.UpdatePlayFabData();
		// Adding a friend and refreshing the PlayFab data raises the ranking alert count by one.
		Assert.Equal((before + 1).ToString(), count.text);
	}
}
