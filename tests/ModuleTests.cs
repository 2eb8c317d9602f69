/*
 * Runs end-to-end checks of the header module against live sites. Sites starts each site under
 * tests/sites through run.sh, each on its own port counting up from 8181, and the class fixture
 * shares that one instance across all ModuleTests tests and disposes it after them. Each test
 * fetches a page through Sites.Get and reads raw header values through values, comparing them with
 * what that site's configuration should produce.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace SeltaRio.Security.Shim.Tests
{
    /// <summary>
    /// Serves each site under tests/sites with run.sh, started one after another, and stops them at the end
    /// </summary>
    public sealed class Sites : IDisposable
    {
        /// <summary>
        /// A site's index here fixes its port: "headers" is 8181 and "broken" is 8184.
        /// </summary>
        private static readonly string[] names = { "headers", "reportonly", "off", "broken" };
        private readonly Process[] hosts = new Process[names.Length];
        private readonly HttpClient client = new HttpClient();

        public Sites()
        {
            // Four levels up from the build output directory, where run.sh is expected.
            var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            for (int i = 0; i < names.Length; i++)
            {
                hosts[i] = Process.Start(Path.Combine(root, "run.sh"), $"tests/sites/{names[i]} {8181 + i}");
                // Blocks until this host answers before the next starts, so tests never hit a
                // half-started site.
                Get(names[i], "/index.html").Dispose();
            }
        }

        /// <summary>
        /// Requests a path of a site, waiting for its host to answer
        /// </summary>
        public HttpResponseMessage Get(string site, string path)
        {
            // A name not in the list gives index -1, and so port 8180.
            var url = $"http://127.0.0.1:{8181 + Array.IndexOf(names, site)}{path}";
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // Any HTTP status, including 500, returns here; only a failed connection
                    // throws.
                    return client.GetAsync(url).Result;
                }
                catch (AggregateException) when (tries < 300)
                {
                    // Up to 300 waits of half a second, about 150 seconds, before the 301st
                    // failure propagates.
                    Thread.Sleep(500);
                }
            }
        }

        public void Dispose()
        {
            // Skips hosts that were never started.
            foreach (var host in hosts.Where(h => h != null))
            {
                // Waits for kill itself, then for the host to end, so ports are free when disposal
                // finishes.
                Process.Start("kill", host.Id.ToString()).WaitForExit();
                host.WaitForExit();
            }
        }
    }

    public class ModuleTests : IClassFixture<Sites>
    {
        private static readonly string[] securityHeaders = { "Expires", "Pragma", "Content-Security-Policy",
            "Content-Security-Policy-Report-Only", "Strict-Transport-Security", "X-Content-Type-Options",
            "X-Frame-Options", "X-XSS-Protection" };
        private readonly Sites sites;

        public ModuleTests(Sites sites)
        {
            this.sites = sites;
        }

        private static string[] values(HttpResponseMessage response, string name)
        {
            // Expires is a content header in HttpClient, so both collections are searched;
            // NonValidated returns values unparsed.
            return response.Headers.NonValidated.TryGetValues(name, out var found)
                || response.Content.Headers.NonValidated.TryGetValues(name, out found)
                ? found.ToArray() : new string[0];
        }

        [Fact]
        public void CachingWritesCacheControlExpiresAndPragma()
        {
            using var response = sites.Get("headers", "/index.html");
            Assert.Equal(new[] { "no-cache, no-store" }, values(response, "Cache-Control"));
            // Contains rather than Equal, since the header may appear more than once.
            Assert.Contains("0", values(response, "Expires"));
            Assert.Contains("no-cache, no-store", values(response, "Pragma"));
        }

        [Fact]
        public void CspQuotesKeywordsAndAddsUnsafeSourcesOnlyWhereConfigured()
        {
            using var response = sites.Get("headers", "/index.html");
            Assert.Equal(new[] { "default-src 'self'; script-src 'self' https://cdn.example.org 'unsafe-inline' 'unsafe-eval'; "
                + "object-src 'none'; style-src 'self' 'unsafe-inline'; report-uri /csp-report;" },
                values(response, "Content-Security-Policy"));
            Assert.Empty(values(response, "Content-Security-Policy-Report-Only"));
        }

        [Fact]
        public void ReportOnlySendsThePolicyUnderTheReportOnlyHeader()
        {
            using var response = sites.Get("reportonly", "/index.html");
            Assert.Equal(new[] { "default-src 'self'; report-uri /csp-report;" }, values(response, "Content-Security-Policy-Report-Only"));
            Assert.Empty(values(response, "Content-Security-Policy"));
        }

        [Fact]
        public void OtherHeadersCarryTheirConfiguredValues()
        {
            using var response = sites.Get("headers", "/index.html");
            Assert.Equal(new[] { "max-age=31536000; includeSubDomains" }, values(response, "Strict-Transport-Security"));
            Assert.Equal(new[] { "nosniff" }, values(response, "X-Content-Type-Options"));
            Assert.Equal(new[] { "ALLOW-FROM https://example.org" }, values(response, "X-Frame-Options"));
            Assert.Equal(new[] { "1; mode=block" }, values(response, "X-XSS-Protection"));
        }

        [Fact]
        public void ExcludedPrefixInOtherCaseDropsOnlyItsHeaders()
        {
            // The test name says the configured prefix differs in letter case, so exclusion must
            // match regardless of case and must drop only the headers whose exclude lists it.
            using var response = sites.Get("headers", "/static/index.html");
            Assert.Empty(values(response, "X-Frame-Options"));
            Assert.Empty(values(response, "Pragma"));
            Assert.Empty(values(response, "Expires"));
            Assert.Equal(new[] { "nosniff" }, values(response, "X-Content-Type-Options"));
            Assert.Single(values(response, "Content-Security-Policy"));
        }

        [Theory]
        [InlineData("off", 200)]
        [InlineData("broken", 500)]
        public void NoSecurityHeaderWhenSwitchedOffOrMisconfigured(string site, int status)
        {
            using var response = sites.Get(site, "/index.html");
            Assert.Equal(status, (int)response.StatusCode);
            Assert.All(securityHeaders, name => Assert.Empty(values(response, name)));
            // Cache-Control is not in securityHeaders; it is checked here to be only "private".
            Assert.Equal(new[] { "private" }, values(response, "Cache-Control"));
        }
    }
}
