// Stand-in for the native SDK's sign-in service (the platform's account server; not rebuilt), hosted by the web
// stand-in at /signin: it signs in a phone's account and gives it a token, which the game's account server asks it
// about (Account) before it lets the player in. Tokens live in memory while the service runs.
using System;
using System.Collections.Generic;

public static class SignIn
{
	static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();

	// A new token for the account; null (refused) without an account.
	public static string Token(string account)
	{
		if (string.IsNullOrEmpty(account))
			return null;
		lock (accounts)
		{
			string token = Guid.NewGuid().ToString("N");
			accounts[token] = account;
			return token;
		}
	}

	// The account the token was given to; null for a token the service never gave.
	public static string Account(string token)
	{
		lock (accounts)
		{
			string account;
			return accounts.TryGetValue(token ?? string.Empty, out account) ? account : null;
		}
	}
}
