/*
 * Tests for small effect and utility scripts: spinners, the scrolling arrow panel, self-removing
 * effects, the rain prefab spawner, the texture loader's callback and the SA_Singleton base. Each
 * test builds one object, runs Host frames, and checks the transform, material offset, scene
 * contents or callback.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Solo and Gone are separate SA_Singleton subclasses, so the find-or-make test and the level-load
/// test each use their own type argument.
/// </summary>
public class Solo : SA_Singleton<Solo> { }

public class Gone : SA_Singleton<Gone> { }

public class EffectsTest : HostTest
{
	[Theory]
	[InlineData (typeof(RotateTruck))]
	[InlineData (typeof(carRevolveAnim))]
	[InlineData (typeof(rotateMe))]
	public void SpinnersTurnTheirObject (Type spinner)
	{
		GameObject go = new GameObject ("model");
		Component c = go.AddComponent (spinner);
		// carRevolveAnim gets y 1 so it has a rate to turn by; the other spinners are used as
		// added.
		if (c is carRevolveAnim)
			((carRevolveAnim)c).y = 1;
		Host.Run (1.2f);
		Assert.NotEqual (Quaternion.identity, go.transform.rotation);
	}

	[Theory]
	[InlineData (false, 0.5f, 0)]
	[InlineData (true, 0, -0.5f)]
	public void ArrowPanelScrollsItsTexture (bool front, float u, float v)
	{
		GameObject go = new GameObject ("arrows");
		go.AddComponent<Renderer> ();
		ArrowPanelAnimation a = go.AddComponent<ArrowPanelAnimation> ();
		a.AnimationSpeed = 0.5f;
		a.front = a.backward = front;
		// At speed 0.5, one second moves the offset by 0.5: along u by default, and along -v with
		// front and backward set.
		Host.Run (1, 0.25f);
		Assert.Equal (new Vector2 (u, v), go.renderer.material.mainTextureOffset);
	}

	[Fact]
	public void EffectWithoutChildrenDestroysItself ()
	{
		GameObject go = new GameObject ("fx");
		GameObject spark = new GameObject ("spark");
		spark.transform.parent = go.transform;
		go.AddComponent<CFX_AutodestructWhenNoChildren> ();
		Host.Frame ();
		// In Unity a destroyed object converts to false, so this checks that the effect is still
		// alive while it has a child.
		Assert.True (go);
		UnityEngine.Object.Destroy (spark);
		Host.Frame ();
		Assert.False (go);
	}

	[Fact]
	public void RainCreatorPlacesTheRainPrefab ()
	{
		Host.Asset ("Prefabs/Rain/CFX2_Rain", new GameObject ("CFX2_Rain"));
		new GameObject ("rain").AddComponent<RainCreator> ();
		Host.Frame ();
		Assert.NotNull (GameObject.Find ("CFX2_Rain(Clone)"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TextureLoaderGivesTheTextureOrNull (bool readable)
	{
		string path = Path.GetTempFileName ();
		int calls = 0;
		Texture2D got = null;
		WWWTextureLoader loader = WWWTextureLoader.Create ();
		loader.OnLoad += t => { calls++; got = t; };
		// GetTempFileName creates the file, so the readable case names an existing file, while the
		// added "x" names one that does not exist. OnLoad must still be called once, then with
		// null.
		loader.LoadTexture (new Uri (readable ? path : path + "x").AbsoluteUri);
		Host.Frame ();
		File.Delete (path);
		Assert.Equal (1, calls);
		Assert.Equal (readable, got != null);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void SingletonFindsOrMakesItsInstance (bool existing)
	{
		if (existing)
			new GameObject ("kept").AddComponent<Solo> ();
		Solo s = Solo.Instance;
		// An existing Solo keeps its object's name, and a made one is named after the type.
		Assert.Equal (existing ? "kept" : "Solo", s.name);
		Assert.Same (s, UnityEngine.Object.FindObjectOfType<Solo> ());
	}

	[Fact]
	public void LevelLoadEndsSingletonWithoutAGhost ()
	{
		Assert.NotNull (Gone.Instance);
		Application.LoadLevel ("menu");
		Host.Frame ();
		Assert.True (Gone.IsDestroyed);
		Assert.Null (Gone.Instance);
		Assert.Null (UnityEngine.Object.FindObjectOfType<Gone> ());
	}
}
