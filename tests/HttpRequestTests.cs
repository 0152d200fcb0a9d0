/*
 * Two xUnit tests check HttpRequest's text output. One builds a request in process, checks that
 * duplicate header names are rejected, and captures what it prints to the console. The other runs
 * the assembly as a child process and compares its standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HttpRequest.Tests {
	public class HttpRequestTests {
		[Fact]
		public void HeadersStayUniqueAndPrintInOrder() {
			HttpRequest request = new HttpRequest("POST", "/index.html");
			request.AddHeader("Host", "http://localhost:12345");
			request.AddHeader("Accept", "text/html");
			Assert.Throws<Exception>(() => request.AddHeader("Host", "http://localhost:12763"));
			// A lowercase duplicate must also throw, so header names are matched
			// case-insensitively.
			Assert.Throws<Exception>(() => request.AddHeader("host", "http://localhost:12763"));

			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try {
				request.PrintToConsole();
			} finally {
				// Restoring Console.Out in finally keeps a failing print from leaving the console
				// redirected for later tests.
				Console.SetOut(console);
			}

			string nl = Environment.NewLine;
			// The literal "\n" after the headers is written as-is rather than as
			// Environment.NewLine.
			Assert.Equal("POST /index.html HTTP/1.1" + nl + "Host: http://localhost:12345" + nl
				+ "Accept: text/html" + nl + "\n" + nl, output.ToString());
		}

		[Fact]
		public void ProgramPrintsItsDefaultRequest() {
			// Runs the built HttpRequest assembly with dotnet, so its entry point prints its
			// default request.
			ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(HttpRequest).Assembly.Location);
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (Process program = Process.Start(start)) {
				string output = program.StandardOutput.ReadToEnd();
				program.StandardError.ReadToEnd();
				program.WaitForExit();

				string nl = Environment.NewLine;
				Assert.Equal("GET / HTTP/1.1" + nl + "Host: http://localhost:12345" + nl + "CacheControl: noCache" + nl
					+ "\nThis is the request body" + nl, output);
			}
		}
	}
}
