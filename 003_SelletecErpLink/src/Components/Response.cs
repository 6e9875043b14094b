/*
 * Holds the outcome of an HTTP call (status code, body text and location) and turns it into JSON,
 * a converted value or an exception. Validate returns the same instance when the status matches,
 * so it can be chained straight into AsObject, AsArray or AsValue. The JSON readers return null
 * for a null or empty body, but malformed text still throws from the parser.
 */
using System;
using System.Globalization;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Selletec.ErpLink.Components {
    public class Response {
        public string Location { get; set; }
        public string Content { get; set; }
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Numeric form of the status code, used in exception messages, for example 401 for
        /// Unauthorized.
        /// </summary>
        private int Status {
            get {
                return (int) StatusCode;
            }
        }

        public JObject AsObject() {
            if (string.IsNullOrEmpty(Content)) {
                return null;
            }
            return JObject.Parse(Content);
        }

        public JArray AsArray() {
            if (string.IsNullOrEmpty(Content)) {
                return null;
            }
            return JArray.Parse(Content);
        }

        /// <summary>
        /// Converts the raw body with the invariant culture, so "1.5" reads the same on any machine
        /// locale; text that cannot convert makes the call throw.
        /// </summary>
        public T AsValue<T>() {
            return (T) Convert.ChangeType(Content, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Requires an exact match, so any other status, including a different 2xx code, throws.
        /// </summary>
        public Response Validate(HttpStatusCode expectedStatusCode) {
            if (StatusCode == expectedStatusCode) {
                return this;
            }
            throw AsException();
        }

        /// <summary>
        /// Maps 401, 400 and 502 to InvalidOperationException with the code name, and 408 and 504
        /// to TimeoutException; any other status, such as 500, gets a generic message with only the
        /// number.
        /// </summary>
        private Exception AsException() {
            if(StatusCode == HttpStatusCode.Unauthorized) {
                return new InvalidOperationException(
                    string.Format(
                        "Request is not authorized. [Status: \"{0} ({1})\" ]",
                        Status,
                        StatusCode
                    )
                );
            }

            if (StatusCode == HttpStatusCode.BadGateway || StatusCode == HttpStatusCode.BadRequest) {
                return new InvalidOperationException(
                    string.Format(
                        "Request failed. [Status: \"{0} ({1})\" ]",
                        Status,
                        StatusCode
                    )
                );
            }

            if (StatusCode == HttpStatusCode.RequestTimeout || StatusCode == HttpStatusCode.GatewayTimeout) {
                return new TimeoutException(
                    string.Format(
                        "Request timed out. [Status: \"{0} ({1})\" ]",
                        Status,
                        StatusCode
                    )
                );
            }

            return new InvalidOperationException(
                string.Format(
                    "Service was unable to process the request. [HttpStatus: {0}]",
                    Status
                )
            );
        }

    }
}
