// Stand-in for the Facebook SDK: sign-in, and the check whether the player likes a page, answered
// from the pages the player liked. No network is used.
using System;
using System.Collections.Generic;

public static class FB
{
	static readonly HashSet<string> likedPages = new HashSet<string>();

	public static bool IsLoggedIn { get; private set; }

	/// <summary>Signs the player in, then calls done.</summary>
	public static void Login(Action done)
	{
		IsLoggedIn = true;
		done();
	}

	/// <summary>Answers whether the signed-in player likes the page.</summary>
	public static void LikesPage(string pageId, Action<bool> answer) => answer(IsLoggedIn && likedPages.Contains(pageId));

	/// <summary>The host's part: the player likes the page on Facebook.</summary>
	public static void LikePage(string pageId) => likedPages.Add(pageId);

	/// <summary>For tests: signed out, no page liked.</summary>
	internal static void Reset()
	{
		IsLoggedIn = false;
		likedPages.Clear();
	}
}
