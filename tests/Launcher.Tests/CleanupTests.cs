/*
 * Tests the cleanup service against a local HTTP listener on the address it downloads from, and
 * checks that it fails when no server answers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Launcher.Services;
using Xunit;

namespace Launcher.Tests
{
    public class CleanupTests
    {
        [Fact]
        public async Task CleanupDeletesOnlyTheListedFiles()
        {
            // The files go in the base directory because CleanupAsync resolves each listed name
            // against it.
            string listed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "listed.tmp");
            string unlisted = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unlisted.tmp");
            File.WriteAllText(listed, "x");
            File.WriteAllText(unlisted, "x");

            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:8080/");
                listener.Start();
                Task serve = Task.Run(async () =>
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    Assert.Equal("/cleanup.txt", context.Request.Url.AbsolutePath);
                    // The CRLF endings, the blank line and the missing file check three things:
                    // carriage returns are trimmed, empty lines are skipped and absent files are
                    // passed over.
                    byte[] body = Encoding.UTF8.GetBytes("listed.tmp\r\n\r\nmissing.tmp\r\n");
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                });

                await new Github_Client_File_Util().CleanupAsync();
                // Awaiting the server task rethrows a failed path assertion.
                await serve;
            }

            Assert.False(File.Exists(listed));
            Assert.True(File.Exists(unlisted));
            File.Delete(unlisted);
        }

        [Fact]
        public async Task CleanupFailsWhenTheListCannotBeDownloaded()
        {
            // No listener is running on port 8080, so the connection fails and the
            // HttpRequestException from GetStringAsync reaches the caller.
            await Assert.ThrowsAsync<HttpRequestException>(() => new Github_Client_File_Util().CleanupAsync());
        }
    }
}
