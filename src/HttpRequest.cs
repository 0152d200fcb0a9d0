using System;
using System.Collections.Generic;

namespace HttpRequest {
	class HttpBody {
		string mBody = null;

		public HttpBody(string body) {
			mBody = body;
		}

		public override string ToString() {
			return mBody;
		}
	}

	class Program {
		static void Main(string[] args) {
			try {
				// Call, for now, with only defualt requests
				HttpRequest request = new HttpRequest("GET", "/");
				request.AddHeader("Host", "http://localhost:12345");
				request.AddHeader("CacheControl", "noCache");
				request.AddBody("This is the request body");
				request.PrintToConsole();
			} catch (Exception e) {
				// Any exception, including the duplicate-header one, shows this fixed line and its message.
				Console.WriteLine("Error in program");
				Console.WriteLine(e.Message);
			}
			
			Console.ReadKey();
		}
	}

	class HttpRequest {
		// HTTP Method `GET`, `POST`, `PUT`, `DELETE`, `UPDATE`, etc.
		string mMethod = null;
		// HTTP Path relative to root `/index.html`, `/css/style.css`, `/js/script.js`
		string mPath = null;
		// HTTP Headers `header: value`
		List<HttpHeader> mHeaders = new List<HttpHeader>();
		// HTTP Body
		HttpBody mBody = null;

		// Current HTTPversion used 
		const string mHttpVersion = "HTTP/1.1";

		public HttpRequest(string method, string path) {
			mMethod = method;
			mPath = path;
		}

		public void AddHeader(string header, string value) {
			foreach (HttpHeader h in mHeaders) {
				// Each new header is checked against every stored one, so names stay unique in
				// insertion order.
				if (h.CompareTo(header) == 0) {
					throw new Exception("Doublicate header");
				} 
			}

			mHeaders.Add(new HttpHeader(header, value));
		}

		public void AddBody(string body) {
			mBody = new HttpBody(body);
		}

		public void PrintToConsole() {
			// The request line, e.g. "GET / HTTP/1.1".
			Console.WriteLine("{0} {1} {2}", mMethod, mPath, mHttpVersion);
			foreach (HttpHeader h in mHeaders) {
				Console.WriteLine("{0}", h);
			}
			// The leading newline yields the blank line between headers and body. A missing body
			// prints as an empty line.
			Console.WriteLine("\n{0}", mBody);
		}
	}

	class HttpHeader {
		private string mHeader;
		private string mValue;

		public HttpHeader(string header, string value) {
			mHeader = header;
			mValue = value;
		}

		/*
		 * Compares the headers with given header.
		 * 
		 * Returns 0 if headers are same, a negative value if the given header
		 *  is the lesser value and a positive value otherwise
		 */
		public int CompareTo(string header) {
			// Header names are case-insensitive, so "host" and "Host" count as the same name.
			return string.Compare(header, mHeader, StringComparison.OrdinalIgnoreCase);
		}

		// Default string ouput format
		public override string ToString() {
			return string.Format("{0}: {1}", mHeader, mValue);
		}
	}
	
}
