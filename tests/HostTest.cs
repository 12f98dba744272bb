using System;
using UnityEngine;
using UnionAssets.FLE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, an empty saved game and signed-out services.</summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		UnityEngine.Random.seed = 1;
		Application.loadedLevelName = "";
		SA_Singleton<UM_InAppPurchaseManager>.Forget();
		SA_Singleton<UM_GameServiceManager>.Forget();
		FB.Reset();
		ConnectToFB.IsAuntifivated = false;
		ConnectToGameServices.Connected = false;
	}

	/// <summary>Loads a scene of its own: the objects built, then their Awake.</summary>
	protected static void Scene(Action build)
	{
		Host.Clear();
		Host.Load(build);
	}

	/// <summary>A new object at (x, y), under parent when given.</summary>
	protected static GameObject Obj(string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null)
	{
		var o = new GameObject(tag) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>The character touching a platform from that side, as the controller reports it.</summary>
	protected static RaycastCharacterController2D Touch(Platform2D platform, RC_Direction side)
	{
		var character = Obj("Player").AddComponent<RaycastCharacterController2D>();
		platform.DoAction(new RaycastCollider2D { direction = side }, character);
		return character;
	}
}
