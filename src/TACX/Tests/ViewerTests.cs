/*
 * xUnit tests for the viewer's line output and its exclusive file lock, and for the switch to an
 * English culture.
 */
using System.Globalization;
using System.IO;
using TACLibrary;
using TACViewerLibrary;
using Xunit;

namespace Tests
{
    public class ViewerTests
    {
        [Fact]
        public void LoadListsElementsAndRefusesASecondViewer()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<R a=\"1\"><Mean>1.5</Mean></R>");
            using (var viewer = new TACViewerVM())
            {
                viewer.Load(path);
                // The root has a child, so it shows no value. Mean is a leaf at depth 1, which
                // gives four spaces and its text.
                Assert.Equal(new[] { "R a=\"1\"", "    Mean: 1.5" }, viewer.Lines);
                // This throws while the first viewer still holds the file open.
                Assert.Throws<TACAlreadyOpenedException>(() => new TACViewerVM().Load(path));
            }

            // The file is deleted only after the using block has released the stream.
            File.Delete(path);
        }

        [Fact]
        public void CultureBecomesEnglish()
        {
            // A non-English culture is forced so that the switch actually runs.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Utils.SetDefaultCultureToEnglishIfNeeded();
            Assert.Equal("en", CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
        }
    }
}
