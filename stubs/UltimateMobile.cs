// Stand-in for Ultimate Mobile's sign-in (Google Play Games) and billing (Google Play) services: a local
// player and a local store. The store answers every purchase unpaid; only a test's own call marks a
// product bought.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance
        {
            get { return instance ?? (instance = new T()); }
        }
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public bool isSuccess;
    }
}

public enum UM_ConnectionState { CONNECTED, DISCONNECTED, FAILED }

public class UM_PlayerTemplate
{
    public string Name = "Local player";
}

public class UM_GameServiceManager : Singleton<UM_GameServiceManager>
{
    public UM_PlayerTemplate player;
    public UM_ConnectionState ConnectionSate = UM_ConnectionState.DISCONNECTED;
    readonly Dictionary<string, long> scores = new Dictionary<string, long>();

    public void Connect()
    {
        player = new UM_PlayerTemplate();
        ConnectionSate = UM_ConnectionState.CONNECTED;
        Console.WriteLine("signed in as " + player.Name);
    }

    public void SubmitScore(string leaderboardId, long score)
    {
        scores[leaderboardId] = score;
        Console.WriteLine("score " + score + " submitted to " + leaderboardId);
    }

    public void ShowLeaderBoardUI(string leaderboardId)
    {
        scores.TryGetValue(leaderboardId, out var score);
        Console.WriteLine("leaderboard " + leaderboardId + ": " + player.Name + " " + score);
    }

    public void ShowAchievementsUI()
    {
        Console.WriteLine("achievements of " + player.Name);
    }
}

public class UM_InAppProduct
{
    public string id;
}

public class UM_PurchaseResult : Result
{
    public UM_InAppProduct product;
}

public class UM_BillingConnectionResult : Result
{
}

public class UM_InAppPurchaseManager
{
    /// <summary>Settable in the stand-in only, so a test can start from a new store.</summary>
    public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
    readonly HashSet<string> bought = new HashSet<string>();

    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
    }

    /// <summary>Nothing is paid here: the answer, on the next frame, is always unpaid.</summary>
    public void Purchase(string productId)
    {
        Console.WriteLine("billing: " + productId + " not paid");
        PlayerLoop.Later(() => OnPurchaseFinished?.Invoke(new UM_PurchaseResult { product = new UM_InAppProduct { id = productId } }));
    }

    public bool IsProductPurchased(string productId)
    {
        return bought.Contains(productId);
    }

    public void Consume(string productId)
    {
        bought.Remove(productId);
    }

    /// <summary>Stand-in only, for a test's own call: the product counts as bought until consumed.</summary>
    public void MarkBoughtForTest(string productId)
    {
        bought.Add(productId);
    }
}
