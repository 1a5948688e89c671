/*
 * Checks the path generator against fixed directories. Prepending joins a folder with the document
 * path, and stripping cuts that folder back off a full path.
 */
using System.IO;
using Xunit;

namespace FenvoRix.OnSite.Infrastructure.Tests
{
    public class DocumentFullFilePathGeneratorTests
    {
        private readonly DocumentFullFilePathGenerator m_Generator = new DocumentFullFilePathGenerator("Active", @"C:\Online", @"C:\Off");

        [Fact]
        public void PrependPutsTheDocumentUnderItsOwnFolder()
        {
            // Leading backslashes are trimmed before joining, so "\\a\b.pdf" becomes "a\b.pdf"
            // under Active. A null or empty document path yields null rather than a bare folder.
            Assert.Equal(Path.Combine("Active", @"a\b.pdf"), m_Generator.PrependActiveDocumentDirectoryFilePath(@"\\a\b.pdf"));
            Assert.Equal(Path.Combine(@"C:\Online", "b.pdf"), m_Generator.PrependOnlineDocumentDirectoryFilePath(@"\b.pdf"));
            Assert.Equal(Path.Combine(@"C:\Off", "c.pdf"), m_Generator.PrependOfflineDocumentDirectoryFilePath("c.pdf"));
            Assert.Null(m_Generator.PrependActiveDocumentDirectoryFilePath(null));
            Assert.Null(m_Generator.PrependOnlineDocumentDirectoryFilePath(""));
            Assert.Null(m_Generator.PrependOfflineDocumentDirectoryFilePath(null));
        }

        [Fact]
        public void StripRemovesTheLengthOfItsOwnFolder()
        {
            // The folder's length is removed along with the separators after it, so
            // "C:\Online\\x.pdf" gives "x.pdf". A path shorter than the folder, such as "C:\",
            // yields null.
            Assert.Equal(@"a\b.pdf", m_Generator.StripOfflinePathFromDirectory(@"C:\Off\a\b.pdf"));
            Assert.Equal("x.pdf", m_Generator.StripOnlinePathFromDirectory(@"C:\Online\\x.pdf"));
            Assert.Null(m_Generator.StripOfflinePathFromDirectory(@"C:\"));
            Assert.Null(m_Generator.StripOnlinePathFromDirectory(null));
        }
    }
}
