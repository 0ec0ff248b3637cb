/*
 * Tests HttpGetDirFiles against the stub's listings, with ">" as the end of an anchor's opening
 * tag and "_" as the excluded prefix. It covers a walk from the root, a walk started in sub/, and
 * a missing folder.
 */
using System.Collections.Generic;
using System.Linq;
using Internet;
using Xunit;

namespace CheckUpdate.Tests
{
    public class InternetTests
    {
        [Fact]
        public void HttpGetDirFiles_walks_sub_folders_leaves_out_underscore_entries_and_fails_on_a_bad_request()
        {
            using (var server = new UpdateServer(new byte[] { 1 }))
            {
                string sFtp = "http://127.0.0.1:" + server.Port + "/app/ftp/";

                Assert.True(cls_Internet.HttpGetDirFiles(sFtp, out List<string> lFiles, "", ">", "_"));
                // The result is sorted because entry order follows the listing. _skip.txt and
                // _old/ are excluded, and the walk descends into sub/.
                Assert.Equal(new[] { "app.exe", "readme.txt", "sub/lib.dll" }, lFiles.OrderBy(f => f).ToArray());

                Assert.True(cls_Internet.HttpGetDirFiles(sFtp, out lFiles, "sub/", ">", "_"));
                // A walk started in sub/ keeps that prefix on each name.
                Assert.Equal(new[] { "sub/lib.dll" }, lFiles);

                Assert.False(cls_Internet.HttpGetDirFiles(sFtp, out lFiles, "missing/", ">", "_"));
                // A failed request returns false with an empty list rather than null.
                Assert.Empty(lFiles);
            }
        }
    }
}
