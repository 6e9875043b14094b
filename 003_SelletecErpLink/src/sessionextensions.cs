using System;
using Selletec.ErpLink.Json;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Session object extensions
	/// </summary>
	public static class SessionExtensions
	{
		/// <summary>
		/// News the session.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <returns><see cref="IDisposable"/> wrapper around <see cref="ISession"/>.</returns>
		public static IDisposable NewSession(this ISession session)
		{
			// A null session, or an object that is not an ISession, gives null; a using block
			// accepts null and skips Dispose.
			if (session == null)
			{
				return null;
			}
			// The session is opened here, before the wrapper exists, so Dispose only ever closes a
			// session that was opened.
			session.Open();
			return new Wrapper
			{
				Session = session,
			};
		}

		/// <summary>
		/// News the session.
		/// </summary>
		/// <param name="importer">The importer.</param>
		/// <returns><see cref="IDisposable"/> wrapper around <see cref="ISession"/>.</returns>
		public static IDisposable NewSession(this Json.IImporter importer)
		{
			// The "as" cast turns an importer without session support into null, which leads to
			// the null result above.
			return (importer as ISession).NewSession();
		}

		/// <summary>
		/// News the session.
		/// </summary>
		/// <param name="importer">The importer.</param>
		/// <returns><see cref="IDisposable"/> wrapper around <see cref="ISession"/>.</returns>
		public static IDisposable NewSession(this Xml.IImporter importer)
		{
			return (importer as ISession).NewSession();
		}

		/// <summary>
		/// News the session.
		/// </summary>
		/// <param name="exporter">The exporter.</param>
		/// <returns><see cref="IDisposable" /> wrapper around <see cref="ISession"/>.</returns>
		public static IDisposable NewSession(this IExporter exporter)
		{
			return (exporter as ISession).NewSession();
		}

		private class Wrapper : IDisposable
		{
			public ISession Session { private get; set; }
			public void Dispose()
			{
				if (Session != null)
				{
					Session.Close();
				}
			}
		}
	}
}
