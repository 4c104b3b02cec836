/*
 * Tests the level grid: numbered level textures are tapped, the unlock count gates them, and an
 * opened level loads truck selection with its data.
 */
using UnityEngine;
using Xunit;

public class SelectLevelTest : HostTest
{
	GUITexture[] BuildWorld (int first, int last)
	{
		// Sized last + 1 so the index equals the level number; slots below first stay null.
		GUITexture[] buttons = new GUITexture[last + 1];
		for (int n = first; n <= last; n++)
			buttons [n] = Host.Texture ("level" + n, 0.1f * (n - first), 0.5f, 100, 100);
		new GameObject ("selectlevel").AddComponent<selectlevel> ();
		Host.Frame ();
		return buttons;
	}

	[Fact]
	public void OpenLevelSetsItsDataAndLoadsTruckSelection ()
	{
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 7);
		selectlevel.upgrad_page_cnt = 0;
		GUITexture[] buttons = BuildWorld (6, 10);
		Host.Tap (buttons [7]);
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
		Assert.Equal (7, selectlevel.kkcurrentlevel);
		Assert.Equal ("LEVEL7", selectlevel.kklevelname);
		// The data arrays are zero-based, so level 7 reads index 6.
		Assert.Equal (selectlevel.maxgoods [6], selectlevel.goodscount);
		Assert.Equal (selectlevel.kkmaxtimearr [6], selectlevel.kkmaxtime);
		// Opening a level raised the page count from 0 to 1.
		Assert.Equal (1, selectlevel.upgrad_page_cnt);
	}

	[Theory]
	[InlineData (1, 0, true)]
	[InlineData (2, 1, false)]
	[InlineData (2, 2, true)]
	public void LevelOpensAtItsUnlockCount (int level, int unlocked, bool opens)
	{
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocked);
		GUITexture[] buttons = BuildWorld (1, 5);
		Host.Tap (buttons [level]);
		Assert.Equal (opens ? "TruckSelection" : "", Application.loadedLevelName);
	}
}
