/*
 * Converts between document paths relative to a working directory and full paths under one of
 * three roots (active, online and offline), which the constructor sets once. The prepend methods
 * join a root with a relative path and return null for null or empty input. The strip methods do
 * the reverse for the offline and online roots: they cut the root's length off a full path and
 * trim the separator that follows.
 */
using FenvoRix.OnSite.Application.Common.Interfaces;
using System.IO;

namespace FenvoRix.OnSite.Infrastructure
{
    public class DocumentFullFilePathGenerator : IDocumentFullFilePathGenerator
    {
        private readonly string m_ActiveOnSiteWorkingFileDirectory;
        private readonly string m_OnlineOnSiteWorkingFileDirectory;
        private readonly string m_OfflineOnSiteWorkingFileDirectory;

        public DocumentFullFilePathGenerator(string activeOnSiteWorkingFileDirectory, string onlineOnSiteWorkingFileDirectory, string offlineOnSiteWorkingFileDirectory)
        {
            m_ActiveOnSiteWorkingFileDirectory = activeOnSiteWorkingFileDirectory;
            m_OnlineOnSiteWorkingFileDirectory = onlineOnSiteWorkingFileDirectory;
            m_OfflineOnSiteWorkingFileDirectory = offlineOnSiteWorkingFileDirectory;
        }

        public string PrependActiveDocumentDirectoryFilePath(string documentPath)
        {
            // We want to return null if the FilePath is null or Empty
            if (string.IsNullOrEmpty(documentPath))
            {
                return null;
            }

            // Leading backslashes are trimmed because Path.Combine returns the second argument
            // alone when it is rooted. For example, Combine(root, "\\a.pdf") would drop the root,
            // while trimming gives root\a.pdf.
            return Path.Combine(m_ActiveOnSiteWorkingFileDirectory, documentPath.TrimStart('\\'));
        }

        public string PrependOfflineDocumentDirectoryFilePath(string documentPath)
        {
            // We want to return null if the FilePath is null or Empty
            if (string.IsNullOrEmpty(documentPath))
            {
                return null;
            }

            return Path.Combine(m_OfflineOnSiteWorkingFileDirectory, documentPath.TrimStart('\\'));
        }

        public string PrependOnlineDocumentDirectoryFilePath(string documentPath)
        {
            // We want to return null if the FilePath is null or Empty
            if (string.IsNullOrEmpty(documentPath))
            {
                return null;
            }

            return Path.Combine(m_OnlineOnSiteWorkingFileDirectory, documentPath.TrimStart('\\'));
        }

        public string StripOfflinePathFromDirectory(string documentFullPath)
        {
            // A null path counts as length 0, so null or anything shorter than the offline root
            // returns null. Only the lengths are compared, and the text is then cut by length.
            // Example: with root C:\Off (6 chars), C:\Off\x.doc becomes \x.doc, then x.doc after
            // trimming.
            if ((documentFullPath?.Length ?? 0) < m_OfflineOnSiteWorkingFileDirectory.Length)
            {
                return null;
            }

            return documentFullPath.Substring(m_OfflineOnSiteWorkingFileDirectory.Length).TrimStart('\\');
        }

        public string StripOnlinePathFromDirectory(string documentFullPath)
        {
            // Same length rule and cut as the offline variant, applied to the online root.
            if ((documentFullPath?.Length ?? 0) < m_OnlineOnSiteWorkingFileDirectory.Length)
            {
                return null;
            }

            return documentFullPath.Substring(m_OnlineOnSiteWorkingFileDirectory.Length).TrimStart('\\');
        }
    }
}
