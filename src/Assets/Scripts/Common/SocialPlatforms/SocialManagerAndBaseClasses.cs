/*
 * Lets game code run social-platform operations on several platforms at once and collect one
 * response per platform. SocialManager builds its provider table in Init from the configured
 * plugins, keyed by platform type. Each coroutine then asks the matching feature provider (users,
 * achievements or leaderboards) for a request object, hands the still-incomplete requests to
 * ExecuteRequests and waits on the result. It then wraps each request's outcome in a
 * SocialResponse type, passes the response or list to the callback, and disposes the requests. The
 * abstract provider and request bases tie each request to its feature provider and, through it, to
 * the platform provider whose type the request reports, while Index and Index2 are small integer
 * pair types.
 */
namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
  using Assets.Scripts.Common.SocialPlatforms;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users;
  using System;

  /// <summary>
  /// Base for a request that yields users. The constraints tie TProvider to a users provider for
  /// the same platform provider and settings, so PlatformType resolves through that provider. The
  /// manager's ProcessGetFriendsRequest and ProcessGetUsersRequest read Users after the request
  /// runs, whether or not IsSuccess was set.
  /// </summary>
  public abstract class SocialGetUsersRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, IDisposable, ISocialGetUsersRequest, ISocialRequest, Dravonex.ISyncOperation where TProvider: SocialUsersProvider<TPlatformProvider, TSettings> where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    protected SocialGetUsersRequest(TProvider provider) : base(provider)
    {
    }

    public abstract System.Collections.Generic.List<SocialUser> Users { get; }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
  using Assets.Scripts.Common.SocialPlatforms;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users;
  using System;

  /// <summary>
  /// Base for the request returned by SocialUsersProvider.Post. It adds no members, so the manager
  /// reads only IsSuccess and PlatformType from it.
  /// </summary>
  public abstract class SocialPostRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, IDisposable, ISocialPostRequest, ISocialRequest, Dravonex.ISyncOperation where TProvider: SocialUsersProvider<TPlatformProvider, TSettings> where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    protected SocialPostRequest(TProvider provider) : base(provider)
    {
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
  using Assets.Scripts.Common.SocialPlatforms;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users;
  using System;

  /// <summary>
  /// Base for the request returned by SocialUsersProvider.Rate. The manager's Rate coroutine runs
  /// one of these at a time and reports only its success and platform.
  /// </summary>
  public abstract class SocialRateRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, IDisposable, ISocialRateRequest, ISocialRequest, Dravonex.ISyncOperation where TProvider: SocialUsersProvider<TPlatformProvider, TSettings> where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    protected SocialRateRequest(TProvider provider) : base(provider)
    {
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users
{
  using Assets.Scripts.Common.SocialPlatforms;
  using UnityEngine;

  /// <summary>
  /// A user as seen by one platform. The platform type is fixed at construction through SocialItem,
  /// and every user field is left to the platform subclass.
  /// </summary>
  public abstract class SocialUser : SocialItem
  {
    protected SocialUser(SocialPlatformType platformType) : base(platformType)
    {
    }

    public abstract string ID { get; }
    public abstract string Name { get; }
    public abstract string Nickname { get; }
    public abstract UnityEngine.Texture2D Avatar { get; }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users
{
  using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
  using Assets.Scripts.Common.SocialPlatforms;
  using UnityEngine;

  /// <summary>
  /// Users feature of one platform. Each method returns a request object that the manager executes
  /// once and then disposes.
  /// </summary>
  public abstract class SocialUsersProvider<TPlatformProvider, TSettings> : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialUsersProvider, ISocialFeatureProvider where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    protected SocialUsersProvider(TPlatformProvider platformProvider) : base(platformProvider)
    {
    }

    /// <summary>
    /// ProcessAuthorizeRequest casts the result back to ISocialAuthorizeRequest to read User, and
    /// does so only when IsSuccess is true.
    /// </summary>
    public abstract ISocialAuthorizeRequest Authorize(bool onlyValidate);
    public abstract ISocialGetUsersRequest GetUsers(string[] userIDs);
    public abstract ISocialGetUsersRequest GetFriends();
    public abstract ISocialFriendRequestRequest FriendRequest(string userID);
    public abstract ISocialPostRequest Post(string text, UnityEngine.Texture2D texture);
    public abstract ISocialRateRequest Rate();
  }
}

namespace Assets.Scripts.Common.SocialPlatforms.Responses
{
  using Assets.Scripts.Common.SocialPlatforms;
  using System;

  /// <summary>
  /// Outcome of one request on one platform. It is copied from the request before the request is
  /// disposed, so it stays readable afterwards, and both fields are readonly.
  /// </summary>
  public class SocialResponse
  {
    private readonly bool isSuccess;
    private readonly SocialPlatformType platformType;

    public SocialResponse(bool isSuccess, SocialPlatformType platformType)
    {
      this.isSuccess = isSuccess;
      this.platformType = platformType;
    }

    public bool IsSuccess
    {
      get { return isSuccess; }
    }

    public SocialPlatformType PlatformType
    {
      get { return platformType; }
    }
  }

  /// <summary>
  /// Response carrying one item, such as the authorized user. The item is null when
  /// ProcessAuthorizeRequest saw a failed request or when the caller passed null.
  /// </summary>
  public class SocialResponseWithItem<T> : SocialResponse where T: class
  {
    private readonly T item;

    public SocialResponseWithItem(bool isSuccess, SocialPlatformType platformType, T item) : base(isSuccess, platformType)
    {
      this.item = item;
    }

    public T Item
    {
      get { return item; }
    }
  }

  /// <summary>
  /// Response carrying a list. The list is stored by reference, so it is the same list the request
  /// exposed. GetScores passes null here on its early failure paths.
  /// </summary>
  public class SocialResponseWithItems<T> : SocialResponse where T: class
  {
    private readonly System.Collections.Generic.List<T> items;

    public SocialResponseWithItems(bool isSuccess, SocialPlatformType platformType, System.Collections.Generic.List<T> items) : base(isSuccess, platformType)
    {
      this.items = items;
    }

    public System.Collections.Generic.List<T> Items
    {
      get { return items; }
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms
{
  /// <summary>
  /// Base of every feature provider. It keeps the platform provider that owns it, which is how
  /// SocialRequest.PlatformType finds the platform without storing the type itself.
  /// </summary>
  public abstract class SocialFeatureProvider<TPlatformProvider, TSettings> : ISocialFeatureProvider where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    private readonly TPlatformProvider platformProvider;

    protected SocialFeatureProvider(TPlatformProvider platformProvider)
    {
      this.platformProvider = platformProvider;
    }

    public TPlatformProvider PlatformProvider
    {
      get { return platformProvider; }
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms
{
  /// <summary>
  /// Base of platform-bound data items. The type is assigned once in the constructor and has no
  /// setter.
  /// </summary>
  public abstract class SocialItem
  {
    private SocialPlatformType platformType;

    protected SocialItem(SocialPlatformType platformType)
    {
      this.platformType = platformType;
    }

    public SocialPlatformType PlatformType
    {
      get { return platformType; }
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms
{
  using Assets.Scripts.Common;
  using Assets.Scripts.Common.PlatformConfigurations;
  using Assets.Scripts.Common.Plugins;
  using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
  using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;
  using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
  using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
  using Assets.Scripts.Common.SocialPlatforms.Responses;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;

  /// <summary>
  /// Recurring-generic Singleton base: T is the concrete manager, so Singleton&lt;T&gt; serves that
  /// subclass. Providers holds at most one provider per platform type because AddProvider assigns
  /// by key.
  /// </summary>
  public abstract class SocialManager<T> : Singleton<T> where T: SocialManager<T>
  {
    /// <summary>
    /// Set in Init to the type of the provider created from the plugin at MainSocialplatformIndex.
    /// Nothing else in this class reads it.
    /// </summary>
    protected SocialPlatformType MainPlatformType;
    protected Dictionary<SocialPlatformType, ISocialPlatformProvider> Providers = new Dictionary<SocialPlatformType, ISocialPlatformProvider>();

    protected SocialManager()
    {
    }

    /// <summary>
    /// Picks out the requests whose ISyncOperation.IsComplete still returns false and hands them,
    /// as one array, to the SyncCode singleton through ExecuteOperations. Every request must
    /// implement ISyncOperation, or the cast throws InvalidCastException. Example: three requests
    /// with one already complete give a two-element array. If all three are complete, or the
    /// sequence is empty, nothing is started and null is returned, which callers then yield as is.
    /// </summary>
    public static Coroutine ExecuteRequests(IEnumerable<ISocialRequest> requests)
    {
      List<Dravonex.ISyncOperation> operations = new List<Dravonex.ISyncOperation>();
      foreach (ISocialRequest request in requests)
      {
        if (!((Dravonex.ISyncOperation) request).IsComplete())
        {
          operations.Add((Dravonex.ISyncOperation) request);
        }
      }
      if (operations.Count == 0)
      {
        return null;
      }
      // Callers yield this Coroutine, so their callback runs only after it finishes.
      return Dravonex.SyncCodeExtensions.ExecuteOperations(Singleton<Dravonex.SyncCode>.Instance, operations.ToArray());
    }

    /// <summary>
    /// Params overload used by the single-platform coroutines. The cast selects the IEnumerable
    /// overload instead of recursing into this one.
    /// </summary>
    public static Coroutine ExecuteRequests(params ISocialRequest[] requests)
    {
      return ExecuteRequests((IEnumerable<ISocialRequest>) requests);
    }

    /// <summary>
    /// Sends a friend request on each listed platform that has a provider; platforms without one
    /// are skipped silently. The response list can therefore be shorter than platformTypes, and it
    /// is empty when none match. A platform listed twice gets two requests and two responses.
    /// </summary>
    public virtual System.Collections.IEnumerator FriendRequest(string userID, Action<List<SocialResponse>> collback, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialUsersProvider.FriendRequest(userID));
          }
        }

        // When every request is already complete, ExecuteRequests returns null and this yields
        // null instead of a Coroutine.
        yield return ExecuteRequests(requests);

        collback(SelectResponses(requests));
      }
      finally
      {
        // Disposes every created request when the iterator ends, throws (including from the
        // callback) or is disposed early. Requests added before an exception in the loop are
        // disposed too.
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    /// <summary>
    /// Uses the same lookup the coroutines make before creating a request, so true here means a
    /// call for this type will not be skipped.
    /// </summary>
    public virtual bool ContainsPlatformType(SocialPlatformType platformType)
    {
      return Providers.ContainsKey(platformType);
    }

    /// <summary>
    /// Same fan-out as FriendRequest, but each response carries the authorized user, which
    /// ProcessAuthorizeRequest leaves null for failed requests. onlyValidate is passed unchanged to
    /// every provider.
    /// </summary>
    public virtual System.Collections.IEnumerator Authorize(Action<List<SocialResponseWithItem<SocialUser>>> collback, bool onlyValidate, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialUsersProvider.Authorize(onlyValidate));
          }
        }

        // Unlike the other coroutines here, this one skips the yield when nothing is pending. With
        // every request already complete, the callback runs before the iterator suspends at all.
        Coroutine coroutine = ExecuteRequests(requests);
        if (coroutine != null)
        {
          yield return coroutine;
        }

        collback(SelectResponseWithItems(requests, ProcessAuthorizeRequest));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    /// <summary>
    /// Reads achievements from each listed platform that has a provider. The getter reads
    /// SocialAchievements from every request, failed or not, so a failed entry holds whatever list
    /// that request left.
    /// </summary>
    public virtual System.Collections.IEnumerator GetAchievements(Action<List<SocialResponseWithItems<SocialAchievement>>> collback, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialAchievementProvider.GetSocialAchievements());
          }
        }

        yield return ExecuteRequests(requests);

        collback(SelectResponsesWithItems(requests, ProcessGetAchievementsRequest));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    protected virtual List<SocialAchievement> ProcessGetAchievementsRequest(ISocialRequest request)
    {
      return ((ISocialGetAchievementsRequest) request).SocialAchievements;
    }

    /// <summary>
    /// Copies the provider keys into an array sized from Providers.Count, in the dictionary's
    /// enumeration order. With no providers the result is an empty array, not null.
    /// </summary>
    public virtual SocialPlatformType[] GetAvailablePlatforms()
    {
      SocialPlatformType[] result = new SocialPlatformType[Providers.Count];
      int index = 0;

      foreach (SocialPlatformType socialPlatformType in Providers.Keys )
      {
        result[index] = socialPlatformType;
        ++index;
      }

      return result;
    }

    /// <summary>
    /// The keyed assignment replaces any provider already registered under the same type, so with
    /// two plugins of one type the later one wins.
    /// </summary>
    protected virtual void AddProvider(ISocialPlatformProvider platformProvider)
    {
      Providers[platformProvider.PlatformType] = platformProvider;
      Singleton<DebugController>.Instance.Log("!!!!!!!!!!!!!!!AddDataProvider " + platformProvider.GetType().Name + " [ " + platformProvider.PlatformType + "] !!!!!!!!!!!!");
    }

    /// <summary>
    /// Friend lists per platform, with the same skipping and disposal rules as FriendRequest.
    /// </summary>
    public virtual System.Collections.IEnumerator GetFriends(Action<List<SocialResponseWithItems<SocialUser>>> collback, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();
      try {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialUsersProvider.GetFriends());
          }
        }

        yield return ExecuteRequests(requests);

        collback(SelectResponsesWithItems(requests, ProcessGetFriendsRequest));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    protected virtual List<SocialUser> ProcessGetFriendsRequest(ISocialRequest request)
    {
      return ((ISocialGetUsersRequest) request).Users;
    }

    /// <summary>
    /// Returns the other overload's iterator directly, so this method is not itself an iterator;
    /// all the work happens when the returned iterator is stepped.
    /// </summary>
    public virtual System.Collections.IEnumerator GetLeaderboards(Action<List<SocialResponseWithItems<SocialLeaderboard>>> collback, params SocialPlatformType[] platformTypes)
    {
      return GetLeaderboards(collback, (IEnumerable<SocialPlatformType>) platformTypes);
    }

    /// <summary>
    /// Takes any sequence of platform types and enumerates it once, inside the try block.
    /// </summary>
    public virtual System.Collections.IEnumerator GetLeaderboards(Action<List<SocialResponseWithItems<SocialLeaderboard>>> collback, IEnumerable<SocialPlatformType> platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialLeaderboardProvider.GetLeaderboards());
          }
        }

        yield return ExecuteRequests(requests);

        collback(SelectResponsesWithItems(requests, ProcessGetLeaderboardsRequest));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    protected virtual List<SocialLeaderboard> ProcessGetLeaderboardsRequest(ISocialRequest request)
    {
      return ((ISocialGetLeaderboardsRequest) request).SocialLeaderboards;
    }

    /// <summary>
    /// Single-platform read where the platform comes from the leaderboard itself. A null
    /// leaderboard reports failure with Undefined and a null list, and an unknown platform reports
    /// failure with the leaderboard's type. Both paths log an error and call back before returning.
    /// </summary>
    public virtual System.Collections.IEnumerator GetScores(Action<SocialResponseWithItems<SocialScore>> collback, SocialLeaderboard leaderboard, params string[] userIDs)
    {
      if (leaderboard == null)
      {
        Singleton<DebugController>.Instance.LogError("GetScores leaderboard == null");
        collback(new SocialResponseWithItems<SocialScore>(false, SocialPlatformType.Undefined, null));
        yield break;
      }

      if (!Providers.ContainsKey(leaderboard.PlatformType))
      {
        Singleton<DebugController>.Instance.LogError("GetScores !Providers.ContainsKey(leaderboard.PlatformType)");
        collback(new SocialResponseWithItems<SocialScore>(false, leaderboard.PlatformType, null));
        yield break;
      }

      // The using block disposes the request once the callback returns or the iterator is
      // disposed.
      using (var request = Providers[leaderboard.PlatformType].SocialLeaderboardProvider.GetScores(leaderboard, userIDs))
      {
        yield return ExecuteRequests(request);

        collback(new SocialResponseWithItems<SocialScore>(request.IsSuccess, request.PlatformType, request.Scores));
      }
    }
    /// <summary>
    /// Range overload: from and count go to the provider unchanged, with no checks here. Unlike the
    /// userIDs overload, its failure paths do not log.
    /// </summary>
    public virtual System.Collections.IEnumerator GetScores(Action<SocialResponseWithItems<SocialScore>> collback, SocialLeaderboard leaderboard, int from, int count)
    {
      if (leaderboard == null)
      {
        collback(new SocialResponseWithItems<SocialScore>(false, SocialPlatformType.Undefined, null));
        yield break;
      }

      if (!Providers.ContainsKey(leaderboard.PlatformType))
      {
        collback(new SocialResponseWithItems<SocialScore>(false, leaderboard.PlatformType, null));
        yield break;
      }

      using (var request = Providers[leaderboard.PlatformType].SocialLeaderboardProvider.GetScores(leaderboard, from, count))
      {
        yield return ExecuteRequests(request);

        collback(new SocialResponseWithItems<SocialScore>(request.IsSuccess, request.PlatformType, request.Scores));
      }
    }

    /// <summary>
    /// Returns null when no provider is registered for the type, so callers need to check before
    /// casting to a concrete settings type.
    /// </summary>
    protected virtual ISocialSettings GetSettings(SocialPlatformType platformType)
    {
      if (!Providers.ContainsKey(platformType))
      {
        return null;
      }

      return Providers[platformType].Settings;
    }

    /// <summary>
    /// User lookup per platform, passing the same userIDs array to every provider.
    /// </summary>
    public virtual System.Collections.IEnumerator GetUsers(string[] userIDs, Action<List<SocialResponseWithItems<SocialUser>>> collback, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialUsersProvider.GetUsers(userIDs));
          }
        }

        yield return ExecuteRequests(requests);

        collback(SelectResponsesWithItems(requests, ProcessGetUsersRequest));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    protected virtual List<SocialUser> ProcessGetUsersRequest(ISocialRequest request)
    {
      return ((ISocialGetUsersRequest) request).Users;
    }

    /// <summary>
    /// Builds the provider table from the platform configuration. Plugins that return null are
    /// skipped, but i still counts them, so MainSocialplatformIndex is a position in Plugins, not
    /// among created providers. Example: with three plugins where plugin 0 returns null and
    /// MainSocialplatformIndex is 1, plugin 1's provider becomes main; if plugin 1 returned null
    /// instead, no main type is set.
    /// </summary>
    protected override void Init(GameObject root)
    {
      PlatformConfiguration configuration = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration;

      for (int i = 0; i < configuration.Plugins.Length; ++i)
      {
        IPlugin plugin = configuration.Plugins[i];

        ISocialPlatformProvider socialPlatformProvider = plugin.CreateSocialPlatformProvider();

        if (socialPlatformProvider == null)
        {
          continue;
        }

        AddProvider(socialPlatformProvider);

        if (i == configuration.MainSocialplatformIndex)
        {
          MainPlatformType = socialPlatformProvider.PlatformType;
        }
      }

      // Only warns: the providers that loaded stay registered even when no main one was chosen.
      if (MainPlatformType == SocialPlatformType.Undefined)
      {
        Singleton<DebugController>.Instance.LogWarning(string.Format("HAVE NOT MAIN PROVIDER FOR {0} CONFIGURATION!!!", configuration.GetType()));
      }
    }

    /// <summary>
    /// Posts the same text and texture on every listed platform that has a provider.
    /// </summary>
    public virtual System.Collections.IEnumerator Post(string text, Texture2D texture, Action<List<SocialResponse>> collback, params SocialPlatformType[] platformTypes)
    {
      List<ISocialRequest> requests = new List<ISocialRequest>();

      try
      {
        foreach (var platformType in platformTypes)
        {
          if (Providers.ContainsKey(platformType))
          {
            requests.Add(Providers[platformType].SocialUsersProvider.Post(text, texture));
          }
        }

        yield return ExecuteRequests(requests);

        collback(SelectResponses(requests));
      }
      finally
      {
        foreach (var request in requests)
        {
          request.Dispose();
        }
      }
    }

    /// <summary>
    /// Opens rating on one platform. An unknown type reports failure with that type and creates no
    /// request.
    /// </summary>
    public virtual System.Collections.IEnumerator Rate(Action<SocialResponse> collback, SocialPlatformType platformType)
    {
      if (!Providers.ContainsKey(platformType))
      {
        collback(new SocialResponse(false, platformType));
        yield break;
      }

      using (var request = Providers[platformType].SocialUsersProvider.Rate())
      {
        yield return ExecuteRequests(request);

        collback(new SocialResponse(request.IsSuccess, request.PlatformType));
      }
    }

    /// <summary>
    /// Reads User only from a successful request; a failed one gives null without touching User.
    /// </summary>
    protected virtual SocialUser ProcessAuthorizeRequest(ISocialRequest request)
    {
      return request.IsSuccess ? ((ISocialAuthorizeRequest) request).User : null;
    }

    /// <summary>
    /// Shows one platform's leaderboards and logs each stage. The response carries the passed
    /// platformType rather than the request's.
    /// </summary>
    public virtual System.Collections.IEnumerator ShowLeaderboards(Action<SocialResponse> collback, SocialPlatformType platformType)
    {

      Singleton<DebugController>.Instance.Log("ShowLeaderboards Before");
      if (!Providers.ContainsKey(platformType))
      {
        Singleton<DebugController>.Instance.Log("ShowLeaderboards !Providers.ContainsKey(platformType)");
        collback(new SocialResponse(false, platformType));
        yield break;
      }
      Singleton<DebugController>.Instance.Log("ShowLeaderboards After");
      using (var request = Providers[platformType].SocialLeaderboardProvider.ShowLeaderboards())
      {
        Singleton<DebugController>.Instance.Log("ShowLeaderboards Before yield return ExecuteRequests(request)");
        yield return ExecuteRequests(request);
        Singleton<DebugController>.Instance.Log("ShowLeaderboards After yield return ExecuteRequests(request)");
        collback(new SocialResponse(request.IsSuccess, platformType));
      }
    }

    /// <summary>
    /// Builds one response per request, in list order. The getter is called for every request,
    /// failed ones included.
    /// </summary>
    public static List<SocialResponseWithItem<TItem>> SelectResponseWithItems<TItem>(List<ISocialRequest> requests, Func<ISocialRequest, TItem> getter) where TItem: class
    {
      List<SocialResponseWithItem<TItem>> result = new List<SocialResponseWithItem<TItem>>();
      foreach (var request in requests)
      {
        result.Add(new SocialResponseWithItem<TItem>(request.IsSuccess, request.PlatformType, getter(request)));
      }
      return result;
    }
    /// <summary>
    /// Same as SelectResponseWithItems, except each getter returns a list. An empty request list
    /// gives an empty result list.
    /// </summary>
    public static List<SocialResponseWithItems<TItem>> SelectResponsesWithItems<TItem>(List<ISocialRequest> requests, Func<ISocialRequest, List<TItem>> getter) where TItem: class
    {
      List<SocialResponseWithItems<TItem>> result = new List<SocialResponseWithItems<TItem>>();
      foreach (var request in requests)
      {
        result.Add(new SocialResponseWithItems<TItem>(request.IsSuccess, request.PlatformType, getter(request)));
      }
      return result;
    }
    /// <summary>
    /// Status-only form, used where the requests carry no data.
    /// </summary>
    public static List<SocialResponse> SelectResponses(List<ISocialRequest> requests)
    {
      List<SocialResponse> result = new List<SocialResponse>();
      foreach (var request in requests)
      {
        result.Add(new SocialResponse(request.IsSuccess, request.PlatformType));
      }
      return result;
    }

    /// <summary>
    /// A null achievement reports failure with Undefined; otherwise the achievement's own
    /// PlatformType picks the provider.
    /// </summary>
    public virtual System.Collections.IEnumerator UpdateAchievement(SocialAchievement socialAchievement, Action<SocialResponse> collback)
    {
      if (socialAchievement == null)
      {
        collback(new SocialResponse(false, SocialPlatformType.Undefined));
        yield break;
      }

      if (!Providers.ContainsKey(socialAchievement.PlatformType))
      {
        collback(new SocialResponse(false, socialAchievement.PlatformType));
        yield break;
      }

      using (var request = Providers[socialAchievement.PlatformType].SocialAchievementProvider.Update(socialAchievement))
      {
        yield return ExecuteRequests(request);

        collback(new SocialResponse(request.IsSuccess, request.PlatformType));
      }
    }

    /// <summary>
    /// Passes the score string to one platform's provider unchanged, so any formatting is up to the
    /// caller.
    /// </summary>
    public virtual System.Collections.IEnumerator UpdateScore(string leaderboardID, string score, Action<SocialResponse> collback, SocialPlatformType platformType)
    {
      if (!Providers.ContainsKey(platformType))
      {
        collback(new SocialResponse(false, platformType));
        yield break;
      }

      using (var request = Providers[platformType].SocialLeaderboardProvider.UpdateScore(leaderboardID, score))
      {
        yield return ExecuteRequests(request);

        collback(new SocialResponse(request.IsSuccess, platformType));
      }
    }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms
{
  using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
  using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
  using Assets.Scripts.Common.SocialPlatforms.Features.Users;

  /// <summary>
  /// Base for a platform provider, with settings and type fixed in the constructor. The explicit
  /// ISocialSettings property serves callers holding only the interface, such as GetSettings, while
  /// the public one returns the concrete TSettings.
  /// </summary>
  public abstract class SocialPlatformProvider<TSettings> : ISocialPlatformProvider where TSettings: ISocialSettings
  {
    private TSettings settings;
    private SocialPlatformType platformType;

    protected SocialPlatformProvider(TSettings settings, SocialPlatformType platformType)
    {
      this.platformType = platformType;
      this.settings = settings;
    }

    ISocialSettings ISocialPlatformProvider.Settings
    {
      get { return settings; }
    }

    public SocialPlatformType PlatformType
    {
      get { return platformType; }
    }

    public TSettings Settings
    {
      get { return settings; }
    }

    public abstract ISocialUsersProvider SocialUsersProvider { get; }
    public abstract ISocialAchievementProvider SocialAchievementProvider { get; }
    public abstract ISocialLeaderboardProvider SocialLeaderboardProvider { get; }
  }
}

namespace Assets.Scripts.Common.SocialPlatforms
{
  using Assets.Scripts.Common;
  using System;

  /// <summary>
  /// Base for every request; subclasses set IsComplete and IsSuccess as their work finishes.
  /// ExecuteRequests reads completion through the explicit ISyncOperation.IsComplete method, which
  /// returns the same field as the public IsComplete property.
  /// </summary>
  public abstract class SocialRequest<TProvider, TPlatformProvider, TSettings> : IDisposable, ISocialRequest, Dravonex.ISyncOperation where TProvider: SocialFeatureProvider<TPlatformProvider, TSettings> where TPlatformProvider: SocialPlatformProvider<TSettings> where TSettings: ISocialSettings
  {
    private readonly TProvider provider;
    private bool isComplete;
    private bool isSuccess;

    protected SocialRequest(TProvider provider)
    {
      // Logs the runtime type name, so each subclass shows under its own name rather than
      // SocialRequest.
      Singleton<DebugController>.Instance.Log(string.Format("Start {0}", GetType().Name));
      this.provider = provider;
    }

    bool Dravonex.ISyncOperation.IsComplete()
    {
      return isComplete;
    }

    public TProvider Provider
    {
      get { return provider; }
    }

    public bool IsComplete
    {
      get { return isComplete; }
      // Unlike the IsSuccess setter, this setter is public, so code outside the hierarchy can mark
      // a request complete.
      set { isComplete = value; }
    }

    public bool IsSuccess
    {
      get { return isSuccess; }
      protected set { isSuccess = value; }
    }

    public SocialPlatformType PlatformType
    {
      // Derived on every read through Provider and its PlatformProvider, so it needs a non-null
      // provider.
      get { return Provider.PlatformProvider.PlatformType; }
    }

    /// <summary>
    /// Does nothing here, but the manager calls it on every request it creates, so subclasses can
    /// release resources by overriding it.
    /// </summary>
    public virtual void Dispose()
    {
    }
  }
}

/// <summary>
/// Plain pair of integers with public fields. As a struct it is copied on assignment.
/// </summary>
public struct Index {

  public int I;
  public int J;

  public Index(int i, int j) {
    I = i;
    J = j;
  }


}

/// <summary>
/// Integer pair whose X and Y are set only by a constructor and read through GetX and GetY.
/// </summary>
public class Index2 {
  private int X;

  private int Y;

  /// <summary>
  /// Drops z and truncates toward zero: (2.7, -1.5, 9) becomes X 2, Y -1.
  /// </summary>
  public Index2(UnityEngine.Vector3 v) {
    X = (int) v.x;
    Y = (int) v.y;
  }

  /// <summary>
  /// Truncates toward zero the same way as the Vector3 constructor.
  /// </summary>
  public Index2(UnityEngine.Vector2 v) {
    X = (int) v.x;
    Y = (int) v.y;
  }

  /// <summary>
  /// Copies the values returned by index3's GetX and GetY.
  /// </summary>
  public Index2(Index3 index3) {
    X = index3.GetX();
    Y = index3.GetY();
  }

  public Index2(int x, int y) {
    X = x;
    Y = y;
  }

  public int GetX() {
    return X;
  }

  public int GetY() {
    return Y;
  }
}
