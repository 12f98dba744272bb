// Stand-in for the mobile billing and game-services kit: in-app purchases, sign-in to the game
// services and achievements, kept in memory. Billing answers unpaid: no product is ever paid for
// unless a test's own call says the player paid (internal, visible to the test assembly only).
using System;
using System.Collections.Generic;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public readonly object data;

		public CEvent(object data) { this.data = data; }
	}
}

/// <summary>The one instance of a service, made on first use and kept across level loads.</summary>
public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
	static T current;

	public static T instance => current ??= new T();

	/// <summary>For tests: the next use starts a new instance.</summary>
	internal static void Forget() => current = null;
}

public static class UM_InAppPurchaseEvents
{
	public const string ON_PURCHASE_FLOW_FINISHED = "purchase_flow_finished";
	public const string ON_BILLING_CONNECT_FINISHED = "billing_connect_finished";
}

public class UM_PurchaseResult
{
	public bool isSuccess;
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	readonly Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();
	readonly HashSet<string> paid = new HashSet<string>();
	readonly HashSet<string> owned = new HashSet<string>();

	public bool IsInited { get; private set; }

	public void addEventListener(string eventName, Action<CEvent> handler)
	{
		if (!listeners.TryGetValue(eventName, out List<Action<CEvent>> handlers))
			listeners[eventName] = handlers = new List<Action<CEvent>>();
		handlers.Add(handler);
	}

	/// <summary>Connects to the store's billing.</summary>
	public void Init()
	{
		IsInited = true;
		Dispatch(UM_InAppPurchaseEvents.ON_BILLING_CONNECT_FINISHED, new UM_BillingConnectionResult { isSuccess = true });
	}

	public bool IsProductPurchased(string productId) => owned.Contains(productId);

	/// <summary>Runs the purchase flow: it succeeds only for a product the player paid for.</summary>
	public void Purchase(string productId)
	{
		bool success = paid.Remove(productId);
		if (success)
			owned.Add(productId);
		Dispatch(UM_InAppPurchaseEvents.ON_PURCHASE_FLOW_FINISHED, new UM_PurchaseResult { isSuccess = success });
	}

	/// <summary>For tests only: the player pays for this product at its next purchase flow.</summary>
	internal void PayFor(string productId) => paid.Add(productId);

	void Dispatch(string eventName, object data)
	{
		if (listeners.TryGetValue(eventName, out List<Action<CEvent>> handlers))
			foreach (Action<CEvent> handler in handlers.ToArray())
				handler(new CEvent(data));
	}
}

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public UM_ConnectionState ConnectionSate { get; private set; }

	/// <summary>The achievements unlocked so far, in order.</summary>
	public readonly List<string> unlockedAchievements = new List<string>();

	/// <summary>Signs the player in to the game services.</summary>
	public void Connect() => ConnectionSate = UM_ConnectionState.CONNECTED;

	public void UnlockAchievement(string id)
	{
		if (ConnectionSate == UM_ConnectionState.CONNECTED)
			unlockedAchievements.Add(id);
	}
}
