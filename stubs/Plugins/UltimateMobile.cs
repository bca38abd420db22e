// Stand-in for the Ultimate Mobile plug-in: local notifications are printed and kept in a list,
// and the store answers every purchase unpaid and restores nothing. Only a test may set
// answerPaid to make it answer paid. A handler whose object was destroyed by an earlier scene
// is not called.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class SA_Singleton<T> where T : new()
{
	private static T single;
	public static T Instance { get { return single == null ? single = new T() : single; } }
	public static T instance { get { return Instance; } }
}

public class BaseIOSFeaturePreview : MonoBehaviour { }

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	public readonly List<string> scheduled = new List<string>();

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		scheduled.Add(string.Format("{0}: {1} ({2} s)", title, message, seconds));
		Console.WriteLine("[notification] in " + seconds + " s: " + title + " / " + message);
		return scheduled.Count;
	}

	public void CancelAllLocalNotifications()
	{
		Console.WriteLine("[notification] cancel all");
		scheduled.Clear();
	}
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
	public string message;
	public override string ToString() { return message; }
}

public class UM_InAppProduct
{
	public string id;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	public static Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	/// <summary>Set only by a test: the next purchases answer paid.</summary>
	public static bool answerPaid;

	public void Init()
	{
		Raise(OnBillingConnectFinishedAction, new UM_BillingConnectionResult { isSuccess = true, message = "store stand-in" });
	}

	public void Purchase(string productId)
	{
		Console.WriteLine("[store] purchase " + productId + (answerPaid ? ": paid" : ": not paid"));
		Raise(OnPurchaseFlowFinishedAction, new UM_PurchaseResult { isSuccess = answerPaid, product = new UM_InAppProduct { id = productId } });
	}

	private static void Raise<TResult>(Action<TResult> handlers, TResult result)
	{
		if (handlers == null) return;
		foreach (var h in handlers.GetInvocationList().Cast<Action<TResult>>())
			if (!(h.Target is UnityEngine.Object o) || o) h(result);
	}
}

public class IOSInAppPurchaseManager : SA_Singleton<IOSInAppPurchaseManager>
{
	public void restorePurchases() { Console.WriteLine("[store] restore: nothing to restore"); }
}
