using System.Collections.Generic;
using System.Text;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Represents a loading batch summary
	/// </summary>
	public class ImportSummary
	{
		/// <summary>
		/// An immutable record of one order's import outcome.
		/// </summary>
		private class ImportInfo
		{
			private readonly int _orderId;
			private readonly string _message;
			private readonly bool _success;

			public int OrderId
			{
				get { return _orderId; }
			}

			public string Message
			{
				get { return _message; }
			}

			public bool Success
			{
				get { return _success; }
			}

			public ImportInfo(int orderId, string message, bool success)
			{
				_orderId = orderId;
				_message = message;
				_success = success;
			}
		}

		private readonly List<ImportInfo> _importReport = new List<ImportInfo>();

		/// <summary>
		/// Gets a value indicating whether this <see cref="ImportSummary"/> is empty.
		/// </summary>
		/// <value><c>true</c> if empty; otherwise, <c>false</c>.</value>
		public bool IsEmpty
		{
			get { return _importReport.Count == 0; }
		}
		
		/// <summary>
		/// Logs the successful import.
		/// </summary>
		/// <param name="orderId">The order Id.</param>
		/// <param name="clientNumber">The client number.</param>
		public void LogSuccess(int orderId, string clientNumber)
		{
			// A null client number is replaced by the resource text for an order that was not
			// created, but the entry still counts as a success.
			AddImportInfo(orderId, clientNumber ?? Resources.Text_SalesOrderNotCreated, true);
		}

		/// <summary>
		/// Logs the import error.
		/// </summary>
		/// <param name="orderId">The order Id.</param>
		/// <param name="error">The error description.</param>
		public void LogError(int orderId, string error)
		{
			AddImportInfo(orderId, error, false);
		}

		/// <summary>
		/// Adds the import result to the resulting report.
		/// </summary>
		/// <param name="orderId">The order id.</param>
		/// <param name="message">The message.</param>
		/// <param name="success">if set to <c>true</c> [success].</param>
		public void AddImportInfo(int orderId, string message, bool success)
		{
			_importReport.Add(new ImportInfo(orderId, message, success));
		}

		/// <summary>
		/// Generates a loading batch summary.
		/// </summary>
		/// <returns>Generated summary.</returns>
		public string GenerateReport()
		{
			var sb = new StringBuilder();
			sb.Append(Resources.Text_SummaryHeader);
			foreach (var info in _importReport)
			{
				// Both format strings take the order id as {0} and the message as {1}. Entries
				// appear in the order they were added.
				sb.AppendFormat(
					info.Success
					? Resources.Text_SuccessMessageFormat
					: Resources.Text_ErrorMessageFormat
					, info.OrderId, info.Message);
			}
			return sb.ToString();
		}
	}
}
