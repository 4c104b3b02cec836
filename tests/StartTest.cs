/*
 * Checks that the menu's newStart button loads level selection.
 */
using UnityEngine;
using Xunit;

public class StartTest : HostTest
{
	[Fact]
	public void MenuStartButtonLoadsLevelSelection ()
	{
		Host.Level ("menu");
		Program.BuildMenu ();
		Host.Run (3);
		Host.Tap (GameObject.Find ("newStart").guiTexture);
		Assert.Equal ("levelselectionpage", Application.loadedLevelName);
	}
}
