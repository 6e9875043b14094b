/*
 * Calls library classes directly instead of through the tool's process. It checks four paths: an
 * exception's round trip through a SoapException, status checking on a Response, component
 * creation by name from a Library, and a Log write reaching an added appender and the buffered
 * log. The last test changes the static LogManager, so it removes its appender in a finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Services.Protocols;
using Selletec.ErpLink.Components;
using Xunit;

namespace Selletec.ErpLink.Tests
{
    /// <summary>
    /// The library's public classes that the tool's commands do not reach, called as a user of the
    /// library calls them.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void AnExceptionComesBackFromItsSoapExceptionWithItsTypeAndMessage()
        {
            // The exception is stored in serialized form inside the SoapException's detail, under
            // the Serialized-Exception-Info element that the step below overwrites.
            SoapException soap = ExceptionUtils.SerializeToSoapException(new ArgumentException("Order #1001 is missing."));

            Exception exception = ExceptionUtils.DeserializeSoapException(soap);

            // The exception comes back with its own type, not a SoapException, and with its
            // message unchanged.
            Assert.IsType<ArgumentException>(exception);
            Assert.Equal("Order #1001 is missing.", exception.Message);

            // Replacing the detail text with a serialized Uri, which is not an Exception, makes
            // DeserializeSoapException throw SerializationException, so the detail must hold a
            // serialized Exception.
            soap.Detail["Serialized-Exception-Info"].FirstChild.Value = ExceptionUtils.SerializeObject(new Uri("http://localhost/orders/1001"));
            Assert.Throws<SerializationException>(() => ExceptionUtils.DeserializeSoapException(soap));
        }

        [Fact]
        public void AResponseIsReadOnlyWithTheStatusItIsExpectedToHave()
        {
            var created = new Response { StatusCode = HttpStatusCode.Created, Content = "{ \"Id\": 7 }" };
            // With a matching status, Validate lets AsObject parse the JSON Content, and its Id
            // field casts to 7.
            Assert.Equal(7, (int)created.Validate(HttpStatusCode.Created).AsObject()["Id"]);

            var unauthorized = new Response { StatusCode = HttpStatusCode.Unauthorized };
            // A mismatched 401 throws InvalidOperationException whose message gives the status as
            // number and name in quotes.
            var error = Assert.Throws<InvalidOperationException>(() => unauthorized.Validate(HttpStatusCode.OK));
            Assert.Equal("Request is not authorized. [Status: \"401 (Unauthorized)\" ]", error.Message);

            var timedOut = new Response { StatusCode = HttpStatusCode.GatewayTimeout };
            // A 504 becomes TimeoutException instead, so callers can tell a timeout from other
            // mismatches.
            Assert.Throws<TimeoutException>(() => timedOut.Validate(HttpStatusCode.OK));
        }

        [Fact]
        public void ALibraryCreatesAComponentOfItsAssemblyWhateverTheCaseOfItsName()
        {
            var library = new Library(typeof(StreamAppender).Assembly);

            // The full type name matches StreamAppender despite its mixed case, and the
            // MemoryStream is the argument the component is created with.
            var component = library.CreateComponent("selletec.erplink.STREAMAPPENDER", new MemoryStream());

            Assert.IsType<StreamAppender>(component);
        }

        [Fact]
        public void WhatALogWritesReachesAnAddedAppenderAndTheBufferedLog()
        {
            var stream = new MemoryStream();
            var appender = new StreamAppender(stream);
            // LogManager is shared and static, so the appender is removed in finally even if the
            // write throws; without that, later writes would keep reaching this stream.
            Loger.LogManager.Add(appender);
            try
            {
                new Loger.Log(typeof(LibraryTests)).Warning("Order #1001 has no lines.");
            }
            finally
            {
                Loger.LogManager.Remove(appender);
            }

            // The appender line is tab separated, with the level in brackets and then "class ::
            // message"; TrimEnd drops the line break that follows it.
            Assert.EndsWith("\t[WARNING]\tLibraryTests :: Order #1001 has no lines.", Encoding.UTF8.GetString(stream.ToArray()).TrimEnd());
            // The buffered log keeps a shorter form: class name and message joined by a colon and
            // ended by CRLF.
            Assert.Contains("LibraryTests:Order #1001 has no lines.\r\n", Loger.LogManager.GetBufferedLog());
        }
    }
}
