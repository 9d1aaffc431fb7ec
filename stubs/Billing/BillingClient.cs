// Stand-in for the app store's billing service: prices come from catalogue.txt beside it; every
// purchase is answered unpaid and a restore restores nothing. Only a test's own call may set
// answerPaid to make purchases answer paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Billing
{
	public static class BillingClient
	{
		public static bool answerPaid;
		static Dictionary<string, string> prices = new Dictionary<string, string>();

		public static void Connect(string[] productIDs, Action<bool> done)
		{
			string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "catalogue.txt"));
			prices = lines.Select(l => l.Split('\t')).Where(p => productIDs.Contains(p[0])).ToDictionary(p => p[0], p => p[1]);
			done(prices.Count > 0);
		}

		public static string Price(string productID) { return prices.TryGetValue(productID, out string price) ? price : string.Empty; }

		public static void Purchase(string productID, Action<string, bool> done)
		{
			Console.WriteLine("[billing] purchase " + productID + ": " + (answerPaid ? "paid" : "unpaid"));
			done(productID, answerPaid);
		}

		public static void Restore(Action<string[]> done)
		{
			Console.WriteLine("[billing] restore: nothing to restore");
			done(new string[0]);
		}
	}
}
