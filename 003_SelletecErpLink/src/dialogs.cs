using System;
using System.Collections.Generic;
using System.Linq;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Console dialog helper.
	/// </summary>
	public static class Dialogs
	{
		/// <summary>
		/// Reports the batch size.
		/// </summary>
		/// <typeparam name="T">Batch item type.</typeparam>
		/// <param name="batchItems">The batch items.</param>
		public static void ReportBatchSize<T>(IList<T> batchItems)
		{
			if (batchItems == null)
			{
				throw new ArgumentNullException("batchItems");
			}

			// An empty batch prints a separate message instead of a count of zero.
			if (batchItems.Count == 0)
			{
				Console.WriteLine(Resources.Text_NoOrdersForProcessing);
			}
			else
			{
				Console.WriteLine(Resources.Text_OrderProcessingCount, batchItems.Count);
			}
		}
	}
}
