// Stand-in for the Prime31 billing plugin and the store behind it: every purchase is answered unpaid
// and nothing is owned. Only a test's own call to MarkPaid changes that.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class Billing
	{
		private static HashSet<string> paid = new HashSet<string>();

		public static void Purchase(string productId, Action<string> succeeded, Action<string, string> failed)
		{
			Console.WriteLine("Billing: purchase " + productId);
			if (paid.Contains(productId))
			{
				succeeded(productId);
			}
			else
			{
				failed(productId, "not paid");
			}
		}

		public static void Restore(Action<string> owned)
		{
			Console.WriteLine("Billing: restore");
			foreach (string productId in paid)
			{
				owned(productId);
			}
		}

		public static void MarkPaid(string productId)
		{
			paid.Add(productId);
		}

		public static void Clear()
		{
			paid.Clear();
		}
	}
}
